/*
 * Wraps the AppTrackerAndroid ad calls for an interstitial placement, "inapp", and a video
 * placement, "video". Init starts the session and subscribes four event handlers. The handlers
 * keep the cached flags current and request a placement again after it closes or fails.
 * showInterstitialAd plays only what the cached event has marked ready.
 */
using UnityEngine;

public class Leadbolt : MonoBehaviour
{
	private float xCentre;
	private float yCentre;
	bool inappCached = false, videoCached = false;
	/// <summary>
	/// Counts failed interstitial loads; once it reaches 20, cacheInterstitialAd stops requesting.
	/// </summary>
	int failedInterstitalAttempt = 0;

	public void Init (string appKey)
	{
		// The screen is read here, as a component's constructor may not read it.
		xCentre = Screen.width / 2;
		yCentre = Screen.height / 2;
		Screen.orientation = ScreenOrientation.AutoRotation;
		AppTrackerAndroid.startSession (appKey);
		AppTrackerAndroid.onModuleClosedEvent += onModuleClosedEvent;
		AppTrackerAndroid.onModuleFailedEvent += onModuleFailedEvent;
		AppTrackerAndroid.onModuleLoadedEvent += onModuleLoadedEvent;
		AppTrackerAndroid.onModuleCachedEvent += onModuleCachedEvent;
	}

	public void cacheInterstitialAd ()
	{
		if (failedInterstitalAttempt < 20) {
			if (GPA.Instance.isLog) {
				Debug.Log ("LeadBolt: cache intersitial ad called...");
			}
			AppTrackerAndroid.loadModuleToCache ("inapp");
		}
	}

	public bool showInterstitialAd ()
	{
		// Showing uses up the cached ad, so the flag stays cleared until the next cached event.
		if (inappCached) {
			AppTrackerAndroid.loadModule ("inapp");
			inappCached = false;
			return true;
		}
		return false;
	}

	public void cacheVideoAd ()
	{
		if (GPA.Instance.isLog) {
			Debug.Log ("LeadBolt: cache video ad called...");
		}
		AppTrackerAndroid.loadModuleToCache ("video");
	}

	public void showVideoAd ()
	{
		AppTrackerAndroid.loadModule ("video");
	}

	void onModuleClosedEvent (string placement)
	{
		// After a close, a new ad is requested at once so one can be ready for the next show.
		if (placement == "inapp") {
			cacheInterstitialAd ();
			inappCached = false;
			if (GPA.Instance.isLog) {
				Debug.Log ("LeadBolt: cache inapp called onModuleClosed event...:" + placement);
			}
		} else if (placement == "video") {
			videoCached = false;
			cacheVideoAd ();
			if (GPA.Instance.isLog) {
				Debug.Log ("LeadBolt: cache video called onModuleClosed event...:" + placement);
			}
		}
	}

	void onModuleFailedEvent (string placement, string error, bool cached)
	{
		if (placement == "inapp") {
			inappCached = false;
			// The count rises before the retry, so the twentieth failure turns that retry into a
			// no-op.
			failedInterstitalAttempt++;
			cacheInterstitialAd ();
			if (GPA.Instance.isLog) {
				Debug.Log ("LeadBolt: inapp onModuleFailed...:" + placement + ":" + error + ":" + cached);
			}
		} else if (placement == "video") {
			videoCached = false;
			cacheVideoAd ();
			if (GPA.Instance.isLog) {
				Debug.Log ("LeadBolt: video onModuleFailed...:" + placement + ":" + error + ":" + cached);
			}
		}
	}

	void onModuleLoadedEvent (string placement)
	{
		if (GPA.Instance.isLog) {
			Debug.Log ("LeadBolt: onModuleLoaded...:" + placement);
		}
	}

	void onModuleCachedEvent (string placement)
	{
		// Only the cached event sets a ready flag; the loaded event is just logged.
		if (placement == "inapp") {
			inappCached = true;
			if (GPA.Instance.isLog) {
				Debug.Log ("LeadBolt: inapp Interstital cached...");
			}
		} else if (placement == "video") {
			videoCached = true;
			if (GPA.Instance.isLog) {
				Debug.Log ("LeadBolt: video Interstital cached...");
			}
		}
	}
}
