// Stands in for the ad networks (publisher SDK, ad mediation, AdMob). Ads are not rebuilt: each
// request is logged, and a rewarded video reports "watched" (as an ad network's test mode does)
// unless ADSController.VideoReady says no video is ready. SDK.Shown keeps the ads asked for.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum ADType { EscKey, SS2S_Interstitial, Admost_Interstitial, AD_CASHSHOP }

public class SDK
{
	private static SDK instance;
	public static readonly List<ADType> Shown = new List<ADType>();

	public static SDK GetInstence()
	{
		if (instance == null) instance = new SDK();
		return instance;
	}

	public static void ShowAD(ADType type)
	{
		Debug.Log("SDK.ShowAD " + type);
		Shown.Add(type);
	}

	public void ShowADVideo(Action onSuccess, Action onFail)
	{
		Debug.Log("SDK.ShowADVideo (video ready: " + ADSController.VideoReady + ")");
		Action result = ADSController.VideoReady ? onSuccess : onFail;
		if (result != null) result();
	}
}

public static class ADSController
{
	/// <summary>Whether a rewarded video is ready; when false every video request fails.</summary>
	public static bool VideoReady = true;

	public static bool IsVideoReady()
	{
		return VideoReady;
	}

	public static void ShowVideo(Action<bool> onResult)
	{
		Debug.Log("ADSController.ShowVideo (video ready: " + VideoReady + ")");
		if (onResult != null) onResult(VideoReady);
	}
}

public class AdmobHandler : MonoBehaviour
{
	private static AdmobHandler instance;

	/// <summary>The scene's handler, or one made on first use when the scene holds none.</summary>
	public static AdmobHandler Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject owner = new GameObject("AdmobHandler");
				instance = owner.AddComponent<AdmobHandler>();
				DontDestroyOnLoad(owner);
			}
			return instance;
		}
	}

	void Awake()
	{
		if (instance == null) instance = this;
	}

	public void ShowBanner()
	{
		Debug.Log("AdmobHandler.ShowBanner");
	}

	public void HideBanner()
	{
		Debug.Log("AdmobHandler.HideBanner");
	}

	public void RequestInterstitial()
	{
		Debug.Log("AdmobHandler.RequestInterstitial");
	}

	public void ShowInterstitial()
	{
		Debug.Log("AdmobHandler.ShowInterstitial");
	}

	public void RequestRewardVideo()
	{
		Debug.Log("AdmobHandler.RequestRewardVideo (video ready: " + ADSController.VideoReady + ")");
	}

	public void ShowRewardVideo()
	{
		Debug.Log("AdmobHandler.ShowRewardVideo (video ready: " + ADSController.VideoReady + ")");
	}
}
