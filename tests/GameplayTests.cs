/*
 * Plays levels through Game's text commands and checks scoring, coins, wind, moving bottles,
 * pause, stage results, targets, shields, bombs and pickups. Each test builds a fresh Game from
 * prefs and reaches a level through the menus or by loading a scene. It then sends swipes and
 * waits, and reads back the screen text, the scene name or PlayerPrefs. Comes polls in tenths of a
 * second until a named object exists. Aim turns that object's position into a swipe, so Aim needs
 * the object found first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Game;

public class GameplayTests
{
	// A swipe of this many pixels a side meets a side bottle; 47 passes between two.
	const string Middle = "swipe 0 200", Right = "swipe 94 200", Left = "swipe -94 200", Between = "swipe 47 200";

	/// <summary>
	/// Goes through the classic selector into the easy level; the final no declines the score
	/// booster, so the run starts unboosted.
	/// </summary>
	static Game InClassicEasy(string prefs = "")
	{
		var game = new Game(prefs);
		game.Do("click ClassicButton");
		game.Do("click EasyButton");
		game.Do("no");
		return game;
	}

	[Fact]
	public void HitsBreakBottlesScoreAndPayAndARunRaisesTheIncrementWhichAMissResets()
	{
		var game = InClassicEasy();
		// The first hit scores the increment, 1, pays 10 coins and raises the increment to 2.
		// Right then scores 2 (total 3) and raises it to 3.
		Assert.Contains("BottlePlane1: [BrokenBottle", game.Do(Middle));
		Assert.Equal(new[] { 1, 10, 2 }, new[] { Int("Score"), Int("TotalBottles"), Int("IncrementScore") });
		game.Do(Right);
		Assert.Equal(new[] { 3, 20, 3 }, new[] { Int("Score"), Int("TotalBottles"), Int("IncrementScore") });
		// A miss leaves score and coins as they were but drops the increment back to 1, so the
		// next hit adds only 1, giving 4.
		game.Do(Between);
		Assert.Equal(new[] { 3, 20, 1 }, new[] { Int("Score"), Int("TotalBottles"), Int("IncrementScore") });
		game.Do(Left);
		Assert.Equal(4, Int("Score"));
	}

	[Fact]
	public void BreakingTheWholeSetBringsANewOne()
	{
		var game = InClassicEasy();
		game.Do(Middle);
		game.Do(Right);
		// The third hit clears the set and brings stars. Half a second later the broken bottles
		// are gone and a whole set stands again.
		Assert.Contains("stars(Clone)", game.Do(Left));
		string shown = game.Do("wait 0.5");
		Assert.DoesNotContain("Broken", shown);
		Assert.Contains("BottlePlane0: [Bottle", shown);
	}

	/// <summary>
	/// Each row gives the scene, the booster pref, the swipe, and the expected coins and increment
	/// after one hit from a fresh run.
	/// </summary>
	[Theory]
	[InlineData("ClassicEasy", 0, Middle, 10, 2)]
	[InlineData("ClassicMedium", 1, Middle, 10, 8)]
	[InlineData("ClassicHard", 0, Between, 20, 4)]
	[InlineData("WindEasy", 1, Middle, 10, 9)]
	[InlineData("WindMedium", 0, Middle, 20, 5)]
	[InlineData("WindHard", 1, Between, 25, 11)]
	public void CoinsAndTheIncrementOfARunGoByModeAndBooster(string level, int boosted, string swipe, int coins, int increment)
	{
		var game = new Game("WindMaxSpeed=0 IsScoreBoosted=" + boosted);
		game.Load(level);
		game.Do(swipe);
		Assert.Equal(coins, Int("TotalBottles"));
		Assert.Equal(increment, Int("IncrementScore"));
	}

	[Fact]
	public void WindIsShownPushesTheStoneAndChangesWithEachThrow()
	{
		var game = new Game();
		string shown = game.Load("WindEasy");
		Assert.Contains("WindFromLeft: [WindFromLeft]", shown);
		Assert.Contains("WindValueText: ", shown);
		// The wind is read before the throw because the throw replaces it in the prefs.
		float wind = PlayerPrefs.GetFloat("WindValue");
		var stone = GameObject.Find("Player(Clone)");
		game.Do(Middle);
		// The stone ends on the side of 5.644 that matches the wind's sign.
		Assert.Equal(Math.Sign(wind), Math.Sign(stone.transform.position.x - 5.644f));
		Assert.NotEqual(wind, PlayerPrefs.GetFloat("WindValue"));
	}

	[Fact]
	public void HardBottlesMove()
	{
		var game = new Game("Level=1");
		game.Load("ClassicHard");
		// With Level=1 the first hard bottle has moved to a larger x after one second.
		var bottle = GameObject.Find("BottlePlane0").transform;
		float x = bottle.position.x;
		game.Do("wait 1");
		Assert.True(bottle.position.x > x);
	}

	[Fact]
	public void EscapePausesAndThePauseButtonsResumeOrExit()
	{
		var game = InClassicEasy();
		game.Do(Middle);
		game.Do("key Escape");
		// The seventh screen line must stay the same through two more seconds while paused, and
		// change within two seconds after resume.
		string time = game.Do("wait 2").Split('\n')[6];
		Assert.Contains(time, game.Do("wait 2"));
		game.Do("gui resumeStyle");
		Assert.Equal(1f, Time.timeScale);
		Assert.DoesNotContain(time, game.Do("wait 2"));

		game.Do("key Escape");
		// Both resume and exit leave timeScale back at 1.
		game.Do("gui exitStyle");
		Assert.Equal("Startup", Scene);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TimeUpShowsTheClearedStageAndResumePlaysTheNextLevel()
	{
		var game = InClassicEasy();
		// Four sets of three straight hits make twelve hits in a run, so the score is 1 + 2 + … +
		// 12 = 78; each 0.4 s wait lets a new set stand.
		for (int set = 0; set < 4; set++)
		{
			game.Do(Middle);
			game.Do(Right);
			game.Do(Left);
			game.Do("wait 0.4");
		}
		// After 46 more seconds the time-up object shows. After another 1.5 s the Levels scene
		// shows the cleared stage, and the score text follows 3 s later.
		Assert.Contains("TimeupObj(Clone)", game.Do("wait 46"));
		string shown = game.Do("wait 1.5");
		Assert.Equal("Levels", Scene);
		Assert.Contains("stageText: Stage 1 Cleared..!", shown);
		Assert.Contains("highScoreText: High Score : 78", shown);
		Assert.Contains("targetText: Next Target : 180", shown);
		Assert.Contains("scoreText: Your Score : 78", game.Do("wait 3"));

		game.Do("click ResumeButton");
		Assert.Equal("ClassicEasy", Scene);
		// Resume replays the same scene at Level 2 with the target the screen announced, 180.
		Assert.Equal(new[] { 2, 180 }, new[] { Int("Level"), Int("Target") });
	}

	[Fact]
	public void AFailedStageHidesResumeShowsAnAdAndOffersANewGame()
	{
		var game = InClassicEasy();
		// A single miss leaves the score at 0, so the stage fails when time runs out. There is
		// then no resume button, and an interstitial opens.
		game.Do(Between);
		string shown = game.Do("wait 61");
		Assert.Contains("stageText: Stage 1 Failed..!", shown);
		Assert.DoesNotContain("resumeBtn", shown);
		Assert.Contains("log: Ads: interstitial opened", shown);
		Assert.Contains("no button calls ResumeButton", game.Do("click ResumeButton"));
		Assert.Contains("log: Ads: interstitial opened", game.Do("click MoreGamesButton"));
		game.Do("click ExitButton");
		Assert.Equal("Startup", Scene);
		game.Load("Levels");
		game.Do("click NewGameButton");
		Assert.Equal("Startup", Scene);
	}

	/// <summary>
	/// Rows give LastLoadedLevel, Level and Score, and the target text expected; at level 3 of mode
	/// 1 the text is Bonus Stage.
	/// </summary>
	[Theory]
	[InlineData(1, 2, 200, "Next Target : 330")]
	[InlineData(5, 2, 700, "Next Target : 600")]
	[InlineData(6, 2, 700, "Next Target : 690")]
	[InlineData(1, 3, 330, "Bonus Stage")]
	public void TheNextTargetGoesByMode(int mode, int level, int score, string target)
	{
		var game = new Game($"LastLoadedLevel={mode} Level={level} Score={score}");
		Assert.Contains("targetText: " + target, game.Load("Levels"));
	}

	[Fact]
	public void TheStageAfterAClearedOneGetsShieldAndFromTheModesLevelBombAndEveryFourthIsABonus()
	{
		// A cleared level 1 sets only the shield flag.
		var game = new Game("LastLoadedLevel=2 Level=1 Score=50");
		game.Load("Levels");
		Assert.Equal(new[] { 1, 0, 0 }, new[] { Int("isShield"), Int("isBomb"), Int("isBonus") });

		// Level 3 with 600 points sets all three flags. Resuming then starts a 30-second bonus
		// stage, and the flags are cleared.
		game = new Game("LastLoadedLevel=2 Level=3 Score=600");
		game.Load("Levels");
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Int("isShield"), Int("isBomb"), Int("isBonus") });
		game.Do("click ResumeButton");
		Assert.Contains("timeValue: Time : 30", game.Do("wait 0.02"));
		Assert.Equal(new[] { 0, 0, 0 }, new[] { Int("isShield"), Int("isBomb"), Int("isBonus") });
	}

	[Theory]
	[InlineData(1, "log: Play services: score 4000 submitted to leaderboard_high_scores", "achievement achievement_expert unlocked")]
	[InlineData(0, "ToastText: High Score not sumitted to Google Play.", "ToastText: Sign In with Google Play to unlock achievement.")]
	public void AHighScoreAndItsAchievementGoToTheServiceWhenSignedIn(int signedIn, string score, string achievement)
	{
		// Signed in or not, the 4000 beats the stored 3000 and becomes HighScore; only a signed-in
		// player gets the score and achievement sent.
		var game = new Game("ConnectedToPlayServiceInPast=" + signedIn + " LastLoadedLevel=1 Level=1 Score=4000 HighScore=3000");
		string shown = game.Load("Levels");
		Assert.Contains(score, shown);
		Assert.Contains(achievement, shown);
		Assert.Equal(4000, Int("HighScore"));
	}

	[Theory]
	[InlineData("isShield=1", "Shield(Clone)", true)]
	[InlineData("isShield=1 IsShieldRemoved=1", "Shield(Clone)", false)]
	[InlineData("isBomb=1", "Bomb(Clone)", true)]
	[InlineData("isBomb=1 IsBombRemoved=1", "Bomb(Clone)", false)]
	public void ShieldsAndBombsComeWithTheirFlagUnlessRemoved(string prefs, string thing, bool comes)
	{
		// Comes waits up to a minute of level time for the thing.
		var game = new Game(prefs);
		game.Load("ClassicEasy");
		Assert.Equal(comes, Comes(game, thing));
	}

	[Fact]
	public void ABombHitEndsInTheBombScreen()
	{
		// The bomb hit keeps the level scene until a second passes. BombHit then shows the stored
		// score and coins and opens one interstitial, and none opens in the next second.
		var game = new Game("isBomb=1 Level=1 TotalBottles=70 Score=12");
		game.Load("ClassicEasy");
		Assert.True(Comes(game, "Bomb(Clone)"));
		game.Do(Aim("Bomb(Clone)"));
		Assert.Equal("ClassicEasy", Scene);
		string shown = game.Do("wait 1");
		Assert.Equal("BombHit", Scene);
		Assert.Contains("scoreValue: Score : 12", shown);
		Assert.Contains("coinValue: 70", shown);
		Assert.Contains("log: Ads: interstitial opened", shown);
		Assert.DoesNotContain("opened", game.Do("wait 1"));

		game.Do("click RemoveButton");
		Assert.Equal("Store", Scene);
		game.Load("BombHit");
		Assert.Contains("log: Ads: interstitial opened", game.Do("click MoreGamesButton"));
		game.Do("click NewGameButton");
		Assert.Equal("Startup", Scene);
	}

	[Theory]
	[InlineData("CreateFiftyCoins", "FiftyCoins(Clone)", 50, 3)]
	[InlineData("CreateTwoHundredCoins", "TwoHundredCoins(Clone)", 200, 3)]
	[InlineData("CreateFiveHundredCoins", "FiveHundredCoins(Clone)", 500, 3)]
	[InlineData("CreateScoreBooster", "ScoreBooster(Clone)", 0, 4)]
	public void ACaughtPickupPaysCoinsOrABooster(string create, string pickup, int coins, int boosters)
	{
		var game = new Game();
		game.Load("ClassicEasy");
		// The main camera's create message spawns the pickup, and the 0.02 s wait lets it appear
		// before Aim looks for it.
		Camera.main.SendMessage(create);
		game.Do("wait 0.02");
		game.Do(Aim(pickup));
		Assert.Null(GameObject.Find(pickup));
		// Subtracting 10 coins per point leaves what the pickup paid. The boosters read 3 when the
		// pref is absent, so only the booster pickup makes 4.
		Assert.Equal(coins, Int("TotalBottles") - Int("Score") * 10);
		Assert.Equal(boosters, PlayerPrefs.GetInt("RemainingScoreBooster", 3));
	}

	[Theory]
	[InlineData("Level=3 FiftyProbability=100 FiveHundredProbability=100", "FiftyCoins FiveHundredCoins")]
	[InlineData("Level=3 FiftyProbability=1 FiveHundredProbability=70", "ScoreBooster TwoHundredCoins")]
	[InlineData("Level=2", "")]
	public void EveryThirdLevelBringsPickupsByTheUpgradeProbabilities(string prefs, string pickups)
	{
		// Thirty one-second waits collect every pickup name seen on screen; Level=2 brings none.
		var game = new Game(prefs);
		game.Load("ClassicEasy");
		var seen = new SortedSet<string>();
		for (int second = 0; second < 30; second++)
		{
			seen.UnionWith(Regex.Matches(game.Do("wait 1"), @"(\w+Coins|ScoreBooster)\(Clone\)").Select(m => m.Groups[1].Value));
		}
		// An empty expectation must see nothing, and otherwise at least one pickup. Every pickup
		// seen must be in the expected list.
		Assert.Equal(pickups == "", seen.Count == 0);
		Assert.All(seen, pickup => Assert.Contains(pickup, pickups.Split(' ')));
	}

	// Whether the thing shows within the minute of a level.
	static bool Comes(Game game, string thing)
	{
		// At most 600 waits of 0.1 s, ending early once the thing exists.
		for (int tenth = 0; tenth < 600 && GameObject.Find(thing) == null; tenth++)
		{
			game.Do("wait 0.1");
		}
		return GameObject.Find(thing) != null;
	}

	// The swipe that meets the thing where it will be, drifting left, when the stone reaches it.
	static string Aim(string thing)
	{
		// The 0.38 shift aims ahead of the thing. The offset from 5.644 is then counted in units
		// of 0.02734: a thing at x 6.5 gives 6.12, (6.12 − 5.644) / 0.02734 ≈ 17.4, so "swipe 17
		// 200".
		float x = GameObject.Find(thing).transform.position.x - 0.38f;
		return "swipe " + Math.Round((x - 5.644f) / 0.02734f) + " 200";
	}
}
