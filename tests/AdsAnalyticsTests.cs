/*
 * Checks the ad and analytics wiring by running whole scenes. Each test passes scripted steps to
 * Do, then asserts on PlayerPrefs counters, the shared AdsHandler instance, banner textures and
 * the hit strings collected in Analytics.gua. Death counting and ad loading are checked together,
 * because the second game over both loads an ad and resets the counter. Hits read as "category |
 * action | label", so tests clear the list before counting.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using WelbeVel.Analysis;
using Xunit;

public class AdsAnalyticsTests : Scene
{
	[Fact]
	public void EverySecondGameOverLoadsAnAdAndPlayRemovesTheHouseAd()
	{
		ToMenu();
		Assert.True(Active("housead"));
		Do("click ClickManager PlayBtnMainMenuClick", "wait 0.5");
		Assert.False(Active("housead"));
		Do("hit obstacle", "wait 2");
		Assert.True(Active("GameOverHud"));
		Assert.Equal(1, PlayerPrefs.GetInt("DeathCounter"));
		Assert.Equal(0, AdsHandler.Instance.loads);
		Do("click ClickManager RestartBtnClick", "wait 1");
		Assert.False(Active("housead"));
		Do("hit obstacle", "wait 2");
		// Trace: the first death sets DeathCounter to 1 with no load; the second death, after a
		// restart, loads one ad and sets the counter back to 0.
		Assert.Equal(0, PlayerPrefs.GetInt("DeathCounter"));
		Assert.Equal(1, AdsHandler.Instance.loads);
	}

	[Fact]
	public void HouseBannerShowsTheServersImageOpensItsLinkAndReloads()
	{
		ToMenu();
		UITexture banner = Get<UITexture>("Banner");
		Assert.Equal("housead", banner.transform.parent.parent.parent.parent.name);
		Texture first = banner.mainTexture;
		Assert.NotEmpty(((Texture2D)first).data);
		Assert.Contains("OpenURL https://ads.example/house-game", Printed("click houseadnew OnClick", "wait 1"));
		// The texture is still the first one 4.5 s after the click step began and is replaced
		// within the following second.
		Do("wait 3.5");
		Assert.Same(first, banner.mainTexture);
		Do("wait 1");
		Assert.NotSame(first, banner.mainTexture);
		Assert.NotEmpty(((Texture2D)banner.mainTexture).data);
	}

	[Fact]
	public void StartAndButtonEventsReachAnalyticsWhileEnabled()
	{
		Analytics.gua.hits.Clear();
		ToMenu();
		Assert.Equal(new[] { "Game | Start | " }, Analytics.gua.hits);
		Do("press HouseAdButton");
		Assert.Equal("AD | Start | User", Analytics.gua.hits[1]);
		AnalyticsBehaviour adEvent = Get<AnalyticsBehaviour>("HouseAdButton");
		// Disabling only the AnalyticsBehaviour stops the press from adding a hit; re-enabling it
		// restores the hit.
		adEvent.enabled = false;
		Do("press HouseAdButton");
		Assert.Equal(2, Analytics.gua.hits.Count);
		adEvent.enabled = true;
		Do("press HouseAdButton");
		Assert.Equal(3, Analytics.gua.hits.Count);
	}

	[Fact]
	public void DeathCountCarriesOverAndNeedsNoAdHandler()
	{
		PlayerPrefs.SetInt("DeathCounter", 5);
		Play();
		Do("hit obstacle", "wait 2");
		// A count of 5 carried over into the run makes the very next death load an ad and zero the
		// counter.
		Assert.Equal(1, AdsHandler.Instance.loads);
		Assert.Equal(0, PlayerPrefs.GetInt("DeathCounter"));
		// With no ad handler left, re-activating the game-over HUD must still take the counter
		// from 1 to 0 without throwing.
		AdsHandler.Instance = null;
		PlayerPrefs.SetInt("DeathCounter", 1);
		GameObject gameOver = Go("GameOverHud");
		gameOver.SetActive(false);
		gameOver.SetActive(true);
		Assert.Equal(0, PlayerPrefs.GetInt("DeathCounter"));
	}

	[Fact]
	public void RewardedVideoRewardsOnlyAFinishedView()
	{
		ToMenu();
		int runs = 0;
		// Advertisement.result is static, so finally puts Finished back for later tests.
		try
		{
			foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed, ShowResult.Finished })
			{
				Advertisement.result = result;
				Get<VideoAdHandler>("Ads").ShowAdvertisement(() => runs++);
				Assert.Equal(result == ShowResult.Finished ? 1 : 0, runs);
			}
		}
		finally { Advertisement.result = ShowResult.Finished; }
	}

	[Fact]
	public void HouseAdEnablerSwitchesImageAndClickTogether()
	{
		ToMenu();
		Analytics.gua.hits.Clear();
		HouseAdEnabler enabler = Get<HouseAdEnabler>("HouseAdButton");
		Image image = Get<Image>("HouseAdButton");
		Button button = Get<Button>("HouseAdButton");
		enabler.Disable();
		// Disable must turn off both the image and the button's interactable flag, so a press
		// sends no hit.
		Assert.False(image.enabled || button.interactable);
		Do("press HouseAdButton");
		Assert.Empty(Analytics.gua.hits);
		enabler.Enable();
		Assert.True(image.enabled && button.interactable);
		Do("press HouseAdButton");
		Assert.Single(Analytics.gua.hits);

		GameObject hidden = new GameObject("HiddenAd");
		hidden.SetActive(false);
		Image hiddenImage = hidden.AddComponent<Image>();
		hidden.AddComponent<Button>();
		// Disable must also work on an object that was never active.
		hidden.AddComponent<HouseAdEnabler>().Disable();
		Assert.False(hiddenImage.enabled);
	}

	[Fact]
	public void EventsCarryTheirCategoryActionAndOnlyTheirOwnLabel()
	{
		ToMenu();
		Analytics.gua.hits.Clear();
		Event(CategoryType.Level, ActionType.End);
		Event(CategoryType.IAP, ActionType.Start);
		Event(CategoryType.Unknown, ActionType.Start);
		Do("wait 0.1");
		// The Unknown event sends nothing, and the level name appears only in the Level event's
		// category text, not in the IAP event.
		Assert.Equal(new[] { "Level : Forest | End | ", "IAP | Start | " }, Analytics.gua.hits);
	}

	static void Event(CategoryType category, ActionType action)
	{
		// Each event gets the same level name and ad type, so only category and action differ; the
		// fields are set by name through Scenes.Set.
		AnalyticsBehaviour b = new GameObject("Event").AddComponent<AnalyticsBehaviour>();
		foreach (var (field, value) in new (string, object)[] { ("_onStart", true), ("_category", category),
			("_actionType", action), ("_adType", AdType.Automatic), ("_levelName", "Forest") })
			Scenes.Set(b, field, value);
	}
}
