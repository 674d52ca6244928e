/*
 * Exercises the level select scene, which is reached by tapping the menu's level box and waiting a
 * second. It checks locks against the unlocked count, the time limit and scene chosen for a level,
 * and the unlock all offer and its billing request. It also checks the truck row carousel, truck
 * choice and the prefs each purchase sets. Billing answers unpaid unless GoogleIAB.answerPaid is
 * set.
 */
using UnityEngine;
using Xunit;

public class LevelSelectTests
{
	readonly Player player = new Player();
	const string next = "tap 1185 366", prev = "tap 100 366";

	void ToLevelSelect()
	{
		player.Run("tap BoxLevels");
		player.Run("wait 1");
	}

	[Fact]
	public void AnUnlockedLevelSetsItsTimeLimitAndGoesToTruckSelection()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 2);
		ToLevelSelect();
		player.Run("tap level2");
		player.Run("wait 0.2");
		Assert.Equal("TruckSelection", Application.loadedLevelName);
		Assert.Equal(2, selectlevel.kkcurrentlevel);
		Assert.Equal(180, selectlevel.kkmaxtime);
		Assert.Equal("LEVEL2", selectlevel.kklevelname);
	}

	[Fact]
	public void LocksHideUpToTheUnlockedCount()
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 5);
		ToLevelSelect();
		// With 5 unlocked, lock6 to lock10 still exist and lock2 to lock5 are gone.
		for (int level = 2; level <= 10; level++) Assert.Equal(level > 5, GameObject.Find("lock" + level) != null);
	}

	[Fact]
	public void ALockedLevelDoesNothingAndHomeGoesToTheMenu()
	{
		ToLevelSelect();
		player.Run("tap level2");
		player.Run("wait 0.5");
		Assert.Equal("levelselectionpage", Application.loadedLevelName);
		player.Run("wait 1");
		player.Run("tap home");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void UnlockAllAsksBillingWhichAnswersUnpaid()
	{
		ToLevelSelect();
		player.Run("wait 2");
		string said = player.Run("tap UnlockAllLevelsBTN");
		Assert.Contains("billing: purchase unlockalllevels", said);
		Assert.Contains("billing: not paid", said);
		// An unpaid answer leaves the unlocked count at its default of 0.
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void EveryThirdVisitOffersToUnlockAllAndYesAsksBilling()
	{
		for (int visit = 1; visit <= 2; visit++)
		{
			ToLevelSelect();
			Assert.Null(MobileNativeDialog.open);
			player.Run("wait 2");
			player.Run("tap home");
		}
		ToLevelSelect();
		// The first two visits show no dialog; the third one opens it. Answering yes requests
		// billing and resets the visit counter to 0.
		Assert.NotNull(MobileNativeDialog.open);
		Assert.Contains("billing: purchase unlockalllevels", player.Run("answer yes"));
		Assert.Equal(0, GameControl.SharedInstance.level_selection_counter);
	}

	[Fact]
	public void TheCarouselMovesTheRowBy27()
	{
		ToLevelSelect();
		Transform row = GameObject.Find("Bikes").transform;
		player.Run(next);
		player.Run("wait 0.6");
		Assert.Equal(-27, row.position.x);
		player.Run(prev);
		player.Run("wait 0.6");
		Assert.Equal(0, row.position.x);
	}

	[Fact]
	public void TheCarouselStopsAtTheLastAndTheFirstTruck()
	{
		ToLevelSelect();
		Transform row = GameObject.Find("Bikes").transform;
		for (int i = 0; i < 4; i++)
		{
			player.Run(next);
			player.Run("wait 0.6");
		}
		// Each step moves the row by -27 over 0.6 seconds, so it stops at -81 after three steps
		// and ignores the fourth; four steps back return it to 0.
		Assert.Equal(-81, row.position.x);
		for (int i = 0; i < 4; i++)
		{
			player.Run(prev);
			player.Run("wait 0.6");
		}
		Assert.Equal(0, row.position.x);
	}

	[Fact]
	public void AnUnlockedTruckStartsTheChosenLevelAndALockedOneDoesNothing()
	{
		ToLevelSelect();
		player.Run("tap level1");
		player.Run("wait 0.2");
		// A truck is unlocked by the string "true". Truck2 stays locked, so its tap keeps the
		// scene, while truck3 starts the level chosen earlier.
		PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
		player.Run("tap truck2");
		player.Run("wait 0.2");
		Assert.Equal("TruckSelection", Application.loadedLevelName);
		player.Run("tap truck3");
		player.Run("wait 0.2");
		Assert.Equal("LEVEL1", Application.loadedLevelName);
		Assert.Equal("truck3", JControlledCar.Instance.name);
	}

	[Fact]
	public void EachPurchaseSetsItsPrefs()
	{
		ToLevelSelect();
		string[] skus = OBMENOInApps.Instance.allSkus;
		GoogleIAB.answerPaid = true;
		GoogleIAB.purchaseProduct(skus[0]);
		Assert.Equal("true", PlayerPrefs.GetString(gameConfigs.NoAdsDone));
		// The prefs are cleared between purchases, so each check sees only what that SKU set. SKU
		// 1 unlocks only truck 7, SKU 2 unlocks only the levels, and SKU 3 unlocks both the levels
		// and truck 2.
		PlayerPrefs.DeleteAll();
		GoogleIAB.purchaseProduct(skus[1]);
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck7UnLocked));
		Assert.Equal(0, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		PlayerPrefs.DeleteAll();
		GoogleIAB.purchaseProduct(skus[2]);
		Assert.Equal(10, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("", PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
		PlayerPrefs.DeleteAll();
		GoogleIAB.purchaseProduct(skus[3]);
		Assert.Equal(10, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		Assert.Equal("true", PlayerPrefs.GetString(gameEnum.Truck2UnLocked));
	}
}
