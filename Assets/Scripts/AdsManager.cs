using System;
using UnityEngine;

public class AdsManager : MonoBehaviour
{
	[HideInInspector]
	public int framesPassed;

	private void Awake()
	{
		GameObject[] array = GameObject.FindGameObjectsWithTag("AdsManager");
		if (array.Length > 1)
		{
			if (array[0].GetComponent<AdsManager>().framesPassed > array[1].GetComponent<AdsManager>().framesPassed)
			{
				UnityEngine.Object.Destroy(array[1]);
			}
			else
			{
				UnityEngine.Object.Destroy(array[0]);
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
		GoogleMobileAd.OnInterstitialOpened += new Action(AdsManager.OnInterstitialIsOpened);
		GoogleMobileAd.OnInterstitialClosed += new Action(AdsManager.OnInterstitialIsClosed);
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
