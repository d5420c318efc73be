/*
 * Runs the main menu. On start it can wipe saved data, then loads coins and the wind-unlock flag,
 * sets up ads and payments, and may sign in to Google Play. Each frame it refreshes the coin count
 * and the wind button art. The mode and store buttons reset the run's PlayerPrefs keys before
 * loading their scene. Wind mode costs 10,000 coins through a yes/no dialog, and windDialog tells
 * YesMethod which dialog was answered. The leaderboard and achievement buttons connect first when
 * not signed in, and the outcome is remembered for the next launch.
 */
using UnityEngine;
using UnityEngine.UI;
using SA.Common.Pattern;

public class Startup : MonoBehaviour
{
    /// <summary>
    /// When set, Start deletes the key named in playerPrefsKeyToDelete or, if that is null or
    /// empty, all saved data.
    /// </summary>
    public bool deleteData = false;

    public string playerPrefsKeyToDelete = null;
    public Text coinValue;

    // For booster unlock
    public int shieldLevel;
    public int bombLevel;
    public int bonusLevelInterval;

    // Wind Setup
    public AudioClip ButtonSound;
    public GameObject windBtn;
    public Sprite windLockedImage;
    public Sprite windUnlockedImage;
    int windUnlocked;
    int windDialog;
    int totalBottles;
    DialogSystem dialogBox;

    // Use this for initialization
    void Start()
    {
        if (deleteData)
        {
            if (string.IsNullOrEmpty(playerPrefsKeyToDelete))
            {
                PlayerPrefs.DeleteAll();
            }
            else
            {
                PlayerPrefs.DeleteKey(playerPrefsKeyToDelete);
            }
        }

        totalBottles = PlayerPrefs.GetInt("TotalBottles");

        windUnlocked = PlayerPrefs.GetInt("WindUnlocked");
        dialogBox = GameObject.Find("DialogSystem").GetComponent<DialogSystem>();

        AdsManager.InitializeAds();
        AdsManager.LoadInterstitialAd();

        // The default is 1, so a fresh install tries to sign in. A failed manual connect stores 0,
        // which stops later automatic attempts.
        if (PlayerPrefs.GetInt("ConnectedToPlayServiceInPast", 1) == 1)
        {
            Singleton<GooglePlayConnection>.Instance.Connect();
        }
        GPaymnetManagerExample.init();
    }

    // Update is called once per frame
    void Update()
    {
        coinValue.GetComponent<Text>().text = "" + PlayerPrefs.GetInt("TotalBottles");
        // Checked every frame, so the button switches to the unlocked sprite as soon as YesMethod
        // stores the flag.
        if (PlayerPrefs.GetInt("WindUnlocked") == 1)
        {
            windBtn.GetComponent<Image>().sprite = windUnlockedImage;
        }
        else if (PlayerPrefs.GetInt("WindUnlocked") == 0)
        {
            windBtn.GetComponent<Image>().sprite = windLockedImage;
        }
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            // The dialog gets this gameObject plus the callback method names as strings, so
            // QuitYesMethod and QuitNoMethod must keep these names.
            dialogBox.CreateDialog(gameObject, "ARE YOU SURE ?", "Are you sure you want to quit the game now ?", "YES", "QuitYesMethod", "NO", "QuitNoMethod");
        }
    }

    void QuitYesMethod()
    {
        DialogSystem.DismissDialog();
        Application.Quit();
    }

    void QuitNoMethod()
    {
        DialogSystem.DismissDialog();
    }

    public void ClassicButton()
    {
        // Starts a fresh run with score 0, level 1, target 50, time limit 60 and all boosters off,
        // and also writes back the cached coin total.
        PlayerPrefs.SetInt("Score", 0);
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("LevelEndScore", 0);
        PlayerPrefs.SetInt("Target", 50);
        PlayerPrefs.SetInt("TimeLimit", 60);
        PlayerPrefs.SetInt("isBomb", 0);
        PlayerPrefs.SetInt("isShield", 0);
        PlayerPrefs.SetInt("isBonus", 0);
        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        PlayerPrefs.SetInt("TotalBottles", totalBottles);

        Application.LoadLevel("ClassicSelectLevel");
    }
    public void WindButton()
    {
        // Uses the cached flag, which YesMethod updates together with the saved pref.
        if (windUnlocked != 1)
        {
            GetComponent<AudioSource>().PlayOneShot(ButtonSound);

            // windDialog records which dialog is open, so YesMethod knows whether to charge the
            // coins or open the coin shop.
            if (totalBottles >= 10000)
            {
                windDialog = 1;
                dialogBox.CreateDialog(gameObject, "Unlock Wind.?", "Would you like to unlock this level? It will cost you 10,000 coins.", "YES", "YesMethod", "NO", "NoMethod");
            }
            else
            {
                windDialog = 2;
                dialogBox.CreateDialog(gameObject, "Oops..!", "You don't have enough coins. It costs 10,000 coins to unlock this level.\nWould you like to buy coins ?", "YES", "YesMethod", "NO", "NoMethod");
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
            GetComponent<AudioSource>().PlayOneShot(ButtonSound);
            PlayerPrefs.SetInt("TotalBottles", totalBottles);

            Application.LoadLevel("WindSelectLevel");
        }

    }
    public void StoreButton()
    {
        PlayerPrefs.SetInt("Score", 0);
        PlayerPrefs.SetInt("Level", 1);
        PlayerPrefs.SetInt("LevelEndScore", 0);
        PlayerPrefs.SetInt("Target", 50);
        PlayerPrefs.SetInt("TimeLimit", 60);
        PlayerPrefs.SetInt("isBomb", 0);
        PlayerPrefs.SetInt("isShield", 0);
        PlayerPrefs.SetInt("isBonus", 0);
        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        PlayerPrefs.SetInt("TotalBottles", totalBottles);

        Application.LoadLevel("Store");
    }
    public void MoreGamesButton()
    {
        GetComponent<AudioSource>().PlayOneShot(ButtonSound);
        AdsManager.ShowInterstitialAd();
    }

    public void LeaderboardButton()
    {
        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            Singleton<GooglePlayManager>.Instance.ShowLeaderBoard(GameCenterDetails.leaderBoardId);
        }
        else
        {
            // Subscribes before connecting, and the handler unsubscribes itself, so each attempt
            // gets one callback. The handler only records the result, so the leaderboard opens on
            // a later press once connected.
            GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
            Singleton<GooglePlayConnection>.Instance.Connect();
        }

    }
    void ActionConnectionResultReceived(GooglePlayConnectionResult result)
    {
        GooglePlayConnection.ActionConnectionResultReceived -= ActionConnectionResultReceived;
        if (result.IsSuccess)
        {
            PlayerPrefs.SetInt("ConnectedToPlayServiceInPast", 1);
            Debug.Log("Connected to Google Play Services");
        }
        else
        {
            PlayerPrefs.SetInt("ConnectedToPlayServiceInPast", 0);
            Debug.Log("Not connected to Google Play dervices with error = " + result.code);
        }
    }

    public void AchievementsButton()
    {
        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
        }
        else
        {
            GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
            Singleton<GooglePlayConnection>.Instance.Connect();
        }

    }

    void YesMethod()
    {
        DialogSystem.DismissDialog();

        if (windDialog == 1)
        {
            // Deducts the price and saves both the coins and the unlock at once; 12,500 coins
            // leave 2,500.
            totalBottles = totalBottles - 10000;
            PlayerPrefs.SetInt("TotalBottles", totalBottles);

            windUnlocked = 1;
            PlayerPrefs.SetInt("WindUnlocked", windUnlocked);

            dialogBox.CreateToast("SUCCESS..!");

        }

        if (windDialog == 2)
        {
            Application.LoadLevel("CoinShop");
        }
    }
    void NoMethod()
    {
        DialogSystem.DismissDialog();
    }


}
