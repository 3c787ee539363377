/*
 * Plays mission 1, or another tile, and steers it through Host commands: pause, result with
 * outcome, stars, time and an optional stop, and touch with finger id, phase and coordinates. It
 * checks the pause panel, the result box, rotor spin-down and the touch controls. Button and Pad
 * look their component up on each use, so they still work after a restart replaces the scene's
 * objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MissionTests : GameTest {
	/// <summary>
	/// A lookup on each use, since a restart builds new objects.
	/// </summary>
	static GuiButton Button { get { return Part<GuiButton>("AllControls"); } }
	static GuiPad Pad { get { return Part<GuiPad>("PadControls"); } }

	[Fact]
	public void PauseSlidesInStopsAllAndASecondCallRestores() {
		Start(("pad", 0));
		Launch(0);
		// Set before the pause so that Reset Gyro has a known value to copy into the level.
		Input.acceleration=new Vector3(0.2f, -0.9f, 0.1f);
		Host.Command("pause");
		Wait(0.3f);
		Assert.Null(GameObject.Find("AllControls"));
		Assert.Equal(0, Time.timeScale);
		Assert.True(AudioListener.pause);
		Assert.True(Shown("GameLabel", "PAUSE"));
		// After the 0.3 s slide, the restart button rests at x = 20.
		Assert.Equal(20, All("RestartBT").Single().rect.x);
		Assert.True(Shown("MenuBT") && Shown("PauseBT"));
		// Reset Gyro stores the current tilt and also resumes play: after 0.3 s the controls, time
		// scale and sound are back.
		Click("LongBT", 0, "Reset Gyro");
		Assert.Equal(Input.acceleration, Part<InputGyro>("Apache").level);
		Wait(0.3f);
		Assert.True(GameObject.Find("AllControls").activeSelf);
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
		Assert.Equal(0, Config.Step);
		Assert.False(Shown("GameLabel", "PAUSE"));
		Assert.False(Shown("PauseBT"));
	}

	[Fact]
	public void PauseRestoresTheStepButStepFourFallsBackToZero() {
		Start();
		Launch(0);
		// Pause moves step 1 to 3, and a second pause gives 1 back.
		Config.Step=1;
		Host.Command("pause");
		Wait(0.3f);
		Assert.Equal(3, Config.Step);
		Host.Command("pause");
		Wait(0.3f);
		Assert.Equal(1, Config.Step);
		// From step 4, pause and then PauseBT leave step 0.
		Config.Step=4;
		Host.Command("pause");
		Wait(0.3f);
		Click("PauseBT");
		Wait(0.3f);
		Assert.Equal(0, Config.Step);
	}

	[Fact]
	public void NoPauseOverAResult() {
		Start();
		Launch(0);
		// A pause sent over a shown result changes nothing.
		Host.Command("result fail 0 0");
		Host.Command("pause");
		Wait(0.3f);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Shown("PauseBT"));
	}

	[Fact]
	public void RestartInThePausePanelReloadsTheMission() {
		Start();
		Launch(0);
		// A reference to the old helicopter; NotSame below proves the restart built a new one.
		GameObject heli=GameObject.Find("Apache");
		Host.Command("pause");
		Wait(0.3f);
		Click("RestartBT");
		Assert.Equal("mission1", Engine.Scene);
		Assert.NotSame(heli, GameObject.Find("Apache"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(AudioListener.pause);
	}

	[Fact]
	public void WinSavesStarsAndShowsTheResultBox() {
		Start();
		Launch(0);
		// The stars are saved at once and the controls go. The title shows after 1 s, and the
		// three 62.5-wide stars and time labels show by 4.5 s.
		Host.Command("result win 3 120");
		Assert.Equal(3, PlayerPrefs.GetInt("mission_1", 0));
		Assert.Null(GameObject.Find("AllControls"));
		Wait(1);
		Assert.True(Shown("GameLabel", "Mission  Completed !"));
		Wait(3.5f);
		Assert.Equal(3, Engine.Drawn.Count(d => d.texture=="starOn" && d.rect.width==62.5f));
		Assert.True(Shown("GameLabelWin", ": Time < 40 s"));
		Assert.True(Shown("GameLabelWin", "your Time : 120 s"));
		Assert.True(Shown("RestartBT"));
		Assert.False(Part<AudioSource>("Main Camera").isPlaying);
		Assert.True(GameObject.Find("IASAdvert").activeSelf);
		Click("MenuBT2");
		Wait(1.2f);
		// Back on select, tile 0 shows all three stars from the win.
		Assert.Equal(new[] { "img/staron", "img/staron", "img/staron" }, Engine.Drawn.Where(d => d.kind=="Texture" && d.texture.StartsWith("img/star")).Take(3).Select(d => d.texture));
	}

	[Fact]
	public void AWorseReplayKeepsTheBestStars() {
		Start(("mission_1", 3));
		Launch(0);
		// A replay won with 1 star leaves the saved 3.
		Host.Command("result win 1 10");
		Assert.Equal(3, PlayerPrefs.GetInt("mission_1", 0));
	}

	[Fact]
	public void FailShowsRestartAndMenuOnly() {
		Start();
		Launch(0);
		Host.Command("result fail 0 0");
		Wait(2);
		Assert.True(Shown("GameLabel", "Mission  Failed"));
		Assert.True(Shown("RestartBT") && Shown("MenuBT2"));
		Assert.False(Shown("GameLabelWin"));
		// A failure saves no stars.
		Assert.Equal(0, PlayerPrefs.GetInt("mission_1", 0));
		Click("RestartBT");
		Assert.Equal("mission1", Engine.Scene);
	}

	[Fact]
	public void RotorsSpinDownWhenAsked() {
		Start(("mission_1", 1));
		Launch(5);
		// With stop, the rotors slow to 20 to 60 within 6 s and both sounds stop.
		Host.Command("result win 2 50 stop");
		Wait(6);
		Assert.InRange(Part<RotateY>("modele_pale1").getSpeed(), 20, 60);
		Assert.InRange(Part<RotateZ>("modele_pale2").getSpeed(), 20, 60);
		Assert.False(Part<AudioSource>("Apache").isPlaying);
		Assert.False(Part<AudioSource>("AI").isPlaying);
	}

	[Fact]
	public void ButtonFollowsItsFingerAndResets() {
		Start();
		Launch(0);
		// Finger 1 begins on the button's left, upper part: status 1. Finger 2 is ignored,
		// stationary gives 2, and ended gives 5.
		Host.Command("touch 1 Began 650 60");
		Assert.Equal((1, true, true), (Button.status, Button.left, Button.up));
		Host.Command("touch 2 Moved 650 60");
		Assert.Equal(1, Button.status);
		Host.Command("touch 1 Stationary 700 90");
		Assert.Equal(2, Button.status);
		Host.Command("touch 1 Ended 740 160");
		Assert.Equal(5, Button.status);
		// A finger that begins outside the button leaves status at 5.
		Host.Command("touch 1 Began 300 300");
		Host.Command("touch 1 Moved 310 300");
		Assert.Equal(5, Button.status);
		// Finger 3 begins on the right, lower part of the same button, so left and up are false.
		Host.Command("touch 3 Began 740 160");
		Assert.Equal((1, false, false), (Button.status, Button.left, Button.up));
		// Deactivated, the button reads 0 and ignores further touches.
		Button.setActive(false);
		Assert.Equal(0, Button.status);
		Host.Command("touch 3 Moved 740 160");
		Assert.Equal(0, Button.status);
	}

	[Fact]
	public void PadGivesThePositionAroundItsCentre() {
		Start();
		Launch(0);
		// A touch that begins at the centre (120, 120) gives (0, 0), and finger 2 is ignored.
		// Moving to (160, 80) gives (0.5, -0.5), so 40 px from the centre reads 0.5, with y
		// following the touch's y.
		Host.Command("touch 1 Began 120 120");
		Assert.Equal((1, 0f, 0f), (Pad.status, Pad.position.x, Pad.position.y));
		Host.Command("touch 2 Moved 200 200");
		Assert.Equal((1, 0f), (Pad.status, Pad.position.x));
		Host.Command("touch 1 Moved 160 80");
		Assert.Equal((2, 0.5f, -0.5f), (Pad.status, Pad.position.x, Pad.position.y));
		// Far outside, the position is clamped to (1, -1).
		Host.Command("touch 1 Moved 500 -300");
		Assert.Equal((1f, -1f), (Pad.position.x, Pad.position.y));
		Host.Command("touch 1 Ended 500 -300");
		Assert.Equal(5, Pad.status);
		// A finger that begins outside the pad leaves status at 5 and the last x of 1.
		Host.Command("touch 1 Began 400 400");
		Host.Command("touch 1 Moved 60 60");
		Assert.Equal((5, 1f), (Pad.status, Pad.position.x));
	}
}
