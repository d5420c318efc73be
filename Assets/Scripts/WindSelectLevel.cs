/*
 * Drives the wind-mode level select, where Easy is always playable and Medium and Hard must first
 * be unlocked for 15000 and 25000 coins. Start caches the coin and score-booster counts and
 * records 2 as LastSelectLevel. Update redraws the counters and lock sprites from PlayerPrefs each
 * frame. A level button either offers an unlock, or writes the starting values for a run and asks
 * whether to spend a score booster. Every dialog calls back into the same YesMethod and NoMethod,
 * so each button first sets one of five state fields to 1 or 2 to record which prompt is open, and
 * ResetDialogs clears them afterwards.
 */
using UnityEngine;
using UnityEngine.UI;

public class WindSelectLevel : MonoBehaviour {

	public Text 			coinValue;
	public Text 			boosterValue;
	public GameObject 		mediumbtn;
	public Sprite			mediumLockedImage;
	public Sprite			mediumUnlockedImage;
	public GameObject 		hardBtn;
	public Sprite			hardLockedImage;
	public Sprite			hardUnlockedImage;
	/// <summary>
	/// Mirrors the saved unlock flag; Update refreshes it every frame and the Medium and Hard
	/// buttons check it.
	/// </summary>
	int 					windMediumUnlocked;
	int 					windHardUnlocked;
	/// <summary>
	/// Coin count cached in Start; unlock checks and deductions use this copy.
	/// </summary>
	int						totalBottles;
	/// <summary>
	/// In these state fields, 0 means no prompt, 1 the offer (unlock or use a booster), and 2 the
	/// shortage prompt that leads to a shop; both handlers end by clearing them all.
	/// </summary>
	int						windMediumDialog;
	int						windHardDialog;
	int						easyScoreDialog;
	int						mediumScoreDialog;
	int						hardScoreDialog;
	/// <summary>
	/// Written to IsScoreBoosted just before a level scene loads: 1 when a booster was spent, 0
	/// otherwise.
	/// </summary>
	int						isScoreBoosted;
	/// <summary>
	/// Defaults to 3 when never saved; only YesMethod decrements it, when a booster offer is
	/// accepted.
	/// </summary>
	int						remainingScoreBooster;
	int						lastSelectlevel;
	DialogSystem 			dialogBox;
	public AudioClip 		buttonSound;

	// Use this for initialization
	void Start () 
	{
		totalBottles = PlayerPrefs.GetInt ("TotalBottles");
		remainingScoreBooster = PlayerPrefs.GetInt ("RemainingScoreBooster", 3);
		lastSelectlevel = 2;
		// Saving 2 here makes the back navigation in Upgrades return to this screen rather than
		// the classic one.
		PlayerPrefs.SetInt("LastSelectLevel",lastSelectlevel);
		dialogBox = GameObject.Find("DialogSystem").GetComponent<DialogSystem>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Both counters read PlayerPrefs, not the cached fields, so spending in YesMethod shows on
		// the next frame.
		coinValue.GetComponent<Text>().text = "" + PlayerPrefs.GetInt ("TotalBottles");
		boosterValue.GetComponent<Text>().text = "" + PlayerPrefs.GetInt ("RemainingScoreBooster", 3);
		// Any stored value other than 1 counts as locked.
		if (PlayerPrefs.GetInt ("WindMediumUnlocked") == 1) 
		{
			windMediumUnlocked = 1;
			mediumbtn.GetComponent<Image>().sprite = mediumUnlockedImage;
		} 
		else 
		{
			windMediumUnlocked = 0;
			mediumbtn.GetComponent<Image>().sprite = mediumLockedImage;
		}
		if (PlayerPrefs.GetInt ("WindHardUnlocked") == 1) 
		{
			windHardUnlocked = 1;
			hardBtn.GetComponent<Image>().sprite = hardUnlockedImage;
		} 
		else 
		{
			windHardUnlocked = 0;
			hardBtn.GetComponent<Image>().sprite = hardLockedImage;
		}
	}

	/// <summary>
	/// Writes the run values before the dialog opens, so they are saved even if the player then
	/// goes to the booster shop. With boosters left it offers to spend one; otherwise it offers the
	/// booster shop, and NO still starts the level unboosted.
	/// </summary>
	public void EasyButton()
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
		PlayerPrefs.SetInt ("Score", 0);
		PlayerPrefs.SetInt ("Level", 1);
		PlayerPrefs.SetInt ("LevelEndScore", 0);
		PlayerPrefs.SetInt ("Target", 50);
		PlayerPrefs.SetInt ("TimeLimit", 60);
		PlayerPrefs.SetInt ("isBomb", 0);
		PlayerPrefs.SetInt ("isShield", 0);
		PlayerPrefs.SetInt ("isBonus", 0);

		if (remainingScoreBooster > 0) 
		{
			easyScoreDialog = 1;
			dialogBox.CreateDialog(this.gameObject, "Use Score Booster ?", "Would you like to use Score Booster & increase your score by 5 times ?", 
					"YES", "YesMethod", "NO", "NoMethod");
		} 
		else 
		{
			easyScoreDialog = 2;
			dialogBox.CreateDialog(this.gameObject, "No Score Boosters..!", "Press YES to buy Score Boosters.\nPress NO to play without Score Boosters.", 
					"YES", "YesMethod", "NO", "NoMethod");
		}
	}

	public void MediumButton()
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
		// A locked level goes through an unlock dialog first; the check uses the cached total, so
		// 14999 coins gets the shortage prompt.
		if (windMediumUnlocked != 1) 
		{
			if (totalBottles >= 15000) 
			{
				windMediumDialog = 1;
				dialogBox.CreateDialog(this.gameObject, "Unlock Medium level ?", "Would you like to unlock this level? It will cost you 15000 coins.", 
					"YES", "YesMethod", "NO", "NoMethod");
			} else 
			{
				windMediumDialog = 2;
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. It costs 15000 coins to unlock this level.\nWould you like to buy coins ?", 
						"YES", "YesMethod", "NO", "NoMethod");
			}
		} 
		else 
		{
			// Once the level is unlocked, the run starts with the same values Easy writes; only
			// the scene loaded later differs.
			PlayerPrefs.SetInt ("Score", 0);
			PlayerPrefs.SetInt ("Level", 1);
			PlayerPrefs.SetInt ("LevelEndScore", 0);
			PlayerPrefs.SetInt ("Target", 50);
			PlayerPrefs.SetInt ("TimeLimit", 60);
			PlayerPrefs.SetInt ("isBomb", 0);
			PlayerPrefs.SetInt ("isShield", 0);
			PlayerPrefs.SetInt ("isBonus", 0);

			if (remainingScoreBooster > 0) 
			{
				mediumScoreDialog = 1;
				dialogBox.CreateDialog(this.gameObject, "Use Score Booster ?", "Would you like to use Score Booster & increase your score by 5 times ?", 
					"YES", "YesMethod", "NO", "NoMethod");
			} 
			else 
			{
				mediumScoreDialog = 2;
				dialogBox.CreateDialog(this.gameObject, "No Score Boosters..!", "Press YES to buy Score Boosters.\nPress NO to play without Score Boosters.", 
						"YES", "YesMethod", "NO", "NoMethod");
			}
		}
	}

	/// <summary>
	/// Same flow as MediumButton, with a 25000-coin unlock and WindHard as the scene.
	/// </summary>
	public void HardButton()
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
		if (windHardUnlocked != 1) 
		{
			if (totalBottles >= 25000) 
			{
				windHardDialog = 1;
				dialogBox.CreateDialog(this.gameObject, "Unlock Hard level ?", "Would you like to unlock this level? It will cost you 25000 coins.", 
					"YES", "YesMethod", "NO", "NoMethod");
			} 
			else 
			{
				windHardDialog = 2;
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. It costs 25000 coins to unlock this level.\nWould you like to buy coins ?", 
						"YES", "YesMethod", "NO", "NoMethod");
			}
		} 
		else 
		{
			PlayerPrefs.SetInt ("Score", 0);
			PlayerPrefs.SetInt ("Level", 1);
			PlayerPrefs.SetInt ("LevelEndScore", 0);
			PlayerPrefs.SetInt ("Target", 50);
			PlayerPrefs.SetInt ("TimeLimit", 60);
			PlayerPrefs.SetInt ("isBomb", 0);
			PlayerPrefs.SetInt ("isShield", 0);
			PlayerPrefs.SetInt ("isBonus", 0);

			if (remainingScoreBooster > 0) 
			{
				hardScoreDialog = 1;
				dialogBox.CreateDialog(this.gameObject, "Use Score Booster ?", "Would you like to use Score Booster & increase your score by 5 times ?", 
					"YES", "YesMethod", "NO", "NoMethod");
			}
			else
			{
				hardScoreDialog = 2;
				dialogBox.CreateDialog(this.gameObject, "No Score Boosters..!", "Press YES to buy Score Boosters.\nPress NO to play without Score Boosters.", 
						"YES", "YesMethod", "NO", "NoMethod");
			}
		}
	}

	public void UpgradesButton()
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
		Application.LoadLevel("Upgrades");
	}

	/// <summary>
	/// LastSelectLevel stays 2 after leaving.
	/// </summary>
	public void BackButton()
	{
		GetComponent<AudioSource> ().PlayOneShot (buttonSound);
		Application.LoadLevel("Startup");
	}

	/// <summary>
	/// Tests every state field in turn and acts on each one that is set. Unlock offers deduct the
	/// price and save the flag (20000 coins become 5000 for Medium). Shortage prompts open CoinShop
	/// or BoosterShop. Booster offers spend one booster, mark the run boosted and load the level.
	/// </summary>
	void YesMethod()
	{
		DialogSystem.DismissDialog();
		if (windMediumDialog == 1) 
		{
			totalBottles = totalBottles-15000;
			PlayerPrefs.SetInt ("TotalBottles", totalBottles);
			windMediumUnlocked = 1;
			PlayerPrefs.SetInt ("WindMediumUnlocked", windMediumUnlocked);
			dialogBox.CreateToast("SUCCESS..!");
		}
		if (windMediumDialog == 2) 
		{
			Application.LoadLevel("CoinShop");
		}
		if (windHardDialog == 1) 
		{
			totalBottles = totalBottles-25000;
			PlayerPrefs.SetInt ("TotalBottles", totalBottles);
			windHardUnlocked = 1;
			PlayerPrefs.SetInt ("WindHardUnlocked", windHardUnlocked);
			dialogBox.CreateToast("SUCCESS..!");
		}
		if (windHardDialog == 2)
		{
			Application.LoadLevel("CoinShop");
		}
		if (easyScoreDialog == 1) 
		{
			// Example: the default 3 boosters become 2 and are saved at once, so the next visit
			// shows 2.
			remainingScoreBooster--;
			PlayerPrefs.SetInt ("RemainingScoreBooster", remainingScoreBooster);
			isScoreBoosted = 1;
			PlayerPrefs.SetInt ("IsScoreBoosted", isScoreBoosted);
			dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("WindEasy");
		} 
		if (easyScoreDialog == 2) 
		{
			Application.LoadLevel("BoosterShop");
		}
		if (mediumScoreDialog == 1) 
		{
			remainingScoreBooster--;
			PlayerPrefs.SetInt ("RemainingScoreBooster", remainingScoreBooster);
			isScoreBoosted = 1;
			PlayerPrefs.SetInt ("IsScoreBoosted", isScoreBoosted);
			dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("WindMedium");
		}
		if (mediumScoreDialog == 2) 
		{
			Application.LoadLevel("BoosterShop");
		}
		if (hardScoreDialog == 1) 
		{
			remainingScoreBooster--;
			PlayerPrefs.SetInt ("RemainingScoreBooster", remainingScoreBooster);
			isScoreBoosted = 1;
			PlayerPrefs.SetInt ("IsScoreBoosted", isScoreBoosted);
			dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("WindHard");
		}
		if (hardScoreDialog == 2) 
		{
			Application.LoadLevel("BoosterShop");
		}
		// Clears all state so a later dialog is not mistaken for this one.
		ResetDialogs();
	}
	
	/// <summary>
	/// NO on any score dialog starts the same level unboosted. NO on an unlock dialog matches no
	/// branch here, so it only dismisses the dialog and resets the state.
	/// </summary>
	void NoMethod()
	{
		DialogSystem.DismissDialog();
		if (easyScoreDialog == 1) 
		{
			isScoreBoosted = 0;
			PlayerPrefs.SetInt ("IsScoreBoosted", isScoreBoosted);
			dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("WindEasy");
		} 
		if (easyScoreDialog == 2) 
		{
			isScoreBoosted = 0;
			PlayerPrefs.SetInt ("IsScoreBoosted", isScoreBoosted);
			dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("WindEasy");
		}
		if (mediumScoreDialog == 1) 
		{
			isScoreBoosted = 0;
			PlayerPrefs.SetInt ("IsScoreBoosted", isScoreBoosted);
			dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("WindMedium");
		}
		if (mediumScoreDialog == 2) 
		{
			isScoreBoosted = 0;
			PlayerPrefs.SetInt ("IsScoreBoosted", isScoreBoosted);
			dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("WindMedium");
		}
		if (hardScoreDialog == 1) 
		{
			isScoreBoosted = 0;
			PlayerPrefs.SetInt ("IsScoreBoosted", isScoreBoosted);
			dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("WindHard");
		}
		if (hardScoreDialog == 2) 
		{
			isScoreBoosted = 0;
			PlayerPrefs.SetInt ("IsScoreBoosted", isScoreBoosted);
			dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("WindHard");
		}
		ResetDialogs();
	}

	/// <summary>
	/// Returns every dialog state field to 0, meaning no prompt is pending.
	/// </summary>
	void ResetDialogs()
	{
		windMediumDialog = 0;
		windHardDialog = 0;
		easyScoreDialog = 0;
		mediumScoreDialog = 0;
		hardScoreDialog = 0;
	}
}
