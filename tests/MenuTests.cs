/*
 * Checks the main menu and shop: first-launch coins and the saved sound setting, the back key's
 * quit and rating prompt, which screen each button opens, upgrade prices and levels, power-up
 * duration, and the share calls. Tests read PlayerPrefs, labels, sprite names and the AudioManager
 * source. They catch the host's printed output to check quitting, opening addresses and sharing.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	[Fact]
	public void FirstLaunchGrantsCoinsOnceAndTheSoundPrefIsRestored()
	{
		ToMenu();
		Assert.Equal(1000, PlayerPrefs.GetInt("Coins"));
		Assert.False(Get<AudioSource>("AudioManager").mute);
		Assert.Equal("SOUND", Get<UISprite>("SoundSprite").spriteName);
		PlayerPrefs.SetInt("Coins", 10);
		PlayerPrefs.SetInt("Sound", 1);
		// Reloading keeps the 10 coins, so the grant happens only once, and Sound 1 is read as
		// muted, with both sound sprites switched to their mute names.
		Do("click ClickManager HomeBtnClickShop", "wait 0.1");
		Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
		Assert.True(Get<AudioSource>("AudioManager").mute);
		Assert.Equal("MUTE", Get<UISprite>("SoundSprite").spriteName);
		Assert.Equal("MUTE_PAUSE", Get<ClickManager>("ClickManager").soundSpriteGamePause.spriteName);
		// The sound button sets the saved value back to 0 and unmutes.
		Do("click ClickManager SoundBtnClick");
		Assert.False(Get<AudioSource>("AudioManager").mute);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Equal("SOUND_PAUSE", Get<ClickManager>("ClickManager").soundSpriteGamePause.spriteName);
	}

	[Fact]
	public void BackQuitsAndEveryThirdPressAsksForARatingUntilRated()
	{
		ToMenu();
		// The first two back presses quit; the third opens the rating dialog instead.
		Assert.Contains("Quit", Printed("key escape"));
		Assert.Contains("Quit", Printed("key escape"));
		Assert.DoesNotContain("Quit", Printed("key escape"));
		Assert.True(Active("RateThisAppHud"));
		// A back press while the dialog is open does not quit; choosing Later does.
		Assert.DoesNotContain("Quit", Printed("key escape"));
		Assert.Contains("Quit", Printed("click MainMenuHud LaterButtonClick"));
		Assert.Equal(4, PlayerPrefs.GetInt("RateAppDialog"));
		Do("key escape");
		Do("key escape");
		// After rating, the back key quits again and no longer opens the dialog.
		Do("click MainMenuHud RateThisAppButtonClick", "key escape", "key escape");
		Assert.Contains("Quit", Printed("key escape"));
		Assert.False(Active("RateThisAppHud"));
	}

	[Fact]
	public void MenuButtonsOpenTheirScreensAndAddresses()
	{
		ToMenu();
		Do("click ClickManager ShopBtnMainMenuClick");
		Assert.True(Active("PowerUpsHud"));
		Assert.False(Active("MainMenuHud"));
		Do("click ClickManager StoreBtnClick");
		Assert.True(Active("InAppPurchaseHud"));
		Do("click ClickManager PowerupsBtnClick");
		Assert.True(Active("PowerUpsHud"));
		Do("click ClickManager getcoinsClick");
		Assert.True(Active("InAppPurchaseHud"));
		Do("key escape");
		Assert.True(Active("MainMenuHud"));
		Do("click ClickManager MissionBtnMainMenuClick");
		Assert.True(Active("MissionHud"));
		Do("key escape", "click ClickManager GPGSBtnMainMenuClick");
		Assert.True(Active("GoogleGameServicesHud"));
		Do("click ClickManager HomeBtnClickShop", "wait 0.1", "click ClickManager HighscoreBtnMainMenuClick");
		Assert.True(Active("HighscoreHud"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.game", Printed("click ClickManager RateThisBtnMainMenuClick"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer", Printed("click ClickManager MoreGamesBtnMainMenuClick"));
		Do("click ClickManager SoundBtnClick", "click ClickManager PlayBtnMainMenuClick", "wait 0.5", "tap", "hit Coins");
		// With sound off no clip plays for the tap or the coin; once it is on, one coin hit plays
		// exactly one coin clip.
		Assert.Empty(Get<AudioSource>("AudioManager").played);
		Do("click ClickManager SoundBtnClick", "hit Coins");
		Assert.Equal("coin", Get<AudioSource>("AudioManager").played.Single().name);
	}

	[Fact]
	public void ShopRowsShowLevelAndPriceAndUpgradesTakeCoins()
	{
		PlayerPrefs.SetInt("FirstTimeCoins", 1);
		PlayerPrefs.SetInt("Coins", 7600);
		PlayerPrefs.SetInt("ShieldLevel", 3);
		PlayerPrefs.SetInt("BoostLevel", 6);
		ToMenu();
		Do("click ClickManager ShopBtnMainMenuClick");
		Assert.Equal("500", Label("MagnetPrice"));
		Assert.Equal("7000", Label("ShieldPrice"));
		// Worked example: 7600 coins at shield level 3 show a 7000 price and a 0.48 bar; buying
		// leaves 600, and level 4 shows 10000 and 0.64, so each level fills 0.16 of the bar.
		Assert.Equal(0.48f, Get<UISlider>("ShieldLevel").sliderValue);
		// Boost level 6 shows no price, hides its coin icon and fills the bar, and its upgrade
		// later takes no coins.
		Assert.Equal("", Label("BoostPrice"));
		Assert.False(Active("BoostCoin"));
		Assert.Equal(1f, Get<UISlider>("BoostLevel").sliderValue);
		Do("click PowerUpsHud ShiledUpgradebtnClick");
		Assert.Equal("600", Label("TotalCoins"));
		Assert.Equal("10000", Label("ShieldPrice"));
		Assert.Equal(0.64f, Get<UISlider>("ShieldLevel").sliderValue);
		// The multiplier upgrade spends 500 of the 600 coins and its next price is 1500; the
		// magnet costs 500, which the remaining 100 cannot pay, so its level stays 0.
		Do("click PowerUpsHud MultiplierUpgradebtnClick", "click PowerUpsHud MagnetUpgradebtnClick");
		Assert.Equal("1500", Label("MultiplierPrice"));
		Assert.Equal("500", Label("MagnetPrice"));
		Assert.Equal(0, PlayerPrefs.GetInt("MagnetLevel"));
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
		PlayerPrefs.SetInt("Coins", 20000);
		Do("click PowerUpsHud BoostUpgradebtnClick");
		Assert.Equal(6, PlayerPrefs.GetInt("BoostLevel"));
		Assert.Equal(20000, PlayerPrefs.GetInt("Coins"));
		Do("click ClickManager getcoinsClick", "click ClickManager PowerupsBtnClick");
		Get<ClickManager>("ClickManager").getCoinsHud.SetActive(true);
		// Escape closes the get-coins screen first without reloading the scene; a second escape
		// returns to the menu.
		Do("key escape");
		Assert.False(Active("GetCoinsHud"));
		Assert.Equal("UnicornGame", EngineHost.loadedScene);
		Assert.True(Active("PowerUpsHud"));
		Do("key escape", "wait 0.1");
		Assert.True(Active("MainMenuHud"));
	}

	[Fact]
	public void PowerUpsLastTheirLevelsTime()
	{
		PlayerPrefs.SetInt("ShieldLevel", 2);
		Play();
		// Shield level 2 keeps the shield past 12.9 s and drops it by 13.1 s.
		Do("hit Shield", "wait 12.9");
		Assert.Equal(PlayerState.Shield, Main.playerState);
		Do("wait 0.2");
		Assert.Equal(PlayerState.Ordinary, Main.playerState);
	}

	[Fact]
	public void ShareButtonsHandTheTextToTheGamesShareClass()
	{
		ToMenu();
		// Both share buttons pass the same text, the game title and the store link, to two
		// different share methods.
		Assert.Contains("com.example.game.Share.whatAppSharing(Play Unicorn Dash: https://play.google.com/store/apps/details?id=com.example.game)", Printed("click ClickManager shareButtonWhatsApp"));
		Assert.Contains("com.example.game.Share.commomnSharing(Play Unicorn Dash: https://play.google.com/store/apps/details?id=com.example.game)", Printed("click ClickManager shareButtonCommon"));
	}
}
