/*
 * Tests that drive the host from the splash scene through the menu, a sample run and the shop,
 * checking the loaded scene, the visible HUDs and the PlayerPrefs values each step leaves.
 */
using UnityEngine;
using Xunit;

public class StartTests : Scene
{
	[Fact]
	public void SplashResetsFlagsThenOpensTheMenu()
	{
		// Set to 1 first so the assertion below can show the splash reset it to 0.
		PlayerPrefs.SetInt("IsRestart", 1);
		Do("click SplashHud BringDashLabel", "wait 1");
		Assert.True(Active("DashLabel"));
		Assert.Equal("Splash", EngineHost.loadedScene);
		Assert.Equal(0, PlayerPrefs.GetInt("IsRestart"));
		// One second plus 1.1 passes the 2.1 seconds after which the splash loads the game scene.
		Do("wait 1.1");
		Assert.Equal("UnicornGame", EngineHost.loadedScene);
		Assert.True(Active("MainMenuHud"));
		Assert.True(Active("TitleHud"));
	}

	[Fact]
	public void SampleRunEndsOnTheGameOverScreenWithItsCoinsAndScore()
	{
		Play();
		Do("hit Coins", "hit Coins", "hit Coins", "tap", "wait 2", "hit obstacle", "wait 1");
		// Game over shows between 1 and 1.6 seconds after the hit.
		Assert.False(Active("GameOverHud"));
		Do("wait 0.6");
		Assert.True(Active("GameOverHud"));
		Assert.Equal("3", Label("CoinsLabel"));
		string score = Get<ScoreManager>("GameManager").GetFinalScores().ToString();
		Assert.True(int.Parse(score) > 40);
		Assert.Equal(score, Go("GameOverHud").transform.FindChild("ScoreLabel").GetComponent<UILabel>().text);
		Assert.Equal(1003, PlayerPrefs.GetInt("Coins"));
	}

	[Fact]
	public void ShopUpgradeIsRefusedWithoutCoinsAndTakenWithThem()
	{
		ToMenu();
		VirtualStore store = Get<VirtualStore>("GameManager");
		PlayerPrefs.SetInt("Coins", 400);
		Assert.False(store.PurchaseMagnet());
		Assert.Equal(0, PlayerPrefs.GetInt("MagnetLevel"));
		PlayerPrefs.SetInt("Coins", 600);
		// Refused at 400, taken at 600 and leaving 100, so the first magnet level costs 500.
		Assert.True(store.PurchaseMagnet());
		Assert.Equal(1, PlayerPrefs.GetInt("MagnetLevel"));
		Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
	}
}
