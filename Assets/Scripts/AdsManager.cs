/*
 * Keeps one scene-surviving ad object and wraps the interstitial ad plugin in static calls.
 * InitializeAds must run first: it starts the plugin and hooks the ad open and close events that
 * pause and resume the main camera's music.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	[HideInInspector]
	public int framesPassed;

	private void Awake()
	{
		// Only the first two tagged objects are compared, and the one with fewer counted frames
		// (the newer copy) is destroyed; for example, 300 against 0 destroys the one at 0.
		GameObject[] adsManagers = GameObject.FindGameObjectsWithTag("AdsManager");
		if (adsManagers.Length > 1)
		{
			if (adsManagers[0].GetComponent<AdsManager>().framesPassed > adsManagers[1].GetComponent<AdsManager>().framesPassed)
			{
				UnityEngine.Object.Destroy(adsManagers[1]);
			}
			else
			{
				UnityEngine.Object.Destroy(adsManagers[0]);
			}
		}
		UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
	}

	private void Start()
	{
	}

	private void Update()
	{
		this.framesPassed++;
	}

	public static void InitializeAds()
	{
		GoogleMobileAd.Init();
		GoogleMobileAd.OnInterstitialOpened += AdsManager.OnInterstitialIsOpened;
		GoogleMobileAd.OnInterstitialClosed += AdsManager.OnInterstitialIsClosed;
		GoogleMobileAd.AddKeyword("game");
	}

	private static void OnInterstitialIsOpened()
	{
		Camera.main.gameObject.GetComponent<AudioSource>().Pause();
	}

	private static void OnInterstitialIsClosed()
	{
		Camera.main.gameObject.GetComponent<AudioSource>().Play();
	}

	public static void LoadInterstitialAd()
	{
		GoogleMobileAd.LoadInterstitialAd();
	}

	public static void ShowInterstitialAd()
	{
		if (PlayerPrefs.GetInt("IsAdsRemoved") != 1)
		{
			if (GoogleMobileAd.IsInterstitialReady)
			{
				GoogleMobileAd.ShowInterstitialAd();
				// Loads the next interstitial right after showing, so one is ready for the next
				// call.
				AdsManager.LoadInterstitialAd();
			}
			else
			{
				GoogleMobileAd.StartInterstitialAd();
			}
		}
		else
		{
			GameObject.Find("DialogSystem").GetComponent<DialogSystem>().CreateToast("ADS ARE REMOVED..!");
		}
	}
}
