/*
 * Checks the store, coin shop and booster shop through Game. Each purchase goes to billing, which
 * refuses it, so coins and removal flags stay as they were. Owned removals show Purchased and
 * toast instead of selling again. The back buttons and Escape lead between Store, the shops and
 * Startup.
 */
using Xunit;
using static Game;

public class StoreTests
{
	[Fact]
	public void StorePurchasesGoToBillingWhichRefusesThemAndItsButtonsLeadOn()
	{
		var game = new Game("TotalBottles=300");
		game.Do("click StoreButton");
		Assert.Contains("log: Billing: purchase of starter_pack refused, not paid", game.Do("click StarterPack"));
		Assert.Contains("log: Billing: purchase of remove_bomb refused, not paid", game.Do("click RemoveBomb"));
		Assert.Contains("log: Billing: purchase of remove_shield refused, not paid", game.Do("click RemoveShield"));
		Assert.Contains("log: Billing: restore found no purchases", game.Do("click RestorePurchase"));
		// All refused, so the 300 coins and both removal flags are unchanged.
		Assert.Equal(new[] { 300, 0, 0 }, new[] { Int("TotalBottles"), Int("IsBombRemoved"), Int("IsShieldRemoved") });

		game.Do("click CoinShop");
		Assert.Equal("CoinShop", Scene);
		// Escape in the coin shop returns to the store, where the booster shop button is clicked
		// next.
		game.Do("key Escape");
		game.Do("click BoosterShop");
		Assert.Equal("BoosterShop", Scene);
		game.Do("click BackButton");
		// Back from the booster shop reaches the store, and back from the store reaches Startup.
		game.Do("click BackButton");
		Assert.Equal("Startup", Scene);
		game.Do("click StoreButton");
		// Escape in the store returns to Startup without opening the quit dialog.
		Assert.DoesNotContain("ARE YOU SURE", game.Do("key Escape"));
		Assert.Equal("Startup", Scene);
	}

	[Fact]
	public void OwnedRemovalsShowPurchasedAndAreNotSoldAgain()
	{
		var game = new Game("IsBombRemoved=1 IsShieldRemoved=1");
		string shown = game.Do("click StoreButton");
		// With both removals owned, both labels on screen read Purchased.
		Assert.Contains("Canvas/4/4/0: Purchased", shown);
		Assert.Contains("Canvas/5/4/0: Purchased", shown);
		shown = game.Do("click RemoveShield");
		Assert.Contains("ToastText: ALREADY PURCHASED.!", shown);
		Assert.DoesNotContain("Billing", shown);
	}

	[Fact]
	public void CoinShopSendsEachPackToBillingAndGoesBackToTheStore()
	{
		var game = new Game("TotalBottles=10");
		game.Do("click StoreButton");
		game.Do("click CoinShop");
		foreach (var pack in new[] { "Bag", "Pile", "Heap", "Pyramid", "Mountain" })
		{
			// Each pack name, lowercased, forms its product id, such as bag_coins.
			Assert.Contains("purchase of " + pack.ToLower() + "_coins refused", game.Do("click " + pack + "Coin"));
		}
		Assert.Contains("coinValue: 10", game.Do("click BackButton"));
		Assert.Equal("Store", Scene);
	}

	[Fact]
	public void BoosterShopShowsTheBoostersSendsEachPackToBillingAndGoesBack()
	{
		var game = new Game("RemainingScoreBooster=5");
		game.Do("click StoreButton");
		Assert.Contains("boosterValue: 5", game.Do("click BoosterShop"));
		foreach (var pack in new[] { "Bag", "Pile", "Heap", "Stack", "Tower" })
		{
			Assert.Contains("purchase of " + pack.ToLower() + "_booster refused", game.Do("click " + pack + "Booster"));
		}
		game.Do("key Escape");
		Assert.Equal("Store", Scene);
		Assert.Equal(5, Int("RemainingScoreBooster"));
	}
}
