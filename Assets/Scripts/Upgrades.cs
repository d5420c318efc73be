/*
 * Runs the upgrade shop, where four upgrades each have five tiers stored in PlayerPrefs and buying
 * a tier deducts its price from the coin total. Start caches the stone and wind tiers and the coin
 * count. Update redraws every label each frame from those fields and from PlayerPrefs, so a
 * purchase shows on the next frame. Each buy button plays a click and punches its icon's scale,
 * then applies the next tier, opens a not-enough-coins dialog whose YES leads to the coin shop, or
 * shows a toast when no further tier applies. Back and Escape return to the level-select scene
 * recorded in LastSelectLevel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrades : MonoBehaviour {
	
	public Text 			coinValue;
	public GameObject 		stoneObj;
	public GameObject 		windObj;
	public GameObject 		boosterObj;
	public GameObject 		fiveHundredObj;
	public Text 			stoneSpeedText;
	public Text 			stoneUpPriceText;
	public Text 			windSpeedText;
	public Text 			windUpPriceText;
	public Text 			boosterProbText;
	public Text 			boosterUpPriceText;
	public Text 			fiveHundredProbText;
	public Text 			fiveHundredUpPriceText;
	/// <summary>
	/// Stored tier value that steps through 50, 75, 100, 125 and 150; read once in Start and
	/// changed only by StoneButton.
	/// </summary>
	int						stoneSpeed;
	/// <summary>
	/// Counts down from 5 to 1 as it is upgraded, so 1 is the last tier.
	/// </summary>
	int						windMaxSpeed;
	/// <summary>
	/// Coin count cached in Start; purchases check and subtract against this copy, then write it
	/// back to TotalBottles.
	/// </summary>
	int						totalBottles;
	/// <summary>
	/// Rewritten with each stone purchase: 8, 12, 16 and 20 for the second through fifth stone
	/// tiers.
	/// </summary>
	float					windMultiplier;
	/// <summary>
	/// Found by object name in Start, so a GameObject called DialogSystem carrying that component
	/// must be in the scene.
	/// </summary>
	DialogSystem 			dialogBox;
	public AudioClip 		buttonSound;
	/// <summary>
	/// Must carry an InfoBoxInUpgrades component, which the two WhatIs methods look up on each
	/// call.
	/// </summary>
	public GameObject		infoBox;
	
	// Use this for initialization
	void Start () {
		
		// These defaults give the first tier of each upgrade when nothing has been saved;
		// TotalBottles falls back to 0.
		stoneSpeed = PlayerPrefs.GetInt ("StoneSpeed", 50);
		windMaxSpeed = PlayerPrefs.GetInt ("WindMaxSpeed", 5);
		windMultiplier = PlayerPrefs.GetInt ("WindMultiplier", 5);
		totalBottles = PlayerPrefs.GetInt ("TotalBottles");
		dialogBox = GameObject.Find("DialogSystem").GetComponent<DialogSystem>();
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Reads PlayerPrefs rather than the cached totalBottles, so the label reflects writes made
		// by this or any other script.
		coinValue.GetComponent<Text>().text = "" + PlayerPrefs.GetInt ("TotalBottles");
		
		// Same navigation as BackButton but without the click sound.
		if(Input.GetKey(KeyCode.Escape))
		{
			if(PlayerPrefs.GetInt("LastSelectLevel")==1)
			{
				Application.LoadLevel("ClassicSelectLevel");
			}
			else
			{
				Application.LoadLevel("WindSelectLevel");
			}
		}
		
		// Maps the stored speed to a tier label and the price of the next tier; these prices match
		// the costs checked in StoneButton. Any value outside the five listed displays as tier 1.
		switch (stoneSpeed) 
		{
		case 50:
			stoneSpeedText.text = "1 / 5";
			stoneUpPriceText.text = "1000";
			break;
		case 75:
			stoneSpeedText.text = "2 / 5";
			stoneUpPriceText.text = "5000";
			break;
		case 100:
			stoneSpeedText.text = "3 / 5";
			stoneUpPriceText.text = "20000";
			break;
		case 125:
			stoneSpeedText.text = "4 / 5";
			stoneUpPriceText.text = "45000";
			break;
		case 150:
			stoneSpeedText.text = "5 / 5";
			stoneUpPriceText.text = "Full";
			break;
		default:
			stoneSpeedText.text = "1 / 5";
			stoneUpPriceText.text = "1000";
			break;
		}
		
		// Same tier ladder counted downward: 5 is the first tier and 1 the last, and the label
		// shows the current value over 1.
		switch (windMaxSpeed) 
		{
		case 5:
			windSpeedText.text = "5 / 1";
			windUpPriceText.text = "1000";
			break;
		case 4:
			windSpeedText.text = "4 / 1";
			windUpPriceText.text = "5000";
			break;
		case 3:
			windSpeedText.text = "3 / 1";
			windUpPriceText.text = "20000";
			break;
		case 2:
			windSpeedText.text = "2 / 1";
			windUpPriceText.text = "45000";
			break;
		case 1:
			windSpeedText.text = "1 / 1";
			windUpPriceText.text = "Full";
			break;
		default:
			windSpeedText.text = "5 / 1";
			windUpPriceText.text = "1000";
			break;
		}
		
		// FiftyProbability falls by 5 per tier from a default of 65, so 70 minus it gives 5, 10,
		// 15, 20 or 25. For example, a stored 55 yields 15, shown as tier 3 with a next price of
		// 20000.
		switch (70 - PlayerPrefs.GetInt ("FiftyProbability", 65)) 
		{
		case 5:
			boosterProbText.text = "1 / 5";
			boosterUpPriceText.text = "1000";
			break;
		case 10:
			boosterProbText.text = "2 / 5";
			boosterUpPriceText.text = "5000";
			break;
		case 15:
			boosterProbText.text = "3 / 5";
			boosterUpPriceText.text = "20000";
			break;
		case 20:
			boosterProbText.text = "4 / 5";
			boosterUpPriceText.text = "45000";
			break;
		case 25:
			boosterProbText.text = "5 / 5";
			boosterUpPriceText.text = "Full";
			break;
		default:
			boosterProbText.text = "1 / 5";
			boosterUpPriceText.text = "1000";
			break;
		}
		
		// FiveHundredProbability rises by 5 per tier from a default of 75, so subtracting 70 gives
		// 5 through 25; a stored 90 yields 15, which is tier 3.
		switch (PlayerPrefs.GetInt ("FiveHundredProbability", 75) - 70) 
		{
		case 5:
			fiveHundredProbText.text = "1 / 5";
			fiveHundredUpPriceText.text = "1000";
			break;
		case 10:
			fiveHundredProbText.text = "2 / 5";
			fiveHundredUpPriceText.text = "5000";
			break;
		case 15:
			fiveHundredProbText.text = "3 / 5";
			fiveHundredUpPriceText.text = "20000";
			break;
		case 20:
			fiveHundredProbText.text = "4 / 5";
			fiveHundredUpPriceText.text = "45000";
			break;
		case 25:
			fiveHundredProbText.text = "5 / 5";
			fiveHundredUpPriceText.text = "Full";
			break;
		default:
			fiveHundredProbText.text = "1 / 5";
			fiveHundredUpPriceText.text = "1000";
			break;
		}
		
	}
	
	/// <summary>
	/// Buys the next stone tier if the cached coin total covers its price: 1000, 5000, 20000, then
	/// 45000. The new tier, coins and WindMultiplier are saved to PlayerPrefs at once. At 150, or
	/// any unlisted value, nothing is bought and a toast reports the upgrade is full.
	/// </summary>
	public void StoneButton()
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
		// Runs before the switch, so the iTween punch plays over one second whether or not the
		// purchase succeeds.
		iTween.PunchScale(stoneObj,new Vector3(1.5f, 1.5f, 1.5f),1);
		switch (stoneSpeed) 
		{
		case 50:
			// Example: with 1200 coins this branch stores 200 coins and moves the speed to 75.
			if(totalBottles>=1000)
			{
				stoneSpeed = 75;
				PlayerPrefs.SetInt("StoneSpeed",stoneSpeed);
				totalBottles = totalBottles-1000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
				windMultiplier=8;
				PlayerPrefs.SetFloat("WindMultiplier",windMultiplier);
			}
			else
			{
				// The YES and NO handlers are passed by name as strings; YES sends the player to
				// CoinShop and NO only closes the dialog.
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 75:
			if(totalBottles>=5000)
			{
				stoneSpeed = 100;
				PlayerPrefs.SetInt("StoneSpeed",stoneSpeed);
				totalBottles = totalBottles-5000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
				windMultiplier=12;
				PlayerPrefs.SetFloat("WindMultiplier",windMultiplier);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 100:
			if(totalBottles>=20000)
			{
				stoneSpeed = 125;
				PlayerPrefs.SetInt("StoneSpeed",stoneSpeed);
				totalBottles = totalBottles-20000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
				windMultiplier=16;
				PlayerPrefs.SetFloat("WindMultiplier",windMultiplier);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 125:
			if(totalBottles>=45000)
			{
				stoneSpeed = 150;
				PlayerPrefs.SetInt("StoneSpeed",stoneSpeed);
				totalBottles = totalBottles-45000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
				windMultiplier=20;
				PlayerPrefs.SetFloat("WindMultiplier",windMultiplier);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 150:
			dialogBox.CreateToast("UPGRADED TO FULL..!");
			break;
		default:
			dialogBox.CreateToast("UPGRADED TO FULL..!");
			break;
		}
	}
	
	/// <summary>
	/// Buys the next wind tier by lowering windMaxSpeed one step, from 5 down to 1, at the same
	/// four prices as the stone upgrade. It writes only WindMaxSpeed and TotalBottles.
	/// </summary>
	public void WindButton()
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
		iTween.PunchScale(windObj,new Vector3(1.5f, 1.5f, 1.5f),1);
		switch (windMaxSpeed) 
		{
		case 5:
			if(totalBottles>=1000)
			{
				windMaxSpeed = 4;
				PlayerPrefs.SetInt("WindMaxSpeed",windMaxSpeed);
				totalBottles = totalBottles-1000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 4:
			if(totalBottles>=5000)
			{
				windMaxSpeed = 3;
				PlayerPrefs.SetInt("WindMaxSpeed",windMaxSpeed);
				totalBottles = totalBottles-5000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 3:
			if(totalBottles>=20000)
			{
				windMaxSpeed = 2;
				PlayerPrefs.SetInt("WindMaxSpeed",windMaxSpeed);
				totalBottles = totalBottles-20000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 2:
			if(totalBottles>=45000)
			{
				windMaxSpeed = 1;
				PlayerPrefs.SetInt("WindMaxSpeed",windMaxSpeed);
				totalBottles = totalBottles-45000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 1:
			dialogBox.CreateToast("UPGRADED TO FULL..!");
			break;
		default:
			dialogBox.CreateToast("UPGRADED TO FULL..!");
			break;
		}
	}
	
	/// <summary>
	/// Reads the current tier from PlayerPrefs on every press instead of caching it. Each purchase
	/// stores FiftyProbability five lower: 65 becomes 60, then 55, 50 and 45, which makes the next
	/// switch value 25 and the upgrade full.
	/// </summary>
	public void BoosterButton()
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
		iTween.PunchScale(boosterObj,new Vector3(1.5f, 1.5f, 1.5f),1);
		switch (70 - PlayerPrefs.GetInt ("FiftyProbability", 65)) 
		{
		case 5:
			if(totalBottles>=1000)
			{
				PlayerPrefs.SetInt("FiftyProbability",60);
				totalBottles = totalBottles-1000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 10:
			if(totalBottles>=5000)
			{
				PlayerPrefs.SetInt("FiftyProbability",55);
				totalBottles = totalBottles-5000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 15:
			if(totalBottles>=20000)
			{
				PlayerPrefs.SetInt("FiftyProbability",50);
				totalBottles = totalBottles-20000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 20:
			if(totalBottles>=45000)
			{
				PlayerPrefs.SetInt("FiftyProbability",45);
				totalBottles = totalBottles-45000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 25:
			dialogBox.CreateToast("UPGRADED TO FULL..!");
			break;
		default:
			dialogBox.CreateToast("UPGRADED TO FULL..!");
			break;
		}
	}
	
	/// <summary>
	/// Reads the tier from PlayerPrefs on every press. Purchases raise FiveHundredProbability from
	/// 75 through 80, 85 and 90 to 95, after which the difference is 25 and only the full toast
	/// appears.
	/// </summary>
	public void FiveHundredCoinButton()
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
		iTween.PunchScale(fiveHundredObj,new Vector3(1.5f, 1.5f, 1.5f),1);
		switch (PlayerPrefs.GetInt ("FiveHundredProbability", 75) - 70) 
		{
		case 5:
			if(totalBottles>=1000)
			{
				PlayerPrefs.SetInt("FiveHundredProbability",80);
				totalBottles = totalBottles-1000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 10:
			if(totalBottles>=5000)
			{
				PlayerPrefs.SetInt("FiveHundredProbability",85);
				totalBottles = totalBottles-5000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 15:
			if(totalBottles>=20000)
			{
				PlayerPrefs.SetInt("FiveHundredProbability",90);
				totalBottles = totalBottles-20000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 20:
			if(totalBottles>=45000)
			{
				PlayerPrefs.SetInt("FiveHundredProbability",95);
				totalBottles = totalBottles-45000;
				PlayerPrefs.SetInt("TotalBottles",totalBottles);
			}
			else
			{
				dialogBox.CreateDialog(this.gameObject, "Not Enough Coins..!", "You don't have enough coins. Would you like to buy coins now ?", 
				                "YES", "YesMethod", "NO", "NoMethod");
			}
			break;
		case 25:
			dialogBox.CreateToast("UPGRADED TO FULL..!");
			break;
		default:
			dialogBox.CreateToast("UPGRADED TO FULL..!");
			break;
		}
	}
	
	/// <summary>
	/// A LastSelectLevel of 1 leads to ClassicSelectLevel. Any other value, including the 0
	/// returned when it was never set, leads to WindSelectLevel.
	/// </summary>
	public void BackButton()
	{
		GetComponent<AudioSource>().PlayOneShot(buttonSound);
		
		if(PlayerPrefs.GetInt("LastSelectLevel")==1)
		{
			Application.LoadLevel("ClassicSelectLevel");
		}
		else
		{
			Application.LoadLevel("WindSelectLevel");
		}
		
	}
	
	/// <summary>
	/// Hands off to InfoBoxInUpgrades on infoBox; no coins or settings change.
	/// </summary>
	public void WhatIsScoreBooster()
	{
		infoBox.GetComponent<InfoBoxInUpgrades>().CreateScoreBoosterProbabilityInfoBox();
	}
	
	public void WhatIs500Coins()
	{
		infoBox.GetComponent<InfoBoxInUpgrades>().Create500CoinsProbabilityInfoBox();
	}
	
	/// <summary>
	/// Every dialog this class opens is the not-enough-coins prompt, so YES always closes it and
	/// loads the coin shop.
	/// </summary>
	void YesMethod()
	{
		DialogSystem.DismissDialog();
		Application.LoadLevel("CoinShop");
	}
	
	void NoMethod()
	{
		// Closes the dialog and leaves all upgrade state untouched.
		DialogSystem.DismissDialog();
	}
}
