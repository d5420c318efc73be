/*
 * Drives a scene that shows the run's score and a live coin total, and offers buttons back to the
 * store or the start scene. Coins, score and high score are read from PlayerPrefs once in Start,
 * while the coin label rereads PlayerPrefs every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class BombHit : MonoBehaviour
{
	public Text scoreValue;
	
	public Text coinValue;

	private int score;

	public int lastLevelScore;

	public AudioClip buttonSound;

	private int highScore;

	public int shieldLevel;

	public int bombLevel;

	public int bonusLevelInterval;

	private int totalBottles;

	private int adShownInThisLevel;

	private void Start()
	{
		this.totalBottles = PlayerPrefs.GetInt("TotalBottles");
		this.lastLevelScore = PlayerPrefs.GetInt("LevelEndScore", 0);
		this.score = PlayerPrefs.GetInt("Score", 0);
		this.highScore = PlayerPrefs.GetInt("HighScore", 0);
		// Start clears the flag so that the first Update shows one interstitial per scene load;
		// Update then sets it to 1, which blocks repeats on later frames.
		this.adShownInThisLevel = 0;
		PlayerPrefs.SetInt("AdShownInThisLevel", this.adShownInThisLevel);
	}

	private void Update()
	{
		this.coinValue.GetComponent<Text>().text = string.Empty + PlayerPrefs.GetInt("TotalBottles");
		this.scoreValue.GetComponent<Text>().text = "Score : " + this.score.ToString();
		if (PlayerPrefs.GetInt("AdShownInThisLevel") != 1)
		{
			AdsManager.ShowInterstitialAd();
			this.adShownInThisLevel = 1;
			PlayerPrefs.SetInt("AdShownInThisLevel", this.adShownInThisLevel);
		}
	}

	public void RemoveButton()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		// Writes back the coin and high-score values read in Start, so any change made to those
		// keys since then is replaced.
		PlayerPrefs.SetInt("TotalBottles", this.totalBottles);
		PlayerPrefs.SetInt("HighScore", this.highScore);
		Application.LoadLevel("Store");
	}

	public void NewGameButton()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		PlayerPrefs.SetInt("TotalBottles", this.totalBottles);
		PlayerPrefs.SetInt("HighScore", this.highScore);
		Application.LoadLevel("Startup");
	}

	public void MoreGamesButton()
	{
		base.GetComponent<AudioSource>().PlayOneShot(this.buttonSound);
		AdsManager.ShowInterstitialAd();
	}
}
