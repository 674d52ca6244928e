/*
 * Starts from the menu scene. Each box tap stays on the menu while the box flips, then after a
 * second goes through Loading to its scene. Home reloads the menu with BoxLevels back at x 17.
 * Settings' mute toggles the static flag and AudioListener volume between 0 and 1.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	readonly Player player = new Player();

	[Theory]
	[InlineData("BoxLevels", "levelselectionpage")]
	[InlineData("BoxSettings", "settingsnew")]
	[InlineData("BoxShop", "Store")]
	public void AMenuBoxFlipsThenGoesThroughLoadingToItsScene(string box, string scene)
	{
		player.Run("tap " + box);
		Assert.Equal("menu", Application.loadedLevelName);
		player.Run("wait 1");
		Assert.Equal(scene, Loading.levelName);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void HomeReloadsTheMenuAndMoreGamesIsAskedFor()
	{
		player.Run("wait 3");
		Assert.Contains("more games", player.Run("tap BoxMG"));
		player.Run("tap BoxHome");
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(17, GameObject.Find("BoxLevels").transform.position.x);
	}

	[Fact]
	public void SettingsTogglesMuteAndGoesHomeOrToMoreGames()
	{
		// The flag is static, so it is reset first and the first tap must then turn it on.
		mute.mute1 = false;
		player.Run("tap BoxSettings");
		player.Run("wait 1");
		player.Run("tap mute");
		Assert.True(mute.mute1);
		Assert.Equal(0, AudioListener.volume);
		player.Run("tap mute");
		Assert.False(mute.mute1);
		Assert.Equal(1, AudioListener.volume);
		player.Run("wait 3");
		Assert.Contains("more games", player.Run("tap mgames"));
		player.Run("tap home");
		Assert.Equal("menu", Application.loadedLevelName);
	}
}
