// Stand-in for the MoPub ads plugin: only the members the game's scripts use; each call is
// recorded, and a created banner reports it has loaded one frame later.
using System;
using UnityEngine;

public static class MoPubAndroidManager
{
	public static event Action onAdLoadedEvent;

	internal static void Loaded()
	{
		if (onAdLoadedEvent != null)
			onAdLoadedEvent();
	}
}

public static class MoPubEvents
{
	// Whether the banner shows now, for the host.
	public static bool bannerVisible;

	public static void CreateBanner(string adUnitId)
	{
		EngineHost.Record("ads CreateBanner " + adUnitId);
		bannerVisible = true;
		EngineHost.Later(MoPubAndroidManager.Loaded);
	}

	public static void ShowBanner()
	{
		EngineHost.Record("ads ShowBanner");
		bannerVisible = true;
	}

	public static void HideBanner()
	{
		EngineHost.Record("ads HideBanner");
		bannerVisible = false;
	}

	public static void RequestInterstitial(string adUnitId)
	{
		EngineHost.Record("ads RequestInterstitial " + adUnitId);
	}

	public static void ShowInterstitial()
	{
		EngineHost.Record("ads ShowInterstitial");
	}
}
