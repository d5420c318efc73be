/*
 * Checks the quit dialog and a toast through Game. Escape shows a dialog with its title, message
 * and YES/NO labels, and NO closes it without quitting. With ads removed, More Games shows a toast
 * whose image is about half faded after one second and destroyed after 2.1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogTests
{
	[Fact]
	public void ADialogShowsItsTextsAndItsButtonCallsBackTheScriptThatAsked()
	{
		var game = new Game();
		string shown = game.Do("key Escape");
		Assert.Contains("Title: ARE YOU SURE ?", shown);
		Assert.Contains("Message: Are you sure you want to quit the game now ?", shown);
		Assert.Contains("RightLabel: YES", shown);
		Assert.Contains("LeftLabel: NO", shown);

		Assert.DoesNotContain("Title:", game.Do("no"));
		Assert.Null(GameObject.FindGameObjectWithTag("Dialog"));
		Assert.False(Engine.quit);
	}

	[Fact]
	public void AToastFadesAndIsGoneAfterTwoSeconds()
	{
		var game = new Game("IsAdsRemoved=1");
		Assert.Contains("ToastText: ADS ARE REMOVED..!", game.Do("click MoreGamesButton"));
		var toast = GameObject.Find("Toast(Clone)");
		game.Do("wait 1");
		Assert.InRange(toast.GetComponent<Image>().color.a, 0.4f, 0.6f);
		game.Do("wait 1.1");
		// The toast counts as null once it is destroyed, as with Unity's == for destroyed objects.
		Assert.True(toast == null);
	}
}
