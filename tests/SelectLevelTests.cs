/*
 * Checks the classic and wind level selectors through Game. Each level costs coins to unlock, and
 * too few coins offer the coin shop. Starting a level asks about the score booster, or with none
 * left offers the booster shop. LastSelectLevel records which mode opened the selector.
 */
using Xunit;
using static Game;

public class SelectLevelTests
{
	[Fact]
	public void ClassicSelectorUnlocksMediumAndStartsEasyWithABooster()
	{
		var game = new Game("TotalBottles=2500");
		game.Do("click ClassicButton");
		// Classic records 1 here, and Wind records 2.
		Assert.Equal(1, Int("LastSelectLevel"));
		Assert.Contains("Title: Unlock Medium level ?", game.Do("click MediumButton"));
		Assert.Contains("mediumbtn: [mediumUnlockedImage]", game.Do("yes"));
		// Classic medium costs 2500, leaving 0.
		Assert.Equal(0, Int("TotalBottles"));

		Assert.Contains("Title: Use Score Booster ?", game.Do("click EasyButton"));
		game.Do("yes");
		Assert.Equal("ClassicEasy", Scene);
		// Yes uses one booster, so the default 3 becomes 2, and marks the run boosted.
		Assert.Equal(2, Int("RemainingScoreBooster"));
		Assert.Equal(1, Int("IsScoreBoosted"));
	}

	[Fact]
	public void ClassicSelectorOpensUpgradesAndGoesBack()
	{
		var game = new Game();
		game.Do("click ClassicButton");
		game.Do("click BackButton");
		Assert.Equal("Startup", Scene);
		game.Do("click ClassicButton");
		game.Do("click UpgradesButton");
		Assert.Equal("Upgrades", Scene);
	}

	[Fact]
	public void TooFewCoinsForHardOfferTheCoinShop()
	{
		var game = new Game("TotalBottles=7499");
		game.Do("click ClassicButton");
		Assert.Contains("Title: Not Enough Coins..!", game.Do("click HardButton"));
		game.Do("yes");
		Assert.Equal("CoinShop", Scene);
		// Classic hard needs more than 7499 coins; at 7499 yes only opens the coin shop.
		Assert.Equal(0, Int("ClassicHardUnlocked"));
	}

	[Fact]
	public void NoToTheBoosterPlaysUnboostedAndKeepsTheBoosters()
	{
		var game = new Game("ClassicMediumUnlocked=1 IsScoreBoosted=1");
		game.Do("click ClassicButton");
		game.Do("click MediumButton");
		game.Do("no");
		Assert.Equal("ClassicMedium", Scene);
		Assert.Equal(0, Int("IsScoreBoosted"));
		// No clears IsScoreBoosted even though it was set, and reads 3 boosters because the pref
		// was never written.
		Assert.Equal(3, UnityEngine.PlayerPrefs.GetInt("RemainingScoreBooster", 3));
	}

	[Fact]
	public void WithNoBoostersLeftYesOpensTheBoosterShopAndNoPlaysUnboosted()
	{
		var game = new Game("RemainingScoreBooster=0 ClassicHardUnlocked=1");
		game.Do("click ClassicButton");
		Assert.Contains("Title: No Score Boosters..!", game.Do("click HardButton"));
		game.Do("yes");
		Assert.Equal("BoosterShop", Scene);

		// Reloading the selector gives a second try, where no starts the hard level unboosted.
		game.Load("ClassicSelectLevel");
		game.Do("click HardButton");
		game.Do("no");
		Assert.Equal("ClassicHard", Scene);
		Assert.Equal(0, Int("IsScoreBoosted"));
	}

	[Fact]
	public void WindSelectorUnlocksAtItsPricesAndIsRemembered()
	{
		var game = new Game("WindUnlocked=1 TotalBottles=40000");
		game.Do("click WindButton");
		Assert.Equal(2, Int("LastSelectLevel"));
		game.Do("click MediumButton");
		game.Do("yes");
		// Wind medium costs 15000 (40000 → 25000) and wind hard 25000 (→ 0).
		Assert.Equal(25000, Int("TotalBottles"));
		game.Do("click HardButton");
		string shown = game.Do("yes");
		Assert.Contains("mediumbtn: [mediumUnlockedImage]", shown);
		Assert.Contains("hardBtn: [hardUnlockedImage]", shown);
		Assert.Equal(0, Int("TotalBottles"));

		// Once hard is unlocked, the click asks about the booster, and yes starts WindHard
		// boosted.
		game.Do("click HardButton");
		game.Do("yes");
		Assert.Equal("WindHard", Scene);
		Assert.Equal(1, Int("IsScoreBoosted"));
	}

	[Fact]
	public void TooFewCoinsForWindMediumOfferTheCoinShop()
	{
		var game = new Game("WindUnlocked=1 TotalBottles=14999");
		game.Do("click WindButton");
		Assert.Contains("Title: Not Enough Coins..!", game.Do("click MediumButton"));
		game.Do("yes");
		// 14999 is one coin short of wind medium.
		Assert.Equal("CoinShop", Scene);
	}
}
