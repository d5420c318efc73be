/*
 * Runs one level of a bottle-throwing game. Start reads PlayerPrefs and the loaded scene's name to
 * set up bottles, wind, the streak step, the timer and which pickups may spawn, then places the
 * first stone. Update drives the HUD, the countdown, the sliding bottles on hard scenes, mouse
 * presses and timed spawns. A release goes through DoInput, which pushes the stone and flags
 * LateUpdate to spawn the next one. Player and the pickup scripts report back with messages to the
 * main camera's object, such as ContinueHit, MissHit, TwoHundredCoins and ScoreBooster.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using Boo.Lang;
using Boo.Lang.Runtime;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class GameController : MonoBehaviour
{
	/// <summary>
	/// Intact bottle textures; BootlePattern picks one per plane, and the same index selects the
	/// broken texture and break animation in the next two arrays.
	/// </summary>
	public Texture2D[] Bottels;

	public Texture2D[] BrokenBottels;

	public Material[] BrokenBottelsAnimation;

	public GameObject BrokeAnimation;

	public GameObject Player;

	/// <summary>
	/// Per plane, the texture index rolled for its current bottle; rolled again on every refill.
	/// </summary>
	private int[] BootlePattern;

	/// <summary>
	/// Per plane, whether its current bottle is broken; cleared on refill.
	/// </summary>
	public bool[] BootleHits;

	public int maxBottle;

	public GameObject[] BottlePlane;

	public Transform SpwanPoint;

	public bool ForceAdded;

	/// <summary>
	/// Bottles broken since the last full refill; reaching maxBottle outside the bonus stage starts
	/// AllNewBottle.
	/// </summary>
	private int HitCount;

	private Vector3 touchStart;

	private Vector3 touchEnd;

	/// <summary>
	/// Set when Fire1 goes down on a stone; DoInput throws only while it is set.
	/// </summary>
	private bool touched;

	private RaycastHit hit;

	private GameObject CurrentPlayer;

	public int IncrementScore;

	/// <summary>
	/// Each interval and last-time pair schedules a spawn: Update fires it once Time.time passes
	/// last time plus interval, then rolls a new interval of 15 to 29 seconds.
	/// </summary>
	private float shieldInterval;

	private float lastShieldTime;

	private float BombInterval;

	private float lastBombTime;

	private float PowerUpInterval;

	private float lastPowerUpTime;

	public GameObject shield;

	public GameObject stars;

	public GameObject bombObj;

	public GameObject fiftyCoins;

	public GameObject twoHundredCoins;

	public GameObject fiveHundredCoins;

	public GameObject scoreBooster;

	public GUIStyle resumeStyle;

	public GUIStyle exitStyle;

	public GUIStyle leftTextStyle;

	public GUIStyle rightTextStyle;

	public int level;

	public int timelimit;

	public float endTime;

	public bool gameStart;

	/// <summary>
	/// Floor of timer, so it becomes -1 as soon as timer drops below zero, which ends the round.
	/// </summary>
	private int timeLeft;

	/// <summary>
	/// Displayed score, counted up by 0.1 per OnGUI call toward the saved Score; iScore is its
	/// floor.
	/// </summary>
	private float fScore;

	private int iScore;

	public bool ispause;

	public float pauseTime;

	public float timer;

	/// <summary>
	/// Set when the round ends by time or bomb; afterwards Update ignores releases and spawns
	/// nothing.
	/// </summary>
	private bool istimeup;

	private bool isShield;

	private bool isBomb;

	private bool isBonus;

	private bool isPowerUp;

	public Transform timeupPos;

	public GameObject TimeupObj;

	public AudioClip timeAudio;

	private float buttonHeight;

	private float buttonWidth;

	public AudioClip starSound;

	/// <summary>
	/// Added to IncrementScore on each hit that continues a streak; set in Start from the scene and
	/// the score booster.
	/// </summary>
	private int addScore;

	/// <summary>
	/// Per-frame x step for the two sliding bottles on hard scenes.
	/// </summary>
	private float moveHardSpeed;

	private float windValue;

	/// <summary>
	/// Local copy of the TotalBottles pref; each change is written straight back.
	/// </summary>
	private int totalBottles;

	/// <summary>
	/// Which pickup this level spawns: 0 none, 1 fifty coins, 2 two hundred, 3 five hundred, 4
	/// score booster.
	/// </summary>
	private int whichPowerUp;

	private int createPowerUp;

	private int stoneSpeed;

	private int windMaxSpeed;

	private GameObject windFromLeft;

	private GameObject windFromRight;

	private GUIText windValueText;

	public Text scoreValue;

	public Text targetValue;

	public Text timeValue;

	public Text levelValue;

	/// <summary>
	/// The scene name and PlayerPrefs flags are read before the stone is spawned, and the one-shot
	/// flags isShield, isBomb and isBonus are reset to 0 once read, so each applies to a single
	/// round.
	/// </summary>
	public virtual void Start()
	{
		IncrementScore = 1;
		totalBottles = PlayerPrefs.GetInt("TotalBottles");
		stoneSpeed = PlayerPrefs.GetInt("StoneSpeed", 50);
		windMaxSpeed = PlayerPrefs.GetInt("WindMaxSpeed", 5);
		// Classic scenes still look up the wind objects, but hide all of them.
		if (Application.loadedLevelName == "ClassicEasy" || Application.loadedLevelName == "ClassicMedium" || Application.loadedLevelName == "ClassicHard")
		{
			windFromLeft = GameObject.FindWithTag("WindFromLeft");
			windFromRight = GameObject.FindWithTag("WindFromRight");
			windValueText = GameObject.FindWithTag("WindValueText").GetComponent<GUIText>();
			windFromRight.SetActive(false);
			windFromLeft.SetActive(false);
			windValueText.enabled = false;
		}
		if (Application.loadedLevelName == "WindEasy" || Application.loadedLevelName == "WindMedium" || Application.loadedLevelName == "WindHard")
		{
			windFromLeft = GameObject.FindWithTag("WindFromLeft");
			windFromRight = GameObject.FindWithTag("WindFromRight");
			windValueText = GameObject.FindWithTag("WindValueText").GetComponent<GUIText>();
			windFromRight.SetActive(false);
			windFromLeft.SetActive(true);
			windValueText.enabled = true;
		}
		// Every third level gets a pickup. chance is 1 to 99; with default prefs, 1–64 gives fifty
		// coins, 65–69 a score booster, 70–74 five hundred and 75–99 two hundred. If changed prefs
		// make the bands overlap, the last matching one wins.
		if (PlayerPrefs.GetInt("Level") % 3 == 0)
		{
			isPowerUp = true;
			int chance = UnityEngine.Random.Range(1, 100);
			if (chance >= 1 && chance < PlayerPrefs.GetInt("FiftyProbability", 65))
			{
				whichPowerUp = 1;
				// Integer arithmetic: at Level 4 with a roll of 7, (60 - 11) / 2 gives 24 seconds
				// before the first pickup.
				PowerUpInterval = (60 - (PlayerPrefs.GetInt("Level", 1) + UnityEngine.Random.Range(5, 10))) / 2;
				lastPowerUpTime = Time.time;
			}
			if (chance >= PlayerPrefs.GetInt("FiftyProbability", 65) && chance < 70)
			{
				whichPowerUp = 4;
				PowerUpInterval = (60 - (PlayerPrefs.GetInt("Level", 1) + UnityEngine.Random.Range(5, 10))) / 2;
				lastPowerUpTime = Time.time;
			}
			if (chance >= 70 && chance < PlayerPrefs.GetInt("FiveHundredProbability", 75))
			{
				whichPowerUp = 3;
				PowerUpInterval = (60 - (PlayerPrefs.GetInt("Level", 1) + UnityEngine.Random.Range(5, 10))) / 2;
				lastPowerUpTime = Time.time;
			}
			if (chance >= PlayerPrefs.GetInt("FiveHundredProbability", 75) && chance <= 100)
			{
				whichPowerUp = 2;
				PowerUpInterval = (60 - (PlayerPrefs.GetInt("Level", 1) + UnityEngine.Random.Range(5, 10))) / 2;
				lastPowerUpTime = Time.time;
			}
		}
		else
		{
			whichPowerUp = 0;
		}
		if (Application.loadedLevelName == "WindEasy" || Application.loadedLevelName == "WindMedium" || Application.loadedLevelName == "WindHard")
		{
			// The initial wind runs from 0 to windMaxSpeed and is always positive, matching the
			// left arrow shown above.
			windValue = UnityEngine.Random.Range(0f, windMaxSpeed);
			PlayerPrefs.SetFloat("WindValue", windValue);
		}
		if (Application.loadedLevelName == "ClassicEasy")
		{
			// The booster adds 5 to the streak step on every scene, from ClassicEasy's 1 or 6 up
			// to WindHard's 5 or 10.
			addScore = ((PlayerPrefs.GetInt("IsScoreBoosted") != 1) ? 1 : 6);
		}
		if (Application.loadedLevelName == "ClassicMedium")
		{
			addScore = ((PlayerPrefs.GetInt("IsScoreBoosted") != 1) ? 2 : 7);
		}
		if (Application.loadedLevelName == "ClassicHard" || Application.loadedLevelName == "WindEasy")
		{
			addScore = ((PlayerPrefs.GetInt("IsScoreBoosted") != 1) ? 3 : 8);
		}
		if (Application.loadedLevelName == "WindMedium")
		{
			addScore = ((PlayerPrefs.GetInt("IsScoreBoosted") != 1) ? 4 : 9);
		}
		if (Application.loadedLevelName == "WindHard")
		{
			addScore = ((PlayerPrefs.GetInt("IsScoreBoosted") != 1) ? 5 : 10);
		}
		if (Application.loadedLevelName == "ClassicHard" || Application.loadedLevelName == "WindHard")
		{
			// Level 1 gives 0.005 per frame and Level 7 gives 0.035; above 7 it is capped at 0.04.
			moveHardSpeed = ((PlayerPrefs.GetInt("Level") > 7) ? 0.04f : (PlayerPrefs.GetInt("Level") * 0.005f));
		}
		if (Application.loadedLevelName == "ClassicEasy")
		{
			// Records which of the six scenes ran, numbered 1 to 6 from ClassicEasy to WindHard.
			PlayerPrefs.SetInt("LastLoadedLevel", 1);
		}
		if (Application.loadedLevelName == "ClassicMedium")
		{
			PlayerPrefs.SetInt("LastLoadedLevel", 2);
		}
		if (Application.loadedLevelName == "ClassicHard")
		{
			PlayerPrefs.SetInt("LastLoadedLevel", 3);
		}
		if (Application.loadedLevelName == "WindEasy")
		{
			PlayerPrefs.SetInt("LastLoadedLevel", 4);
		}
		if (Application.loadedLevelName == "WindMedium")
		{
			PlayerPrefs.SetInt("LastLoadedLevel", 5);
		}
		if (Application.loadedLevelName == "WindHard")
		{
			PlayerPrefs.SetInt("LastLoadedLevel", 6);
		}
		// Starting the shown score at the saved one means it does not count up from zero on load.
		fScore = PlayerPrefs.GetInt("Score", 0);
		iScore = Mathf.FloorToInt(fScore);
		BootlePattern = (int[])new UnityScript.Lang.Array(maxBottle).ToBuiltin(typeof(int));
		BootleHits = (bool[])new UnityScript.Lang.Array(maxBottle).ToBuiltin(typeof(bool));
		// Rolls a bottle for each plane; BottlePlane must hold at least maxBottle entries, each
		// with a Renderer and a BottleColider.
		for (int i = 0; i < maxBottle; i++)
		{
			BootlePattern[i] = UnityEngine.Random.Range(0, Bottels.Length);
			BootleHits[i] = false;
			BottlePlane[i].GetComponent<Renderer>().material.mainTexture = Bottels[BootlePattern[i]];
			BottlePlane[i].GetComponent<BottleColider>().isBroken = false;
		}
		// The first stone; later ones come from LateUpdate after each throw.
		Instantiate(Player, SpwanPoint.position, Quaternion.identity);
		// Each round starts the streak at 1.
		PlayerPrefs.SetInt("IncrementScore", IncrementScore);
		if (PlayerPrefs.GetInt("isShield", 0) == 0)
		{
			isShield = false;
		}
		else
		{
			isShield = true;
			// The first shield comes after (60 - (Level + 5..9)) / 2 seconds, which is 24 at Level
			// 4 with a roll of 7. The pref is reset so the shield lasts for one round.
			shieldInterval = (60 - (PlayerPrefs.GetInt("Level", 1) + UnityEngine.Random.Range(5, 10))) / 2;
			lastShieldTime = Time.time;
			PlayerPrefs.SetInt("isShield", 0);
		}
		if (PlayerPrefs.GetInt("isBomb", 0) == 0)
		{
			isBomb = false;
		}
		else
		{
			isBomb = true;
			// Bombs wait longer because there is no halving: Level 4 with a roll of 5 gives 51
			// seconds.
			BombInterval = 60 - (PlayerPrefs.GetInt("Level", 1) + UnityEngine.Random.Range(3, 8));
			lastBombTime = Time.time;
			PlayerPrefs.SetInt("isBomb", 0);
		}
		if (PlayerPrefs.GetInt("isBonus", 0) == 0)
		{
			isBonus = false;
			timelimit = 60;
			timeLeft = timelimit;
			timer = timelimit;
		}
		else
		{
			// The bonus stage lasts 30 seconds and switches off bombs and shields, even if their
			// flags were set above.
			timelimit = 30;
			timeLeft = timelimit;
			timer = timelimit;
			isBonus = true;
			isBomb = false;
			isShield = false;
			PlayerPrefs.SetInt("isBonus", 0);
		}
		// Screen.height / 12 is integer division: 1080 gives 90, so the buttons are 90 by 318.6.
		buttonHeight = Screen.height / 12;
		buttonWidth = buttonHeight * 3.54f;
	}

	public virtual void saveGameState()
	{
		PlayerPrefs.SetInt("Score", PlayerPrefs.GetInt("Score", 0));
	}

	public virtual IEnumerator BombHit()
	{
		// Marks the round over at once, so no throws or spawns happen during the one-second scaled
		// delay before the BombHit scene loads.
		istimeup = true;
		yield return new WaitForSeconds(1f);
		Application.LoadLevel("BombHit");
	}

	public virtual void FiftyCoins()
	{
		// Coin pickups add to the running total and save it immediately.
		totalBottles += 50;
		PlayerPrefs.SetInt("TotalBottles", totalBottles);
	}

	public virtual void TwoHundredCoins()
	{
		totalBottles += 200;
		PlayerPrefs.SetInt("TotalBottles", totalBottles);
	}

	public virtual void FiveHundredCoins()
	{
		totalBottles += 500;
		PlayerPrefs.SetInt("TotalBottles", totalBottles);
	}

	public virtual void ScoreBooster()
	{
		// Adds one booster to the stored stock, which counts as 3 when it was never set.
		PlayerPrefs.SetInt("RemainingScoreBooster", PlayerPrefs.GetInt("RemainingScoreBooster", 3) + 1);
	}

	/// <summary>
	/// Takes no pause flag, so every notification pauses the game; the player resumes through the
	/// GUI button.
	/// </summary>
	public virtual void OnApplicationPause()
	{
		pauseGame();
	}

	public virtual IEnumerator timeUP()
	{
		// Update has already set istimeup before starting this; the result screen waits 1.5 scaled
		// seconds before Levels loads.
		GetComponent<AudioSource>().PlayOneShot(timeAudio);
		istimeup = true;
		saveGameState();
		Instantiate(TimeupObj, timeupPos.position, Quaternion.identity);
		yield return new WaitForSeconds(1.5f);
		Application.LoadLevel("Levels");
	}

	public virtual void pauseGame()
	{
		// Real time is used because a timeScale of 0 stops Time.time; resumeGame reads this stored
		// stamp.
		PlayerPrefs.SetFloat("pausetime", Time.realtimeSinceStartup);
		pauseTime = Time.realtimeSinceStartup;
		Time.timeScale = 0f;
		ispause = true;
	}

	public virtual void resumeGame()
	{
		// Moves endTime later by the real time spent paused: pausing at 100 s and resuming at 112
		// s adds 12.
		endTime += Time.realtimeSinceStartup - PlayerPrefs.GetFloat("pausetime");
		ispause = false;
		Time.timeScale = 1f;
	}

	public virtual void OnGUI()
	{
		// Counts the shown score up by 0.1 per GUI call, so a jump from 10 to 12 takes 20 calls;
		// OnGUI may run several times per frame.
		if (!(fScore >= PlayerPrefs.GetInt("Score", 0)))
		{
			fScore += 0.1f;
			iScore = Mathf.FloorToInt(fScore);
		}
		if (Application.loadedLevelName == "WindEasy" || Application.loadedLevelName == "WindMedium" || Application.loadedLevelName == "WindHard")
		{
			windValueText.text = string.Empty + Mathf.Abs(PlayerPrefs.GetFloat("WindValue")).ToString("F2");
		}
		// Pause menu: Resume sits above the centre and Exit one button height below it.
		if (ispause)
		{
			if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2f, Screen.height / 2 - buttonHeight, buttonWidth, buttonHeight), string.Empty, resumeStyle))
			{
				resumeGame();
			}
			if (GUI.Button(new Rect(Screen.width / 2 - buttonWidth / 2f, Screen.height / 2 + buttonHeight, buttonWidth, buttonHeight), string.Empty, exitStyle))
			{
				PlayerPrefs.SetInt("TotalBottles", totalBottles);
				// timeScale is global, so it is restored before leaving; otherwise the next scene
				// would start frozen.
				Time.timeScale = 1f;
				Application.LoadLevel("Startup");
			}
		}
	}

	/// <summary>
	/// The shield appears exactly at a random bottle, unless the IsShieldRemoved pref is 1.
	/// </summary>
	public virtual void CreateShield()
	{
		if (PlayerPrefs.GetInt("IsShieldRemoved") != 1)
		{
			int index = UnityEngine.Random.Range(0, maxBottle);
			Vector3 position = BottlePlane[index].transform.position;
			Instantiate(shield, position, Quaternion.Euler(0f, 180f, 180f));
		}
	}

	public virtual void CreateBomb()
	{
		if (PlayerPrefs.GetInt("IsBombRemoved") != 1)
		{
			// Picks a bottle index from 0 to maxBottle - 1 and places the item 1 lower and 0.5
			// toward negative z; the coin and booster methods below place their items the same
			// way.
			int index = UnityEngine.Random.Range(0, maxBottle);
			Vector3 position = BottlePlane[index].transform.position;
			position.y -= 1f;
			position.z -= 0.5f;
			Instantiate(bombObj, position, Quaternion.Euler(90f, 180f, 0f));
		}
	}

	public virtual void CreateFiftyCoins()
	{
		int index = UnityEngine.Random.Range(0, maxBottle);
		Vector3 position = BottlePlane[index].transform.position;
		position.y -= 1f;
		position.z -= 0.5f;
		Instantiate(fiftyCoins, position, Quaternion.Euler(90f, 180f, 0f));
	}

	public virtual void CreateTwoHundredCoins()
	{
		int index = UnityEngine.Random.Range(0, maxBottle);
		Vector3 position = BottlePlane[index].transform.position;
		position.y -= 1f;
		position.z -= 0.5f;
		Instantiate(twoHundredCoins, position, Quaternion.Euler(90f, 180f, 0f));
	}

	public virtual void CreateFiveHundredCoins()
	{
		int index = UnityEngine.Random.Range(0, maxBottle);
		Vector3 position = BottlePlane[index].transform.position;
		position.y -= 1f;
		position.z -= 0.5f;
		Instantiate(fiveHundredCoins, position, Quaternion.Euler(90f, 180f, 0f));
	}

	public virtual void CreateScoreBooster()
	{
		int index = UnityEngine.Random.Range(0, maxBottle);
		Vector3 position = BottlePlane[index].transform.position;
		position.y -= 1f;
		position.z -= 0.5f;
		Instantiate(scoreBooster, position, Quaternion.Euler(90f, 180f, 0f));
	}

	/// <summary>
	/// Breaks the bottle at pos: it swaps in the broken texture of the same pattern, sets the
	/// break-animation material before cloning that object, and pays 10, 20 or 25 coins depending
	/// on the scene. In the bonus stage it waits 0.5 seconds and then puts a fresh bottle back on
	/// that plane.
	/// </summary>
	public virtual IEnumerator GotHit(int pos)
	{
		BootleHits[pos] = true;
		BottlePlane[pos].GetComponent<Renderer>().material.mainTexture = BrokenBottels[BootlePattern[pos]];
		BrokeAnimation.GetComponent<Renderer>().material = BrokenBottelsAnimation[BootlePattern[pos]];
		HitCount++;
		if (Application.loadedLevelName == "ClassicEasy" || Application.loadedLevelName == "ClassicMedium" || Application.loadedLevelName == "WindEasy")
		{
			totalBottles += 10;
		}
		if (Application.loadedLevelName == "ClassicHard" || Application.loadedLevelName == "WindMedium")
		{
			totalBottles += 20;
		}
		if (Application.loadedLevelName == "WindHard")
		{
			totalBottles += 25;
		}
		PlayerPrefs.SetInt("TotalBottles", totalBottles);
		Instantiate(BrokeAnimation, BottlePlane[pos].transform.position, Quaternion.identity);
		if (isBonus)
		{
			yield return new WaitForSeconds(0.5f);
			BootlePattern[pos] = UnityEngine.Random.Range(0, Bottels.Length);
			BootleHits[pos] = false;
			BottlePlane[pos].GetComponent<Renderer>().material.mainTexture = Bottels[BootlePattern[pos]];
			BottlePlane[pos].GetComponent<BottleColider>().isBroken = false;
		}
	}

	/// <summary>
	/// A continued streak grows by addScore each time, for example 1, 3, 5 on ClassicMedium;
	/// MissHit drops it back to 1. Both keep the IncrementScore pref in step.
	/// </summary>
	public virtual void ContinueHit()
	{
		IncrementScore += addScore;
		PlayerPrefs.SetInt("IncrementScore", IncrementScore);
	}

	public virtual void MissHit()
	{
		IncrementScore = 1;
		PlayerPrefs.SetInt("IncrementScore", IncrementScore);
	}

	public virtual void Update()
	{
		scoreValue.GetComponent<Text>().text = string.Empty + "Score   : " + iScore;
		targetValue.GetComponent<Text>().text = string.Empty + ((PlayerPrefs.GetInt("isBonus", 0) == 0) ? (string.Empty + "Target : " + PlayerPrefs.GetInt("Target")) : "Bonus Stage");
		levelValue.GetComponent<Text>().text = string.Empty + "Level : " + PlayerPrefs.GetInt("Level", 1);
		// timeLeft goes negative only after the first release has started the clock; istimeup
		// stops timeUP from starting twice.
		if (timeLeft < 0 && !istimeup)
		{
			istimeup = true;
			StartCoroutine(timeUP());
		}
		else
		{
			// Shows 0 rather than a negative count.
			timeValue.GetComponent<Text>().text = string.Empty + "Time : " + ((timeLeft <= 0) ? 0 : timeLeft);
		}
		if (Application.loadedLevelName == "ClassicHard" || Application.loadedLevelName == "WindHard")
		{
			// Hard scenes slide bottle 0 right and bottle 1 left by moveHardSpeed on every frame,
			// not scaled by deltaTime. Each bottle wraps to the other end of 2.7058–8.5821 once it
			// passes that end.
			if (!(BottlePlane[0].transform.position.x < 2.7058f))
			{
				Vector3 position = BottlePlane[0].transform.position;
				position.x = BottlePlane[0].transform.position.x + moveHardSpeed;
				BottlePlane[0].transform.position = position;
			}
			if (!(BottlePlane[1].transform.position.x > 8.5821f))
			{
				Vector3 position2 = BottlePlane[1].transform.position;
				position2.x = BottlePlane[1].transform.position.x - moveHardSpeed;
				BottlePlane[1].transform.position = position2;
			}
			if (BottlePlane[0].transform.position.x > 8.5821f)
			{
				Vector3 position3 = BottlePlane[0].transform.position;
				position3.x = 2.7058f;
				BottlePlane[0].transform.position = position3;
			}
			if (BottlePlane[1].transform.position.x < 2.7058f)
			{
				Vector3 position4 = BottlePlane[1].transform.position;
				position4.x = 8.5821f;
				BottlePlane[1].transform.position = position4;
			}
		}
		if (Input.GetKey(KeyCode.Escape))
		{
			pauseGame();
		}
		if (gameStart && !ispause)
		{
			timer -= Time.deltaTime;
			timeLeft = Mathf.FloorToInt(timer);
		}
		if (Input.GetButtonDown("Fire1"))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Only a click on a stone clone arms a throw, but touchStart is recorded for every
			// press.
			if (Physics.Raycast(ray, out hit, float.PositiveInfinity) && hit.collider.gameObject.name == "Player(Clone)")
			{
				CurrentPlayer = hit.collider.gameObject;
				touched = true;
			}
			touchStart = Input.mousePosition;
		}
		// Releases after the round has ended are ignored.
		if (Input.GetButtonUp("Fire1") && !istimeup)
		{
			touchEnd = Input.mousePosition;
			DoInput();
		}
		// Clearing all bottles outside the bonus stage resets HitCount and starts the refill, with
		// its star effect.
		if (HitCount == maxBottle && !isBonus)
		{
			HitCount = 0;
			StartCoroutine(AllNewBottle());
		}
		if (HitCount == 5 && !isBonus)
		{
			GameObject shieldClone = GameObject.Find("Shield(Clone)");
			if (shieldClone != null)
			{
				Destroy(shieldClone);
			}
		}
		// The first spawn uses the interval set in Start; later ones roll 15 to 29 seconds.
		if (isShield && !(Time.time - lastShieldTime <= shieldInterval) && !istimeup)
		{
			shieldInterval = UnityEngine.Random.Range(15, 30);
			CreateShield();
			lastShieldTime = Time.time;
		}
		if (isBomb && !(Time.time - lastBombTime <= BombInterval) && !istimeup)
		{
			BombInterval = UnityEngine.Random.Range(15, 30);
			CreateBomb();
			lastBombTime = Time.time;
		}
		// Only the pickup chosen in Start ever spawns, on the shared powerup timer.
		if (isPowerUp && whichPowerUp == 1 && !(Time.time - lastPowerUpTime <= PowerUpInterval) && !istimeup)
		{
			PowerUpInterval = UnityEngine.Random.Range(15, 30);
			CreateFiftyCoins();
			lastPowerUpTime = Time.time;
		}
		if (isPowerUp && whichPowerUp == 2 && !(Time.time - lastPowerUpTime <= PowerUpInterval) && !istimeup)
		{
			PowerUpInterval = UnityEngine.Random.Range(15, 30);
			CreateTwoHundredCoins();
			lastPowerUpTime = Time.time;
		}
		if (isPowerUp && whichPowerUp == 3 && !(Time.time - lastPowerUpTime <= PowerUpInterval) && !istimeup)
		{
			PowerUpInterval = UnityEngine.Random.Range(15, 30);
			CreateFiveHundredCoins();
			lastPowerUpTime = Time.time;
		}
		if (isPowerUp && whichPowerUp == 4 && !(Time.time - lastPowerUpTime <= PowerUpInterval) && !istimeup)
		{
			PowerUpInterval = UnityEngine.Random.Range(15, 30);
			CreateScoreBooster();
			lastPowerUpTime = Time.time;
		}
	}

	/// <summary>
	/// After the stars and a one-second delay, medium scenes scatter three bottles anywhere in
	/// 2.7058–8.5821, and hard scenes put one bottle in each half, split at 5.644. Every plane then
	/// gets a new intact bottle, while easy scenes keep their positions.
	/// </summary>
	public virtual IEnumerator AllNewBottle()
	{
		Instantiate(stars, BottlePlane[1].transform.position, Quaternion.identity);
		GetComponent<AudioSource>().PlayOneShot(starSound);
		yield return new WaitForSeconds(1f);
		if (Application.loadedLevelName == "ClassicMedium" || Application.loadedLevelName == "WindMedium")
		{
			Vector3 position = BottlePlane[0].transform.position;
			position.x = UnityEngine.Random.Range(2.7058f, 8.5821f);
			BottlePlane[0].transform.position = position;
			Vector3 position2 = BottlePlane[1].transform.position;
			position2.x = UnityEngine.Random.Range(2.7058f, 8.5821f);
			BottlePlane[1].transform.position = position2;
			Vector3 position3 = BottlePlane[2].transform.position;
			position3.x = UnityEngine.Random.Range(2.7058f, 8.5821f);
			BottlePlane[2].transform.position = position3;
		}
		if (Application.loadedLevelName == "ClassicHard" || Application.loadedLevelName == "WindHard")
		{
			Vector3 position = BottlePlane[0].transform.position;
			position.x = UnityEngine.Random.Range(2.7058f, 5.644f);
			BottlePlane[0].transform.position = position;
			Vector3 position2 = BottlePlane[1].transform.position;
			position2.x = UnityEngine.Random.Range(5.644f, 8.5821f);
			BottlePlane[1].transform.position = position2;
		}
		for (int i = 0; i < maxBottle; i++)
		{
			BootlePattern[i] = UnityEngine.Random.Range(0, Bottels.Length);
			BootleHits[i] = false;
			BottlePlane[i].GetComponent<Renderer>().material.mainTexture = Bottels[BootlePattern[i]];
			BottlePlane[i].GetComponent<BottleColider>().isBroken = false;
		}
	}

	/// <summary>
	/// Called on release. With an armed stone, it turns the drag into an impulse, spins the stone,
	/// queues the next one and rolls new wind. The first release of any kind also starts the clock.
	/// </summary>
	public virtual void DoInput()
	{
		if (touched)
		{
			touched = false;
			touchStart.z = Camera.main.nearClipPlane - 0.1f;
			touchEnd.z = Camera.main.nearClipPlane - 0.08f;
			Vector3 worldStart = Camera.main.ScreenToWorldPoint(touchStart);
			Vector3 worldEnd = Camera.main.ScreenToWorldPoint(touchEnd);
			// Only the sideways part of the drag is kept and the forward part is fixed, so with
			// stoneSpeed 50 a drag of 0.3 world units gives an impulse of (15, 0, 10).
			Vector3 swipe = worldEnd - worldStart;
			swipe.y = 0f;
			swipe.z = 0.2f;
			CurrentPlayer.GetComponent<Rigidbody>().AddForce(swipe * stoneSpeed, ForceMode.Impulse);
			CurrentPlayer.GetComponent<Rigidbody>().AddTorque(10000f, 0f, 0f);
			CreatePlayer();
			if (Application.loadedLevelName == "WindEasy" || Application.loadedLevelName == "WindMedium" || Application.loadedLevelName == "WindHard")
			{
				float wind = UnityEngine.Random.Range(0f, windMaxSpeed);
				// side runs from 1 to 9: 1–4 (four chances in nine) blow from the right with
				// negative wind, and 5–9 blow from the left with positive wind.
				int side = UnityEngine.Random.Range(1, 10);
				if (side < 5)
				{
					windFromLeft.SetActive(false);
					windFromRight.SetActive(true);
					wind *= -1f;
				}
				if (side >= 5)
				{
					windFromLeft.SetActive(true);
					windFromRight.SetActive(false);
					wind *= 1f;
				}
				PlayerPrefs.SetFloat("WindValue", wind);
			}
		}
		// The clock starts on the first release, even one that threw nothing.
		if (!gameStart)
		{
			gameStart = true;
			endTime = Time.realtimeSinceStartup + timelimit;
		}
	}

	/// <summary>
	/// Defers the new stone to LateUpdate, so it appears after this frame's Updates.
	/// </summary>
	public virtual void CreatePlayer()
	{
		ForceAdded = true;
	}

	public virtual void LateUpdate()
	{
		if (ForceAdded)
		{
			ForceAdded = false;
			Instantiate(Player, SpwanPoint.position, Quaternion.identity);
		}
	}

	public virtual void Main()
	{
	}
}
