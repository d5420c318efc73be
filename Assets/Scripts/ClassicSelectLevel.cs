/*
 * Runs the classic difficulty picker. Each difficulty button either offers to unlock a locked
 * level for coins, or resets the run settings and asks whether to spend a score booster; the
 * shared YesMethod and NoMethod callbacks then act on whichever question was opened last. Five
 * dialog flags record that question, with 1 meaning the purchase or booster is available and 2
 * meaning it is not. Every button clears all five flags before setting one, so at most one branch
 * in each callback runs. Coin and booster counts are cached in Start and written back to
 * PlayerPrefs after each spend, while Update refreshes the labels and lock sprites from
 * PlayerPrefs every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClassicSelectLevel : MonoBehaviour
{
	public Text coinValue;

	public Text boosterValue;

	public GameObject mediumbtn;

	public Sprite mediumLockedImage;

	public Sprite mediumUnlockedImage;

	public GameObject hardBtn;

	public Sprite hardLockedImage;

	public Sprite hardUnlockedImage;

	/// <summary>
	/// Mirrors the ClassicMediumUnlocked key; Update rewrites it every frame, so the button
	/// handlers see the latest stored state.
	/// </summary>
	private int classicMediumUnlocked;

	private int classicHardUnlocked;

	/// <summary>
	/// Coin count cached in Start; the unlock checks and deductions use this copy, not the live
	/// PlayerPrefs value.
	/// </summary>
	private int totalBottles;

	/// <summary>
	/// Dialog flags: 0 means no question is open, 1 the affordable or booster-available question, 2
	/// the not-enough-coins or no-boosters question.
	/// </summary>
	private int classicMediumDialog;

	private int classicHardDialog;

	private int easyScoreDialog;

	private int mediumScoreDialog;

	private int hardScoreDialog;

	private int isScoreBoosted;

	private int remainingScoreBooster;

	private int lastSelectlevel;

	private DialogSystem dialogBox;

	public AudioClip buttonSound;

	private void Start()
	{
		this.totalBottles = PlayerPrefs.GetInt("TotalBottles");
		// Defaults to 3 when the key has never been saved, so a new player starts with three
		// boosters.
		this.remainingScoreBooster = PlayerPrefs.GetInt("RemainingScoreBooster", 3);
		this.lastSelectlevel = 1;
		PlayerPrefs.SetInt("LastSelectLevel", this.lastSelectlevel);
		this.dialogBox = GameObject.Find("DialogSystem").GetComponent<DialogSystem>();
	}

	private void Update()
	{
		this.coinValue.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("TotalBottles");
		// The labels read PlayerPrefs directly each frame, so they stay current even when the
		// cached counts differ.
		this.boosterValue.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("RemainingScoreBooster", 3);
		if (PlayerPrefs.GetInt("ClassicMediumUnlocked") == 1)
		{
			this.classicMediumUnlocked = 1;
			this.mediumbtn.GetComponent<Image>().sprite = this.mediumUnlockedImage;
		}
		else
		{
			this.classicMediumUnlocked = 0;
			this.mediumbtn.GetComponent<Image>().sprite = this.mediumLockedImage;
		}
		if (PlayerPrefs.GetInt("ClassicHardUnlocked") == 1)
		{
			this.classicHardUnlocked = 1;
			this.hardBtn.GetComponent<Image>().sprite = this.hardUnlockedImage;
		}
		else
		{
			this.classicHardUnlocked = 0;
			this.hardBtn.GetComponent<Image>().sprite = this.hardLockedImage;
		}
	}

	/// <summary>
	/// Called at the top of every button handler so that a flag left over from an earlier dialog
	/// cannot trigger its branch in YesMethod or NoMethod.
	/// </summary>
	private void ResetDialogFlags()
	{
		this.classicMediumDialog = 0;
		this.classicHardDialog = 0;
		this.easyScoreDialog = 0;
		this.mediumScoreDialog = 0;
		this.hardScoreDialog = 0;
	}

	public void EasyButton()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		this.ResetDialogFlags();
		// Resets the stored run state to level 1 with target 50, 60 seconds and no bomb, shield or
		// bonus; MediumButton and HardButton write the same values once their level is unlocked.
		PlayerPrefs.SetInt("Score", 0);
		PlayerPrefs.SetInt("Level", 1);
		PlayerPrefs.SetInt("LevelEndScore", 0);
		PlayerPrefs.SetInt("Target", 50);
		PlayerPrefs.SetInt("TimeLimit", 60);
		PlayerPrefs.SetInt("isBomb", 0);
		PlayerPrefs.SetInt("isShield", 0);
		PlayerPrefs.SetInt("isBonus", 0);
		if (this.remainingScoreBooster > 0)
		{
			this.easyScoreDialog = 1;
			// The dialog receives this object and the callback names as strings, so YesMethod and
			// NoMethod must keep these names.
			this.dialogBox.CreateDialog(base.gameObject, "Use Score Booster ?", "Would you like to use Score Booster & increase your score by 5 times ?", "YES", "YesMethod", "NO", "NoMethod");
		}
		else
		{
			this.easyScoreDialog = 2;
			this.dialogBox.CreateDialog(base.gameObject, "No Score Boosters..!", "Press YES to buy Score Boosters.\nPress NO to play without Score Boosters.", "YES", "YesMethod", "NO", "NoMethod");
		}
	}

	public void MediumButton()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		this.ResetDialogFlags();
		// A locked level only offers the unlock: the run state is not reset, and no level loads
		// until the button is pressed again after unlocking.
		if (this.classicMediumUnlocked != 1)
		{
			// Exactly 2500 coins is enough; for example, 2500 leaves 0 after YesMethod.
			if (this.totalBottles >= 2500)
			{
				this.classicMediumDialog = 1;
				this.dialogBox.CreateDialog(base.gameObject, "Unlock Medium level ?", "Would you like to unlock this level? It will cost you 2500 coins.", "YES", "YesMethod", "NO", "NoMethod");
			}
			else
			{
				this.classicMediumDialog = 2;
				this.dialogBox.CreateDialog(base.gameObject, "Not Enough Coins..!", "You don't have enough coins. It costs 2500 coins to unlock this level.\nWould you like to buy coins ?", "YES", "YesMethod", "NO", "NoMethod");
			}
		}
		else
		{
			PlayerPrefs.SetInt("Score", 0);
			PlayerPrefs.SetInt("Level", 1);
			PlayerPrefs.SetInt("LevelEndScore", 0);
			PlayerPrefs.SetInt("Target", 50);
			PlayerPrefs.SetInt("TimeLimit", 60);
			PlayerPrefs.SetInt("isBomb", 0);
			PlayerPrefs.SetInt("isShield", 0);
			PlayerPrefs.SetInt("isBonus", 0);
			if (this.remainingScoreBooster > 0)
			{
				this.mediumScoreDialog = 1;
				this.dialogBox.CreateDialog(base.gameObject, "Use Score Booster ?", "Would you like to use Score Booster & increase your score by 5 times ?", "YES", "YesMethod", "NO", "NoMethod");
			}
			else
			{
				this.mediumScoreDialog = 2;
				this.dialogBox.CreateDialog(base.gameObject, "No Score Boosters..!", "Press YES to buy Score Boosters.\nPress NO to play without Score Boosters.", "YES", "YesMethod", "NO", "NoMethod");
			}
		}
	}

	public void HardButton()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		this.ResetDialogFlags();
		if (this.classicHardUnlocked != 1)
		{
			// Same check at 7500; for example, 7000 coins opens the not-enough-coins dialog, whose
			// YES goes to CoinShop.
			if (this.totalBottles >= 7500)
			{
				this.classicHardDialog = 1;
				this.dialogBox.CreateDialog(base.gameObject, "Unlock Hard level ?", "Would you like to unlock this level? It will cost you 7500 coins.", "YES", "YesMethod", "NO", "NoMethod");
			}
			else
			{
				this.classicHardDialog = 2;
				this.dialogBox.CreateDialog(base.gameObject, "Not Enough Coins..!", "You don't have enough coins. It costs 7500 coins to unlock this level.\nWould you like to buy coins ?", "YES", "YesMethod", "NO", "NoMethod");
			}
		}
		else
		{
			PlayerPrefs.SetInt("Score", 0);
			PlayerPrefs.SetInt("Level", 1);
			PlayerPrefs.SetInt("LevelEndScore", 0);
			PlayerPrefs.SetInt("Target", 50);
			PlayerPrefs.SetInt("TimeLimit", 60);
			PlayerPrefs.SetInt("isBomb", 0);
			PlayerPrefs.SetInt("isShield", 0);
			PlayerPrefs.SetInt("isBonus", 0);
			if (this.remainingScoreBooster > 0)
			{
				this.hardScoreDialog = 1;
				this.dialogBox.CreateDialog(base.gameObject, "Use Score Booster ?", "Would you like to use Score Booster & increase your score by 5 times ?", "YES", "YesMethod", "NO", "NoMethod");
			}
			else
			{
				this.hardScoreDialog = 2;
				this.dialogBox.CreateDialog(base.gameObject, "No Score Boosters..!", "Press YES to buy Score Boosters.\nPress NO to play without Score Boosters.", "YES", "YesMethod", "NO", "NoMethod");
			}
		}
	}

	public void UpgradesButton()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		Application.LoadLevel("Upgrades");
	}

	public void BackButton()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		Application.LoadLevel("Startup");
	}

	private void YesMethod()
	{
		// Dismisses first, so every branch below runs with the dialog already closed.
		DialogSystem.DismissDialog();
		if (this.classicMediumDialog == 1)
		{
			// Deducts from the cached count (for example, 3000 becomes 500), then stores it with
			// the unlock; Update swaps the sprite on the next frame.
			this.totalBottles -= 2500;
			PlayerPrefs.SetInt("TotalBottles", this.totalBottles);
			this.classicMediumUnlocked = 1;
			PlayerPrefs.SetInt("ClassicMediumUnlocked", this.classicMediumUnlocked);
			this.dialogBox.CreateToast("SUCCESS..!");
		}
		if (this.classicMediumDialog == 2)
		{
			Application.LoadLevel("CoinShop");
		}
		if (this.classicHardDialog == 1)
		{
			this.totalBottles -= 7500;
			PlayerPrefs.SetInt("TotalBottles", this.totalBottles);
			this.classicHardUnlocked = 1;
			PlayerPrefs.SetInt("ClassicHardUnlocked", this.classicHardUnlocked);
			this.dialogBox.CreateToast("SUCCESS..!");
		}
		if (this.classicHardDialog == 2)
		{
			Application.LoadLevel("CoinShop");
		}
		if (this.easyScoreDialog == 1)
		{
			// Spends one booster (for example, 3 becomes 2) and stores IsScoreBoosted as 1 for the
			// level scene before loading it.
			this.remainingScoreBooster--;
			PlayerPrefs.SetInt("RemainingScoreBooster", this.remainingScoreBooster);
			this.isScoreBoosted = 1;
			PlayerPrefs.SetInt("IsScoreBoosted", this.isScoreBoosted);
			this.dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("ClassicEasy");
		}
		if (this.easyScoreDialog == 2)
		{
			// Flag 2 means no boosters were left, so YES goes to the booster shop instead of
			// starting the level.
			Application.LoadLevel("BoosterShop");
		}
		if (this.mediumScoreDialog == 1)
		{
			this.remainingScoreBooster--;
			PlayerPrefs.SetInt("RemainingScoreBooster", this.remainingScoreBooster);
			this.isScoreBoosted = 1;
			PlayerPrefs.SetInt("IsScoreBoosted", this.isScoreBoosted);
			this.dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("ClassicMedium");
		}
		if (this.mediumScoreDialog == 2)
		{
			Application.LoadLevel("BoosterShop");
		}
		if (this.hardScoreDialog == 1)
		{
			this.remainingScoreBooster--;
			PlayerPrefs.SetInt("RemainingScoreBooster", this.remainingScoreBooster);
			this.isScoreBoosted = 1;
			PlayerPrefs.SetInt("IsScoreBoosted", this.isScoreBoosted);
			this.dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("ClassicHard");
		}
		if (this.hardScoreDialog == 2)
		{
			Application.LoadLevel("BoosterShop");
		}
	}

	/// <summary>
	/// Both score flags start the chosen level with IsScoreBoosted set to 0; an unlock dialog's NO
	/// matches no branch here, so it only closes the dialog.
	/// </summary>
	private void NoMethod()
	{
		DialogSystem.DismissDialog();
		if (this.easyScoreDialog == 1)
		{
			this.isScoreBoosted = 0;
			PlayerPrefs.SetInt("IsScoreBoosted", this.isScoreBoosted);
			this.dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("ClassicEasy");
		}
		if (this.easyScoreDialog == 2)
		{
			this.isScoreBoosted = 0;
			PlayerPrefs.SetInt("IsScoreBoosted", this.isScoreBoosted);
			this.dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("ClassicEasy");
		}
		if (this.mediumScoreDialog == 1)
		{
			this.isScoreBoosted = 0;
			PlayerPrefs.SetInt("IsScoreBoosted", this.isScoreBoosted);
			this.dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("ClassicMedium");
		}
		if (this.mediumScoreDialog == 2)
		{
			this.isScoreBoosted = 0;
			PlayerPrefs.SetInt("IsScoreBoosted", this.isScoreBoosted);
			this.dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("ClassicMedium");
		}
		if (this.hardScoreDialog == 1)
		{
			this.isScoreBoosted = 0;
			PlayerPrefs.SetInt("IsScoreBoosted", this.isScoreBoosted);
			this.dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("ClassicHard");
		}
		if (this.hardScoreDialog == 2)
		{
			this.isScoreBoosted = 0;
			PlayerPrefs.SetInt("IsScoreBoosted", this.isScoreBoosted);
			this.dialogBox.CreateToast("LOADING..!");
			Application.LoadLevel("ClassicHard");
		}
	}
}
