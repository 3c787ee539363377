/*
 * Drives a mission launch from the select screen through the loading screen into the mission
 * scene, and back to the menu. The checks cover the scene, drawn labels, the Admob banner flag,
 * saved prefs and log lines. Every test calls Start before its first click, then clicks drawn
 * controls, sends Host commands and moves time on with Wait. The waits are fixed lengths, so a
 * change to any timing in the game must be matched here.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LaunchTests : GameTest {
	static AdmobController Ads { get { return Part<AdmobController>("Admob"); } }

	[Fact]
	public void TileDialogLaunchesTheMissionAfterLoading() {
		Start();
		Click("PlayBT");
		Click("SelectBox", 0);
		Assert.True(Shown("CreditText", "Mission 1 : First Flight"));
		Click("LongBT", 0, "PLAY");
		// At 0.8 s the loading object is active with its labels and the banner is up. At 3.6 s in
		// total Go is still not drawn, and by 4.6 s it is, so Go appears somewhere in between.
		Wait(0.8f);
		Assert.True(GameObject.Find("Loading").activeSelf);
		Assert.True(Shown("LoadingLB", "LOADING..."));
		Assert.True(Shown("MissionLabel2", "First Flight"));
		Assert.True(Shown("GameLabelLoading", "Lift off gently"));
		Assert.True(Ads.bannerShown);
		Wait(2.8f);
		Assert.False(Shown("GoBT"));
		Wait(1);
		Click("GoBT");
		Wait(0.1f);
		Assert.Equal("mission1", Engine.Scene);
		Assert.False(Ads.bannerShown);
		Assert.NotNull(GameObject.Find("Apache"));
	}

	[Fact]
	public void BackOrEscapeWhileLoadingReturnsToTheMenu() {
		Start();
		Click("PlayBT");
		Click("SelectBox", 0);
		Click("LongBT", 0, "PLAY");
		Wait(0.5f);
		// Back is clicked 0.5 s into the loading. 1.2 s later the menu scene is back with select
		// already open, since the tile is clicked next without Play.
		Click("RetourBT");
		Wait(1.2f);
		Assert.Equal("menu", Engine.Scene);
		Assert.Null(GameObject.Find("Loading"));
		Click("SelectBox", 0);
		Click("LongBT", 0, "PLAY");
		Wait(4.5f);
		// Escape at 4.5 s, when Go could already be shown, also returns to the menu and loads no
		// helicopter.
		Key("Escape");
		Wait(0.5f);
		Assert.Equal("menu", Engine.Scene);
		Assert.Null(GameObject.Find("Apache"));
	}

	[Fact]
	public void NoAdsStartsTheMissionWithoutGo() {
		Start();
		// Set after Start, so the flag is read at launch. The mission scene then loads within 0.6
		// s with no Go step.
		Config.NOADS=true;
		Click("PlayBT");
		Click("SelectBox", 0);
		Click("LongBT", 0, "PLAY");
		Wait(0.6f);
		Assert.Equal("mission1", Engine.Scene);
	}

	[Fact]
	public void LaunchPastTheLastMissionLaunchesNothing() {
		Start();
		Click("PlayBT");
		// Count is one past the last mission index, so nothing is chosen, no loading appears and
		// select stays drawn.
		Menu.launchMission(Config.AllMissions.Count);
		Wait(1);
		Assert.Null(Config.currentMISSION);
		Assert.Null(GameObject.Find("Loading"));
		Assert.True(Shown("SelectBox"));
	}

	[Fact]
	public void ReturnFromAMissionOpensSelectWithAnInterstitialEveryOtherTime() {
		Start();
		for (int i=1; i<=3; i++) {
			Launch(0);
			BackToMenu();
			Assert.Equal("menu", Engine.Scene);
			// Odd returns show the interstitial wait. The logged showInterstitial count runs 1, 1,
			// 2 for i = 1, 2, 3, which is (i+1)/2.
			Assert.Equal(i%2==1, Shown("LoadingLB", "LOADING interstitiel, PLEASE WAIT..."));
			Wait(1.1f);
			Assert.True(Shown("SelectBox"));
			Assert.Equal((i+1)/2, log.Count(l => l=="Admob: showInterstitial"));
		}
	}

	[Fact]
	public void AfterMissionEighteenPageOneSlidesIn() {
		Start(("mission_17", 1));
		// Index 17 is the last tile of page 0, so no page button is clicked. After the return,
		// page 1 is current and its first label reads 19.
		Launch(17);
		BackToMenu();
		Wait(2);
		Assert.Equal(1, Config.SelectPage);
		Assert.Equal("19", All("SelectLabel").First().text);
	}

	[Fact]
	public void PlaySendsTheStatAndSavesTheProvider() {
		System.IO.StringWriter served=new System.IO.StringWriter();
		// Listens on the port that GameTest sets as http_proxy and answers 3. After the second
		// Play the whole served text is still that one line, so the stat goes out only once.
		var server=StatServer.Listen(StatPort, "3", served);
		try {
			Start();
			Click("PlayBT");
			Wait(0.1f);
			Assert.Equal(3, Config.PubProvider);
			Assert.Equal(3, PlayerPrefs.GetInt("pubprovider", 0));
			Assert.Contains("stat: new 1, visit 0", served.ToString());
			Click("RetourBT");
			Click("PlayBT");
			Wait(0.1f);
			Assert.Equal("stat: new 1, visit 0", served.ToString().Trim());
		} finally {
			server.Stop();
		}
	}

	[Fact]
	public void FailedStatLeavesTheProvider() {
		// No server listens in this test, so the request fails. With DEBUG the error is logged and
		// the saved provider 5 is kept.
		Start(("pubprovider", 5));
		Config.DEBUG=true;
		Click("PlayBT");
		Wait(0.1f);
		Assert.Contains(log, l => l.StartsWith("Stat Error : "));
		Assert.Equal(5, Config.PubProvider);
	}

	[Fact]
	public void AppPauseKeepsMuteAndPausesAds() {
		Start(("muteall", 1));
		// Cleared after Start, so only the resume can set it again from the saved mute.
		AudioListener.pause=false;
		Host.Command("app pause");
		Host.Command("app resume");
		Assert.True(AudioListener.pause);
		Assert.Contains("Admob: pauseAd", log);
		Assert.Contains("Admob: resumeAd", log);
	}

	[Fact]
	public void FocusChangeDuringTheInterstitialWaitReturnsToSelect() {
		Start();
		Launch(0);
		BackToMenu();
		Assert.True(Shown("LoadingLB", "LOADING interstitiel, PLEASE WAIT..."));
		// A focus change while the interstitial wait is shown brings select back within 0.05 s.
		Host.Command("app focus");
		Wait(0.05f);
		Assert.True(Shown("SelectBox"));
	}
}
