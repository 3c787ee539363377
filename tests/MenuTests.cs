/*
 * Checks the title buttons, options, credits, promo, quit and rate dialogs, and the mission select
 * pages. The tests find drawn records by style and text, click their centres, and read Config,
 * PlayerPrefs and the log. Start may be called more than once in a test; PlayerPrefs are cleared
 * only in the constructor, so later calls add to the saved settings. Stars and TileArt read
 * textures in drawing order, so they rely on tiles being drawn in index order.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	/// <summary>
	/// Each tile draws three star textures, so tile 2 takes the 7th to the 9th star textures drawn.
	/// </summary>
	static string[] Stars(int tile) {
		return Engine.Drawn.Where(d => d.kind=="Texture" && d.texture.StartsWith("img/star")).Skip(tile*3).Take(3).Select(d => d.texture).ToArray();
	}
	/// <summary>
	/// Counts only textures under mission/, so n is the tile's place on the current page.
	/// </summary>
	static string TileArt(int tile) {
		return Engine.Drawn.Where(d => d.kind=="Texture" && d.texture.StartsWith("mission/")).ElementAt(tile).texture;
	}

	[Fact]
	public void TitleShowsItsButtonsMusicAndAdPanel() {
		Start();
		foreach (string b in new[] { "OptionBT", "ContactBT", "CreditBT", "PlayBT", "PubiconBT" }) Assert.True(Shown(b), b);
		Assert.True(Part<AudioSource>("Main Camera").isPlaying);
		GUITexture ad=Part<GUITexture>("IASAdvert");
		// A 181.25 by 290 panel whose right edge is at x = 800.
		Assert.Equal(new Rect(800-181.25f, 0, 181.25f, 290), ad.pixelInset);

		// The prefs from the first Start remain; adding mutemusic stops the music.
		Start(("mutemusic", 1));
		Assert.False(Part<AudioSource>("Main Camera").isPlaying);
	}

	[Fact]
	public void OptionsAreSavedAppliedAndReadBackAtStart() {
		Start();
		Click("OptionBT");
		Assert.Equal(new[] { "Increase FPS", "Left-Handed Mode", "Mute All Sounds", "Mute Music", "Skip Instructions" }, All("OptionToggle").Select(d => d.text));
		// One click on each toggle turns all five on, as counted below.
		foreach (string option in new[] { "Increase FPS", "Left-Handed Mode", "Mute All Sounds", "Mute Music", "Skip Instructions" })
			Click("OptionToggle", 0, option);
		Assert.True(AudioListener.pause);
		Assert.False(Part<AudioSource>("Main Camera").isPlaying);
		Assert.True(Config.LOW_FPS);
		Assert.Equal(5, All("OptionToggle").Count(d => d.kind=="Toggle[on]"));
		Click("RetourBT");
		Assert.True(Shown("PlayBT"));

		// Cleared so that the assertion below shows the second Start applied the saved mute again.
		AudioListener.pause=false;
		Start();
		Assert.True(Config.forceLOWFPS && Config.LOW_FPS && Config.leftHand && Config.muteAll && Config.muteMusic && Config.skipIntro);
		Assert.True(AudioListener.pause);
		Assert.False(Part<AudioSource>("Main Camera").isPlaying);
	}

	[Fact]
	public void ContactOpensCreditsAndFacebookOpensItsPage() {
		Start();
		Click("ContactBT");
		Assert.True(GameObject.Find("Credit").activeSelf);
		Click("RetourBT");
		// Find returns only active objects, so null means the credits were hidden or removed.
		Assert.Null(GameObject.Find("Credit"));
		Assert.True(Shown("PlayBT"));
		Click("CreditBT");
		Assert.Contains("OpenURL https://www.facebook.com/NorvoDex38", log);
		Assert.Contains("Analytics: event Facebook / Facebook button", log);
	}

	[Fact]
	public void PromoPanelOpensThePromoLinks() {
		Start();
		Click("PubiconBT");
		Assert.True(Shown("CreditTitre", "More Games"));
		for (int i=1; i<=3; i++) {
			Click("PubBT"+i);
			Assert.Contains("OpenURL https://example.com/promo"+i, log);
		}
		Click("RetourBT");
		Assert.True(Shown("PlayBT"));
	}

	[Fact]
	public void EscapeOnTitleAsksToQuit() {
		Start();
		Key("Escape");
		Assert.True(Shown("CreditTitre", "Do you want to QUIT ?"));
		// NO returns to the title; YES sets Quitted and logs Quit.
		Click("LongBT", 0, "NO");
		Assert.True(Shown("PlayBT"));
		Key("Escape");
		Click("LongBT", 0, "YES");
		Assert.True(Engine.Quitted);
		Assert.Contains("Quit", log);
	}

	[Fact]
	public void RateOnlyWithSevenStarsAndNeverRated() {
		// 3 + 3 = 6 stars, one short of seven, so RATE is not offered.
		Start(("mission_1", 3), ("mission_2", 3));
		Key("Escape");
		Assert.False(Shown("LongBT", "RATE"));
		// mission_3 = 1 brings the total to 7 with the earlier prefs, but already_rate = 1 still
		// hides RATE.
		Start(("mission_3", 1), ("already_rate", 1));
		Key("Escape");
		Assert.False(Shown("LongBT", "RATE"));
		// With 7 stars and already_rate back at 0, RATE shows, and clicking it saves already_rate
		// = 1.
		PlayerPrefs.SetInt("already_rate", 0);
		Start();
		Key("Escape");
		Click("LongBT", 0, "RATE");
		Assert.Equal(1, PlayerPrefs.GetInt("already_rate", 0));
		Assert.Contains("OpenURL market://details?id="+Config.BundleID, log);
	}

	[Fact]
	public void SelectShowsTwoPagesWithStarsAndGoesBack() {
		Start(("mission_1", 2));
		Click("PlayBT");
		Assert.Equal(18, All("SelectBox").Count());
		// mission_1 = 2 lights the first two stars of tile 0.
		Assert.Equal(new[] { "img/staron", "img/staron", "img/staroff" }, Stars(0));
		Assert.Equal("mission/lock", TileArt(6));
		// Moves to page 1, whose first label is 19, and saves that page to selectpage.
		Click("FlecheMore");
		Wait(0.5f);
		Assert.Equal("19", All("SelectLabel").First().text);
		Assert.Equal(1, PlayerPrefs.GetInt("selectpage", 0));
		Assert.Equal("mission/bonus", TileArt(16));
		Click("RetourBT");
		Assert.True(Shown("PlayBT"));
		Click("PlayBT");
		// Escape on select goes back to the title, as RetourBT does.
		Key("Escape");
		Assert.True(Shown("PlayBT"));
	}

	[Fact]
	public void PageSlideEndsWithTheNewPageInPlace() {
		Start();
		Click("PlayBT");
		// The first tile's x is kept so both slides can be shown to end with the page back in the
		// same place.
		float left=All("SelectBox").First().rect.x;
		Click("SelectPageBT1");
		Wait(0.5f);
		Assert.Equal(18, All("SelectBox").Count());
		Assert.Equal(left, All("SelectBox").First().rect.x);
		Click("SelectPageBT2");
		Wait(0.5f);
		Assert.Equal("1", All("SelectLabel").First().text);
		Assert.Equal(left, All("SelectBox").First().rect.x);
	}

	[Fact]
	public void ControlChoiceIsSavedAndShown() {
		Start();
		Click("PlayBT");
		Click("ToggleGyro");
		Assert.Equal(0, Config.Pad);
		// The default of 1 means a 0 here proves the choice was written.
		Assert.Equal(0, PlayerPrefs.GetInt("pad", 1));
		Wait(0.05f);
		// The label updates only after a frame has passed.
		Assert.True(Shown("CreditText", "Control : Gyro"));
		Click("TogglePad2");
		Assert.Equal(2, PlayerPrefs.GetInt("pad", 1));
	}

	[Fact]
	public void UnlockRuleAndSecretTiles() {
		Start(("mission_2", 1));
		Click("PlayBT");
		// With only mission_2 saved, tile 6 is open and tile 7 is locked; clicking the locked tile
		// opens dialog 1.
		Assert.Equal("mission/m7", TileArt(6));
		Assert.Equal("mission/lock", TileArt(7));
		Click("SelectBox", 7);
		Assert.Equal(1, Part<SimpleDiag>("SimpleDiag").getShowDialog());

		// DEBUG, set while running, unlocks tile 7 within the next frames.
		Config.DEBUG=true;
		Wait(0.05f);
		Assert.Equal("mission/m8", TileArt(7));
	}

	[Fact]
	public void SecretTilesStayLockedUntilShown() {
		// selectpage = 1 opens select on page 1, where tiles 16 and 17 are the secret ones.
		Start(("mission_30", 1), ("selectpage", 1));
		Click("PlayBT");
		Assert.Equal("mission/bonus", TileArt(16));
		Click("SelectBox", 16);
		Assert.Equal(4, Part<SimpleDiag>("SimpleDiag").getShowDialog());
		Click("LongBT", 0, "OK");
		Click("SelectBox", 17);
		Assert.Equal(5, Part<SimpleDiag>("SimpleDiag").getShowDialog());
		// Set while dialog 5 is up. After OK, tile 16 shows its art, and clicking it gives dialog
		// 2 instead of 4.
		Config.showSecretMission1=true;
		Click("LongBT", 0, "OK");
		Assert.Equal("mission/m35", TileArt(16));
		Click("SelectBox", 16);
		Assert.Equal(2, Part<SimpleDiag>("SimpleDiag").getShowDialog());
	}
}
