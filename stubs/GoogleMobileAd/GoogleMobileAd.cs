// Stand-in for the mobile ads plug-in (GoogleMobileAd): no ad network is reached. A loaded
// interstitial is ready; showing it raises its opened and then its closed event. Each call is
// written to Debug.Log.
using System;
using UnityEngine;

public static class GoogleMobileAd
{
	public static event Action OnInterstitialOpened = delegate { };

	public static event Action OnInterstitialClosed = delegate { };

	public static bool IsInterstitialReady { get; private set; }

	public static void Init() => Debug.Log("Ads: started");

	public static void AddKeyword(string keyword) => Debug.Log("Ads: keyword " + keyword);

	public static void LoadInterstitialAd()
	{
		IsInterstitialReady = true;
		Debug.Log("Ads: interstitial loaded");
	}

	public static void ShowInterstitialAd()
	{
		IsInterstitialReady = false;
		Debug.Log("Ads: interstitial opened");
		OnInterstitialOpened();
		Debug.Log("Ads: interstitial closed");
		OnInterstitialClosed();
	}

	public static void StartInterstitialAd()
	{
		LoadInterstitialAd();
		ShowInterstitialAd();
	}
}
