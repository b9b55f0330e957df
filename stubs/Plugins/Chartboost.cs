// Stand-in for the interstitial-ad plugin: there is no ad service here, so its events are declared
// for the listener and never raised.
using System;
using UnityEngine;

public class ChartboostAd
{
	private static ChartboostAd instance;

	public static ChartboostAd Instance()
	{
		if (instance == null)
		{
			instance = new ChartboostAd();
		}
		return instance;
	}
}

public static class ChartboostAdAgent
{
	// More Apps
	public static event Action<string> OnReceiveAdMoreApps;
	public static event Action<string, string> OnFailedToReceiveAdMoreApps;
	public static event Action<string> OnPresentScreenMoreApps;
	public static event Action<string> OnDismissScreenMoreApps;
	public static event Action<string> OnLeaveApplicationMoreApps;

	// Interstitial
	public static event Action<string> OnReceiveAdInterstitial;
	public static event Action<string, string> OnFailedToReceiveAdInterstitial;
	public static event Action<string> OnPresentScreenInterstitial;
	public static event Action<string> OnDismissScreenInterstitial;
	public static event Action<string> OnLeaveApplicationInterstitial;

	// Clicks
	public static event Action<string> OnAdMoreAppsClicked;
	public static event Action<string> OnAdInterstitialClicked;

	/// <summary>
	/// The first listener is kept across scenes and sets instanceFound; later ones are destroyed.
	/// </summary>
	public static void RetainGameObject(ref bool instanceFound, GameObject go)
	{
		if (instanceFound)
		{
			UnityEngine.Object.Destroy(go);
			return;
		}
		UnityEngine.Object.DontDestroyOnLoad(go);
		instanceFound = true;
	}
}
