using UnityEngine;
using WPresage;

public enum AD
{
	Leadbolt,
	Ogury
}

/// <summary>
/// The ad manager: kept across scenes, it shows the ad network set for each ad number.
/// </summary>
public class GPA : MonoBehaviour
{
	public static GPA Instance;
	public bool isLog;
	public AD[] Ads;
	public string LeadboltAppKey;
	Leadbolt leadbolt;

	public int getTotalAds {
		get { return Ads.Length; }
	}

	void Awake ()
	{
		Instance = this;
		DontDestroyOnLoad (gameObject);
		leadbolt = gameObject.AddComponent<Leadbolt> ();
		leadbolt.Init (LeadboltAppKey);
		leadbolt.cacheInterstitialAd ();
	}

	public void ShowAd (int number)
	{
		Show (Ads [number]);
	}

	// Shows the other network's ad in place of the one that failed.
	public void ShowFailedAd (AD failed)
	{
		Show (failed == AD.Ogury ? AD.Leadbolt : AD.Ogury);
	}

	void Show (AD network)
	{
		if (isLog) {
			Debug.Log ("GPA: show " + network);
		}
		if (network == AD.Leadbolt) {
			leadbolt.showInterstitialAd ();
		} else {
			Presage.AdToServe (new WHandlerImpl ());
		}
	}

	public void LogScreen (string name)
	{
		if (isLog) {
			Debug.Log ("GPA: screen " + name);
		}
	}
}
