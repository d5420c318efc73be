/*
 * Checks the ad, billing-free service paths and the play service through Game. These are More
 * Games ads and their music pause, the removed-ads toast, and a single AdsManager across scenes.
 * They are also the leaderboard and achievements for a signed-in player, and sign-in first for a
 * signed-out one.
 */
using System;
using UnityEngine;
using Xunit;
using static Game;

public class ServicesTests
{
	[Fact]
	public void MoreGamesShowsAnAdThatPausesTheMusicWhileItIsOpen()
	{
		var game = new Game();
		bool playingWhileOpen = true;
		// Records whether the camera's music plays at the moment the interstitial opens. The
		// handler is removed right after the click, so it stays off the static event for later
		// tests.
		Action look = () => playingWhileOpen = Camera.main.GetComponent<AudioSource>().isPlaying;
		GoogleMobileAd.OnInterstitialOpened += look;
		string shown = game.Do("click MoreGamesButton");
		GoogleMobileAd.OnInterstitialOpened -= look;

		Assert.Contains("log: Ads: interstitial opened", shown);
		Assert.Contains("log: Ads: interstitial closed", shown);
		Assert.False(playingWhileOpen);
		Assert.True(Camera.main.GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void RemovedAdsAreNotShown()
	{
		var game = new Game("IsAdsRemoved=1");
		string shown = game.Do("click MoreGamesButton");
		Assert.Contains("ToastText: ADS ARE REMOVED..!", shown);
		Assert.DoesNotContain("opened", shown);
	}

	[Fact]
	public void OneAdsManagerIsKeptAcrossScenes()
	{
		var game = new Game();
		game.Do("click StoreButton");
		Assert.Single(GameObject.FindGameObjectsWithTag("AdsManager"));
		game.Do("click BackButton");
		// The wait lets the start scene load before counting the AdsManager objects again.
		game.Do("wait 0.02");
		Assert.Single(GameObject.FindGameObjectsWithTag("AdsManager"));
	}

	[Fact]
	public void ASignedInPlayerSeesTheLeaderboardAndAchievements()
	{
		var game = new Game();
		Assert.Contains("log: Play services: leaderboard leaderboard_high_scores shown", game.Do("click LeaderboardButton"));
		Assert.Contains("log: Play services: achievements shown", game.Do("click AchievementsButton"));
	}

	[Fact]
	public void APlayerSignedOutIsSignedInFirstAndThatIsRemembered()
	{
		var game = new Game("ConnectedToPlayServiceInPast=0");
		Assert.DoesNotContain("signed in", game.first);
		// The signed-out player is only connected by this click, not shown achievements. The pref
		// then remembers the sign-in.
		string shown = game.Do("click AchievementsButton");
		Assert.Contains("log: Connected to Google Play Services", shown);
		Assert.DoesNotContain("achievements shown", shown);
		Assert.Equal(1, Int("ConnectedToPlayServiceInPast"));
	}
}
