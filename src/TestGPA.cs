/*
 * Steps through GPA.Instance's ads, one per button click, and labels each index.
 */
using UnityEngine;
using UnityEngine.UI;

public class TestGPA : MonoBehaviour
{
	public Text text;
	int counter=0;

	public void Start ()
	{

	}
	public void onButtonClicked ()
	{
		GPA.Instance.LogScreen("Main Menu");
		GPA.Instance.ShowAd(counter);
		// The label shows the index just used, and counter then moves on.
		text.text = "Ad Nunber: " + counter++;
		if (counter == GPA.Instance.getTotalAds) {
			counter = 0;
		}
	}
}
