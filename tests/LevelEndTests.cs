/*
 * Covers how a level ends: reaching the destination, the last level's win scene, failing by
 * reversing, the obstacle blast, and the level complete scene's score and buttons. DriveToTheEnd
 * reuses the driving tests' ToLevel and holds the accelerator for 12 seconds. Complete sets the
 * static level and elapsed seconds that the levelcomplete scene reads, then loads the scene
 * directly. It waits 2.5 seconds because the scene's labels appear only after 2 seconds.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelEndTests
{
	readonly Player player = new Player();

	void DriveToTheEnd(int level)
	{
		DrivingTests.ToLevel(player, level);
		player.Run("touch accelerator");
		player.Run("wait 12");
	}

	/// <summary>The level complete scene after a level of the given number that took the given seconds.</summary>
	void Complete(int level, float seconds)
	{
		JControlledCar.currentlevel = level;
		JControlledCar.timeseconds = seconds;
		Engine.LoadLevel("levelcomplete");
		player.Run("wait 2.5");
	}

	[Fact]
	public void TheDestinationCompletesTheLevelAndUnlocksTheNext()
	{
		DriveToTheEnd(1);
		Assert.Equal("levelcomplete", Application.loadedLevelName);
		// Completing level 1 raises the unlocked count to 2 and stores a score of 1000.
		Assert.Equal(2, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal(1000, PlayerPrefs.GetInt(gameEnum.Score));
	}

	[Fact]
	public void LevelTenEndsOnTheWinScene()
	{
		DriveToTheEnd(10);
		Assert.Equal("Gamewin", Application.loadedLevelName);
	}

	[Fact]
	public void ReversingIntoTheDeadPointFailsTheLevelWithItsAd()
	{
		DrivingTests.ToLevel(player);
		DrivingTests.Swipe(player, 0, 120);
		player.Run("touch accelerator");
		// Run returns the output of the wait, in which the level fail ad request shows up.
		Assert.Contains("ad levelfail", player.Run("wait 2"));
		Assert.Equal("levelfail", Application.loadedLevelName);
	}

	[Fact]
	public void TheObstacleBlowsTheTruckUpAndARestartDoesNot()
	{
		DrivingTests.ToLevel(player);
		// This is the same steering drag as in the wheel test; held for 3 seconds, it sends the
		// truck into the obstacle.
		player.Run("press 200 300");
		player.Run("move 260 240");
		player.Run("touch accelerator");
		player.Run("wait 3");
		Assert.True(Drag2.truckblast);
		Assert.NotNull(GameObject.Find("Blast Prefab"));
		Assert.Null(GameObject.Find("standby"));
		// This passes only when the controls object is inactive.
		Assert.Null(multitouch.controls.activeSelf ? multitouch.controls : null);
		// After the blast, the car keeps only one child, named truck.
		Assert.Equal(new[] { "truck" }, JControlledCar.Instance.transform.Cast<Transform>().Select(t => t.name));
		PlayerPrefs.SetInt("TutorialPlayed", 1);
		player.Run("tap pause");
		player.Run(DrivingTests.restart);
		player.Run("wait 0.5");
		Assert.False(Drag2.truckblast);
		Assert.Null(GameObject.Find("Blast Prefab"));
	}

	[Fact]
	public void TheStonehitterDropsItsStoneAndTheTriggerStartsTheObstacleVehicle()
	{
		DrivingTests.ToLevel(player);
		Assert.Null(GameObject.Find("fallingston"));
		Transform vehicle = GameObject.Find("obstaclecar").transform, tyre = GameObject.Find("tyre1").transform;
		Quaternion still = tyre.rotation;
		player.Run("touch accelerator");
		player.Run("wait 3.2");
		Assert.NotNull(GameObject.Find("fallingston"));
		// The obstacle vehicle waits at x 25, then moves below 25 with a turning tyre while
		// tyrestop is set. It ends at -25 with tyrestop cleared.
		Assert.Equal(25, vehicle.position.x);
		player.Run("wait 2");
		Assert.True(wpobstacle.tyrestop);
		Assert.True(vehicle.position.x < 25);
		Assert.NotEqual(still, tyre.rotation);
		player.Run("untouch accelerator");
		player.Run("wait 5");
		Assert.Equal(-25, vehicle.position.x);
		Assert.False(wpobstacle.tyrestop);
	}

	[Fact]
	public void WheelsHangBelowTheirCollidersAndSpinWithThem()
	{
		DrivingTests.ToLevel(player);
		player.Run("touch accelerator");
		player.Run("wait 1");
		Transform collider = GameObject.Find("wheelcollider2").transform, wheel = GameObject.Find("wheel2").transform;
		// Unity's Vector3 == compares approximately, so the wheel must sit 0.3 below its collider
		// up to float error.
		Assert.True(wheel.position == collider.position - new Vector3(0, 0.3f, 0));
		Assert.NotEqual(collider.eulerAngles.x, wheel.eulerAngles.x);
	}

	[Theory]
	[InlineData(20, 500, 500)]
	[InlineData(60, 200, 200)]
	[InlineData(150, 100, 100)]
	public void StarsAndScoreFollowTheTimeTaken(float seconds, int levelScore, int timeBonus)
	{
		// Level 3 maps the time taken to a level score and a time bonus: 20 seconds gives 500, 60
		// gives 200, and 150 gives 100.
		Complete(3, seconds);
		Assert.Equal(levelScore, gameWin.levelscore);
		player.Run("wait 0.1");
		Assert.Contains($"label \": {timeBonus}\" (690, 445, 200, 100)", Engine.drawn);
	}

	[Fact]
	public void TheStoredTotalGrowsTheUnlockOnlyRisesAndTheLabelsWaitTwoSeconds()
	{
		// A stored total of 100 plus 1000 for level 2 gives the 1100 label. The unlocked count
		// stays at 5 because finishing level 2 does not lower it.
		PlayerPrefs.SetInt(gameEnum.Score, 100);
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 5);
		JControlledCar.currentlevel = 2;
		JControlledCar.timeseconds = 10;
		Engine.LoadLevel("levelcomplete");
		player.Run("wait 1.5");
		Assert.DoesNotContain(Engine.drawn, drawn => drawn.StartsWith("label"));
		player.Run("wait 1");
		Assert.Contains("label \": 1100\" (690, 520, 200, 100)", Engine.drawn);
		Assert.Equal(5, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void TheCompleteScreenRetriesRatesOnceAsksForMoreGamesAndGoesHome()
	{
		Complete(4, 20);
		// The first rate tap yields exactly one market link line; a second tap opens nothing.
		Assert.Single(player.Run("tap rateUs").Split('\n'), line => line.StartsWith("open market://"));
		Assert.DoesNotContain("open", player.Run("tap rateUs"));
		string moreGames = player.Run("tap mgames");
		Assert.Contains("more games", moreGames);
		Assert.DoesNotContain("exception", moreGames);
		player.Run("tap retry");
		player.Run("wait 0.1");
		Assert.Equal("LEVEL4", Application.loadedLevelName);
		// The scene is loaded again because the retry left it.
		Complete(4, 20);
		player.Run("tap home");
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
