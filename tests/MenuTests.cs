/*
 * Checks the main menu through Game: the coins and wind lock it shows, the services it starts and
 * the quit dialog. It also checks the reset Classic makes, and Wind's unlock at 10000 coins or the
 * coin shop below that.
 */
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
	[Fact]
	public void TheMainMenuShowsCoinsAndTheWindLockStartsTheServicesAndQuitsWhenAsked()
	{
		// The first screen shows the 700 coins and the locked wind image, and logs that ads, play
		// services and billing started.
		var game = new Game("TotalBottles=700");
		Assert.Contains("coinValue: 700", game.first);
		Assert.Contains("windBtn: [windLockedImage]", game.first);
		Assert.Contains("log: Ads: interstitial loaded", game.first);
		Assert.Contains("log: Play services: signed in", game.first);
		Assert.Contains("log: Billing: started", game.first);

		game.Do("key Escape");
		game.Do("yes");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ClassicResetsTheRunAndOpensItsLevelSelector()
	{
		var game = new Game("Score=90 Level=4 LevelEndScore=90 Target=700 TimeLimit=30");
		game.Do("click ClassicButton");
		Assert.Equal("ClassicSelectLevel", Scene);
		// Classic resets Score, Level, LevelEndScore, Target and TimeLimit to 0, 1, 0, 50 and 60,
		// whatever the prefs held.
		Assert.Equal(new[] { 0, 1, 0, 50, 60 }, new[] { Int("Score"), Int("Level"), Int("LevelEndScore"), Int("Target"), Int("TimeLimit") });
	}

	[Fact]
	public void TenThousandCoinsUnlockWindModeWhichThenOpensItsSelector()
	{
		var game = new Game("TotalBottles=10000");
		Assert.Contains("Title: Unlock Wind.?", game.Do("click WindButton"));
		// Yes spends all 10000 coins and swaps in the unlocked image; the next click opens the
		// Wind selector.
		string shown = game.Do("yes");
		Assert.Contains("ToastText: SUCCESS..!", shown);
		Assert.Contains("coinValue: 0", shown);
		Assert.Contains("windBtn: [windUnlockedImage]", shown);

		game.Do("click WindButton");
		Assert.Equal("WindSelectLevel", Scene);
	}

	[Fact]
	public void FewerCoinsForWindOfferTheCoinShopAndNoKeepsTheMenu()
	{
		// 9999 is one coin short: no keeps the menu, and yes opens the coin shop with no coins
		// spent and Wind still locked.
		var game = new Game("TotalBottles=9999");
		Assert.Contains("Title: Oops..!", game.Do("click WindButton"));
		game.Do("no");
		Assert.Equal("Startup", Scene);

		game.Do("click WindButton");
		game.Do("yes");
		Assert.Equal("CoinShop", Scene);
		Assert.Equal(9999, Int("TotalBottles"));
		Assert.Equal(0, Int("WindUnlocked"));
	}
}
