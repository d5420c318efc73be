/*
 * Checks the upgrade tracks through Game. Each step costs coins and raises a stored value, its
 * level text and its next price. The last step marks the track Full, and a full track only toasts.
 * Too few coins offer the coin shop, and Back or Escape returns to the selector that opened the
 * page.
 */
using UnityEngine;
using Xunit;
using static Game;

public class UpgradesTests
{
	static Game AtUpgrades(string prefs)
	{
		var game = new Game(prefs);
		game.Do("click ClassicButton");
		game.Do("click UpgradesButton");
		return game;
	}

	[Fact]
	public void AStepIsBoughtWhenCoinsSufficeElseTheCoinShopIsOffered()
	{
		// The stone step costs 1000 (1500 → 500), reaching level 2 of 5 with StoneSpeed 75 and
		// WindMultiplier 8; the next step costs 5000.
		var game = AtUpgrades("TotalBottles=1500");
		string shown = game.Do("click StoneButton");
		Assert.Contains("stoneSpeedText: 2 / 5", shown);
		Assert.Contains("stoneUpPriceText: 5000", shown);
		Assert.Contains("coinValue: 500", shown);
		Assert.Equal(75, Int("StoneSpeed"));
		Assert.Equal(8f, PlayerPrefs.GetFloat("WindMultiplier"));

		// 500 coins are short of 5000, so yes opens the coin shop.
		Assert.Contains("Title: Not Enough Coins..!", game.Do("click StoneButton"));
		game.Do("yes");
		Assert.Equal("CoinShop", Scene);
	}

	[Fact]
	public void TheOtherTracksStepToTheirNextValues()
	{
		var game = AtUpgrades("TotalBottles=3500");
		Assert.Contains("windSpeedText: 4 / 1", game.Do("click WindButton"));
		Assert.Contains("boosterProbText: 2 / 5", game.Do("click BoosterButton"));
		Assert.Contains("fiveHundredProbText: 2 / 5", game.Do("click FiveHundredCoinButton"));
		// The three steps cost 3000 in all, leaving 500 of 3500.
		Assert.Equal(new[] { 4, 60, 80, 500 }, new[] { Int("WindMaxSpeed"), Int("FiftyProbability"), Int("FiveHundredProbability"), Int("TotalBottles") });
	}

	[Fact]
	public void TheLastStepFillsTheTrackAndAFullTrackOnlySaysSo()
	{
		// Only the stone track is one step short. The other prefs are already at their full
		// values, so those prices already read Full.
		var game = AtUpgrades("TotalBottles=46000 StoneSpeed=125 WindMaxSpeed=1 FiftyProbability=45 FiveHundredProbability=95");
		string shown = game.Do("click StoneButton");
		Assert.Contains("stoneSpeedText: 5 / 5", shown);
		Assert.Contains("stoneUpPriceText: Full", shown);
		Assert.Contains("windUpPriceText: Full", shown);
		Assert.Contains("boosterUpPriceText: Full", shown);
		Assert.Contains("fiveHundredUpPriceText: Full", shown);
		// The final stone step sets WindMultiplier to 20.
		Assert.Equal(20f, PlayerPrefs.GetFloat("WindMultiplier"));

		foreach (var button in new[] { "StoneButton", "WindButton", "BoosterButton", "FiveHundredCoinButton" })
		{
			Assert.Contains("ToastText: UPGRADED TO FULL..!", game.Do("click " + button));
		}
		// The last stone step cost 45000 (46000 → 1000), and the four Full clicks spent nothing.
		Assert.Equal(1000, Int("TotalBottles"));
	}

	[Fact]
	public void TheInfoBoxesOpenAndClose()
	{
		var game = AtUpgrades("");
		Assert.Contains("InfoTitle: SCORE BOOSTER PROBABILITY", game.Do("click WhatIsScoreBooster"));
		game.Do("click CloseButton");
		// The wait of 0.6 s lets the info box close before the check.
		Assert.DoesNotContain("InfoTitle", game.Do("wait 0.6"));
		Assert.Contains("InfoTitle: +500 COINS PROBABILITY", game.Do("click WhatIs500Coins"));
	}

	/// <summary>
	/// Each row opens Upgrades from one mode's selector and expects Back or Escape to return there.
	/// </summary>
	[Theory]
	[InlineData("ClassicButton", "click BackButton", "ClassicSelectLevel")]
	[InlineData("ClassicButton", "key Escape", "ClassicSelectLevel")]
	[InlineData("WindButton", "click BackButton", "WindSelectLevel")]
	[InlineData("WindButton", "key Escape", "WindSelectLevel")]
	public void BackAndEscapeReturnToTheSelectorThatOpenedUpgrades(string mode, string command, string selector)
	{
		var game = new Game("WindUnlocked=1");
		game.Do("click " + mode);
		game.Do("click UpgradesButton");
		game.Do(command);
		Assert.Equal(selector, Scene);
	}
}
