/*
 * Checks how runs end and pay out: mission rewards and the multiplier step, the delayed game-over
 * screen, saved coins and best score, pause and resume, and restart or home. Each test starts a
 * run with Play, feeds hits and waits through Do, and reads labels, the static Main.gameState and
 * PlayerPrefs. These values carry over between the runs inside one test.
 */
using UnityEngine;
using Xunit;

public class EndTests : Scene
{
	static void Hit(string tag, int times) { for (int i = 0; i < times; i++) Do("hit " + tag); }

	[Fact]
	public void CompletedMissionPaysStepsTheMultiplierAndShowsItsToken()
	{
		Play();
		Hit("Coins", 100);
		Assert.Equal("100", Label("CoinLabel"));
		Do("wait 2");
		// Worked example: 100 coins read 600 once the mission completes, so it pays 500 coins and
		// steps the multiplier from 1X to 2X.
		Assert.Equal("600", Label("CoinLabel"));
		Assert.Equal("2X", Label("MultiplierLabel"));
		Assert.Equal("Mission 1 Completed", Label("MissionCompleteLabel"));
		Assert.Equal(AnimationOrTween.Direction.Forward, Get<UITweener>("MissionToken").direction);
		Do("wait 1.1");
		// The token tween plays forward, turns to reverse after about a second, and the token is
		// inactive a second later.
		Assert.Equal(AnimationOrTween.Direction.Reverse, Get<UITweener>("MissionToken").direction);
		Do("wait 1");
		Assert.False(Active("MissionToken"));
		Do("hit obstacle", "wait 1.6");
		Assert.Equal(1, PlayerPrefs.GetInt("MissionNum"));
		Do("click ClickManager HomeBtnClick", "wait 0.1", "click ClickManager MissionBtnMainMenuClick");
		Assert.Equal("2", Label("MissionNo"));
		Assert.Equal("collect 250 coins in one run", Label("MissionLabel"));
		Do("key escape");
		Assert.True(Active("MainMenuHud"));
		Assert.False(Active("MissionHud"));
	}

	[Fact]
	public void EachMissionCountsOnlyItsOwnCondition()
	{
		PlayerPrefs.SetInt("MissionNum", 2);
		Play();
		// Starting from mission 2 shows 3X, one above the stored mission number.
		Assert.Equal("3X", Label("MultiplierLabel"));
		Hit("Coins", 300);
		Do("hit Shield");
		Hit("obstacle", 9);
		Do("wait 2.1");
		// Coins, the shield and nine obstacle hits leave the multiplier at 3X; only the tenth
		// obstacle hit steps it to 4X.
		Assert.Equal("3X", Label("MultiplierLabel"));
		Do("hit obstacle", "wait 2.1");
		Assert.Equal("4X", Label("MultiplierLabel"));
		Assert.Equal(3, Get<ScoreManager>("GameManager").GetFinalMissionNum());

		// The second run starts after Host.Start with mission 6 stored; five JumpCol hits step 7X
		// to 8X.
		Host.Start();
		PlayerPrefs.SetInt("MissionNum", 6);
		Play();
		Assert.Equal("7X", Label("MultiplierLabel"));
		Hit("JumpCol", 5);
		Do("wait 2.1");
		Assert.Equal("8X", Label("MultiplierLabel"));
	}

	[Fact]
	public void HitEndsTheRunOnceAfterADelayAndKeepsTheBest()
	{
		Play();
		Do("wait 2", "hit Coins", "hit Coins", "hit obstacle", "wait 1.4");
		Assert.Equal(GameState.GameOver, Main.gameState);
		// The state turns to GameOver at once, but the screen only appears between 1.4 and 1.6
		// seconds after the hit.
		Assert.False(Active("GameOverHud"));
		Do("wait 0.2");
		Assert.True(Active("GameOverHud"));
		Assert.Equal("2", Label("CoinsLabel"));
		Do("wait 2");
		// The 1000 first-launch coins plus the two collected make 1002.
		Assert.Equal(1002, PlayerPrefs.GetInt("Coins"));
		int best = Get<ScoreManager>("GameManager").GetFinalScores();
		Assert.Equal(best, PlayerPrefs.GetInt("HighScoreNew"));
		Assert.Equal(1, PlayerPrefs.GetInt("DeathCounter"));

		Do("click ClickManager RestartBtnClick", "wait 0.1", "fall", "wait 0.5");
		// The restarted run ends by a fall with no coins, so the total and the best score stay as
		// they were.
		Assert.Equal(1002, PlayerPrefs.GetInt("Coins"));
		Assert.False(Active("GameOverHud"));
		Do("wait 1");
		Assert.True(Active("GameOverHud"));
		Assert.Equal(best, PlayerPrefs.GetInt("HighScoreNew"));
		Assert.Equal(0, PlayerPrefs.GetInt("DeathCounter"));
		// The second death both resets the counter and loads one ad.
		Assert.Equal(1, Get<AdsHandler>("Ads").loads);
		Do("click ClickManager RestartBtnClick", "wait 3");
		Assert.Equal(GameState.GameRunning, Main.gameState);
	}

	[Fact]
	public void PauseStopsTimeUntilResumeButNotAfterGameOver()
	{
		Play();
		int score = Get<ScoreManager>("GameManager").GetFinalScores();
		Do("click ClickManager pauseBtnGameplayClick", "wait 1");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("GamePauseHud"));
		Assert.Equal(score, Get<ScoreManager>("GameManager").GetFinalScores());
		Do("click ClickManager ResumeBtnGamePauseClick");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Do("key escape");
		Assert.Equal(GameState.GamePause, Main.gameState);
		// Suspending the app after resuming puts the game back into pause.
		Do("click ClickManager ResumeBtnGamePauseClick", "suspend");
		Assert.True(Active("GamePauseHud"));
		// After game over the pause button does nothing: time keeps running and the pause screen
		// stays hidden.
		Do("click ClickManager ResumeBtnGamePauseClick", "hit obstacle", "wait 2", "click ClickManager pauseBtnGameplayClick");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Active("GamePauseHud"));
	}

	[Fact]
	public void RestartPlaysAtOnceAndHomeReturnsToTheMenu()
	{
		Play();
		Do("hit Coins", "click ClickManager pauseBtnGameplayClick", "click ClickManager RestartBtnClick", "wait 0.1");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(1001, PlayerPrefs.GetInt("Coins"));
		Assert.True(Active("GamePlayHud"));
		Assert.Equal(GameState.GameRunning, Main.gameState);
		Do("hit Coins", "hit obstacle", "wait 2", "click ClickManager HomeBtnClick", "wait 0.1");
		Assert.True(Active("MainMenuHud"));
		Assert.Equal(1002, PlayerPrefs.GetInt("Coins"));
		Assert.Equal(GameState.GameReady, Main.gameState);
		// Going home from the game-over screen counts once; leaving the shop through its own home
		// button does not count.
		Assert.Equal(1, PlayerPrefs.GetInt("HomeBtmClickCount"));
		Do("click ClickManager ShopBtnMainMenuClick", "click ClickManager HomeBtnClickShop", "wait 0.1");
		Assert.True(Active("MainMenuHud"));
		Assert.Equal(1, PlayerPrefs.GetInt("HomeBtmClickCount"));
	}
}
