// Stand-in for the ConsoliAds ad service, not the service itself: no ad is fetched or shown. An
// interstitial is logged and counted; a rewarded video plays through at once and raises its
// completed event.
using System;
using UnityEngine;

public class ConsoliAds
{
	static readonly ConsoliAds instance = new ConsoliAds ();
	public static event Action onRewardedVideoAdCompletedEvent;
	public int interstitialsShown;

	public static ConsoliAds Instance { get { return instance; } }

	public void ShowInterstitial(int sceneIndex)
	{
		interstitialsShown++;
		Debug.Log ("Ad: interstitial shown (scene " + sceneIndex + ")");
	}

	public void ShowRewardedVideo(int sceneIndex)
	{
		Debug.Log ("Ad: rewarded video played (scene " + sceneIndex + ")");
		if (onRewardedVideoAdCompletedEvent != null) {
			onRewardedVideoAdCompletedEvent ();
		}
	}
}
