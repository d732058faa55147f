using UnityEngine;
using WPresage;


/// <summary>
/// Logs each ad callback, and on OnAdNotFound also passes AD.Ogury to GPA.Instance.ShowFailedAd.
/// </summary>
public class WHandlerImpl : IADHandler
{
	public void OnAdNotFound ()
	{
		Debug.Log ("Ogury: onAdNotFound");
		GPA.Instance.ShowFailedAd (AD.Ogury);
	}

	public void OnAdFound ()
	{
		Debug.Log ("Ogury: onAdFound");
	}

	public void OnAdClosed ()
	{
		Debug.Log ("Ogury: onAdClosed");
	}
}
