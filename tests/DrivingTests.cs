/*
 * Drives a started level through text commands run by a Player (taps, presses, drags, keys and
 * waits) and checks the car, the static game flags and Unity's globals after each. The static
 * ToLevel and Swipe are shared with the level end tests, so they take the player as an argument.
 * ToLevel sets the unlocked count before it taps the level, and Pause sets TutorialPlayed before
 * it taps pause. Some tests depend on that order: the pause test shows that a pause tap without
 * TutorialPlayed leaves the game running.
 */
using UnityEngine;
using Xunit;

public class DrivingTests
{
	readonly Player player = new Player();
	/// <summary>
	/// Fixed screen points tapped as plain coordinates; restart is internal so the level end tests
	/// can reuse it.
	/// </summary>
	internal const string restart = "tap 650 412";
	const string cameraButton = "tap 94 744", close = "tap 1071 581", home = "tap 506 295", moreGames = "tap 768 297";
	JControlledCar car => JControlledCar.Instance;

	/// <summary>From the menu through the level select and the truck selection into a started level.</summary>
	internal static void ToLevel(Player player, int level = 1)
	{
		// The unlocked count is written before the level select opens, so the tapped level is not
		// treated as locked; a locked level tap does nothing.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, level);
		player.Run("tap BoxLevels");
		// The menu box needs about a second before the level select scene is loaded.
		player.Run("wait 1");
		player.Run("tap level" + level);
		player.Run("wait 0.2");
		player.Run("tap truck1");
		player.Run("wait 0.2");
	}

	/// <summary>
	/// Forwards to the static overload with this test's player.
	/// </summary>
	void Swipe(int dx, int dy) => Swipe(player, dx, dy);

	/// <summary>A drag on the gear from its centre.</summary>
	internal static void Swipe(Player player, int dx, int dy)
	{
		// The gear's screen rect is read on each call, and the drag adds the offsets to its
		// centre: for a centre (x, y), Swipe(0, 120) presses at (x, y) and moves to (x, y + 120).
		Vector2 at = GameObject.Find("gear").guiTexture.GetScreenRect().center;
		player.Run($"press {at.x} {at.y}");
		player.Run($"move {at.x + dx} {at.y + dy}");
		player.Run("release");
	}

	void Pause()
	{
		// Without TutorialPlayed set, the pause tap leaves ispaused false.
		PlayerPrefs.SetInt("TutorialPlayed", 1);
		player.Run("tap pause");
	}

	[Fact]
	public void TheStartShowsTheControlsAndTheAcceleratorDrivesForwardThroughTheGears()
	{
		ToLevel(player);
		Assert.False(car.rigidbody.isKinematic);
		foreach (string shown in new[] { "controls", "pause", "timerpatch" }) Assert.NotNull(GameObject.Find(shown));
		player.Run("touch accelerator");
		player.Run("wait 3");
		Assert.True(car.transform.position.z > 10);
		Assert.True(car.CurrentGear > 1);
	}

	[Fact]
	public void TheWheelTurnsTheTruckAndSpringsBackOnRelease()
	{
		ToLevel(player);
		player.Run("press 200 300");
		player.Run("move 260 240");
		// Dragging from (200, 300) to (260, 240) gives a wheel angle near 90; the 89 to 91 range
		// allows for float error. After release the angle is exactly 0.1, not 0.
		Assert.InRange(steering.angle, 89, 91);
		player.Run("touch accelerator");
		player.Run("wait 1");
		Assert.True(car.transform.position.x < -0.5f);
		player.Run("release");
		Assert.Equal(0.1f, steering.angle);
	}

	[Fact]
	public void TheGearSwipeUpReversesDownDrivesAndRightParks()
	{
		ToLevel(player);
		Swipe(0, 120);
		// This offset selects reverse: gear 0, with the truck moving to negative z. The opposite
		// offset sets swipegear, and the sideways offsets set and clear park.
		Assert.False(swipe1.swipegear);
		player.Run("touch accelerator");
		player.Run("wait 0.5");
		Assert.Equal(0, car.CurrentGear);
		Assert.True(car.transform.position.z < -1);
		Swipe(0, -120);
		Assert.True(swipe1.swipegear);
		player.Run("wait 2");
		Assert.True(car.CurrentGear >= 1);
		Swipe(120, 0);
		Assert.True(swipe1.park);
		Swipe(-120, 0);
		Assert.False(swipe1.park);
	}

	[Fact]
	public void ShiftingGoesDownAgainWhenTheTruckSlows()
	{
		ToLevel(player);
		player.Run("touch accelerator");
		player.Run("wait 2");
		Assert.True(car.CurrentGear > 1);
		player.Run("untouch accelerator");
		player.Run("touch brake");
		player.Run("wait 4");
		Assert.Equal(1, car.CurrentGear);
	}

	[Fact]
	public void KeysShiftToggleAutomaticAndCycleTheDriveType()
	{
		ToLevel(player);
		player.Run("key g");
		Assert.False(car.automatic);
		player.Run("key page up");
		Assert.Equal(2, car.CurrentGear);
		player.Run("key page down");
		Assert.Equal(1, car.CurrentGear);
		// Each press of t moves the drive type on by one, and this is the order expected from the
		// level's start.
		JCar.JWheelType[] cycle = { JCar.JWheelType.Front, JCar.JWheelType.All, JCar.JWheelType.Back };
		foreach (JCar.JWheelType drive in cycle)
		{
			player.Run("key t");
			Assert.Equal(drive, car.wheelDrive);
		}
	}

	[Fact]
	public void TheCameraButtonCyclesTheViewsButNotWhilePaused()
	{
		ToLevel(player);
		// The view starts at 1 and wraps after 3, so three presses give 2, 3, 1. While paused, the
		// button leaves the view unchanged.
		foreach (int view in new[] { 2, 3, 1 })
		{
			player.Run(cameraButton);
			Assert.Equal(view, JControlledCar.camview);
		}
		Pause();
		player.Run(cameraButton);
		Assert.Equal(1, JControlledCar.camview);
	}

	[Fact]
	public void TheTutorialStepsItsPanelsAndTheAcceleratorEndsIt()
	{
		ToLevel(player);
		string[] panels = { "Camera1Help", "Camera2Help", "Camera3Help", "AcceleratorHelp" };
		for (int step = 0; step < 4; step++)
		{
			// At each step only the panel for that step exists. The camera button moves through
			// the first three panels, and the accelerator closes the last one, leaving helpCounter
			// at 4.
			for (int i = 0; i < 4; i++) Assert.Equal(i == step, GameObject.Find(panels[i]) != null);
			if (step < 3) player.Run(cameraButton);
		}
		player.Run("touch accelerator");
		player.Run("wait 0.1");
		Assert.Null(GameObject.Find("AcceleratorHelp"));
		Assert.Equal(4, GameControl.SharedInstance.helpCounter);
		Assert.Equal(1, PlayerPrefs.GetInt("TutorialPlayed"));
	}

	[Fact]
	public void TheCountdownShowsMinutesAndSecondsAndFailsTheLevelAtZero()
	{
		// Level 2 has a 180 second limit, so 61 seconds in, 119 remain and the label reads 01:59.
		// Another 119 seconds reaches zero and loads levelfail.
		ToLevel(player, 2);
		player.Run("wait 61");
		player.Run("screen");
		Assert.Contains("label \"01:59\" (1159, 17, 100, 100)", Engine.drawn);
		player.Run("wait 119");
		Assert.Equal("levelfail", Application.loadedLevelName);
	}

	[Fact]
	public void ThePauseButtonStopsTimeAndSoundAndCloseResumes()
	{
		ToLevel(player);
		player.Run("tap pause");
		Assert.False(JControlledCar.ispaused);
		Pause();
		Assert.True(JControlledCar.ispaused);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0, AudioListener.volume);
		float time = Time.time;
		player.Run("wait 1");
		// With timeScale at 0, Time.time does not advance over the wait.
		Assert.Equal(time, Time.time);
		// Mute is turned off so that close restores volume 1. Later, mute is turned on so that
		// going home keeps volume 0.
		mute.mute1 = false;
		player.Run(close);
		Assert.False(JControlledCar.ispaused);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1, AudioListener.volume);
	}

	[Fact]
	public void ThePauseMenuRestartsGoesHomeAsksForMoreGamesAndKeepsMute()
	{
		ToLevel(player, 2);
		Pause();
		Assert.Contains("more games", player.Run(moreGames));
		// kkmaxtime is zeroed so the assertion proves the restart sets it back to 180 for level 2.
		selectlevel.kkmaxtime = 0;
		player.Run(restart);
		Assert.Equal("LEVEL2", Application.loadedLevelName);
		Assert.Equal(180, selectlevel.kkmaxtime);
		Assert.Equal(1, Time.timeScale);
		player.Run("wait 0.2");
		Pause();
		mute.mute1 = true;
		player.Run(home);
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(0, AudioListener.volume);
	}

	[Fact]
	public void BackPausesAndClosesThePauseMenuOnlyAfterABackPress()
	{
		ToLevel(player);
		// A pause entered by escape is closed by the next escape, but a pause entered by the tap
		// stays open when escape is pressed.
		PlayerPrefs.SetInt("TutorialPlayed", 1);
		player.Run("key escape");
		Assert.True(JControlledCar.ispaused);
		player.Run("key escape");
		Assert.False(JControlledCar.ispaused);
		Pause();
		player.Run("key escape");
		Assert.True(JControlledCar.ispaused);
	}
}
