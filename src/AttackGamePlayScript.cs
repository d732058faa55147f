/*
 * Each frame while AttackLevelScript.Level is "Level0", this activates the first level object,
 * flashes the first mission statement for two seconds, and shows MissionComplete once no object
 * tagged Enemy remains.
 */
using UnityEngine;
using System.Collections;

public class AttackGamePlayScript : MonoBehaviour
{
	[HideInInspector]
	public GameObject[] MissionStatements;
	public GameObject MissionComplete;
	private bool showMission = false, missionComplete = false;
	public GameObject[] Levels;

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		if (AttackLevelScript.Level == "Level0") {
			Levels [0].SetActive (true);
			if (!showMission) {
				StartCoroutine (ShowMission ());
			}
			if (GameObject.FindGameObjectsWithTag ("Enemy").Length == 0 && !missionComplete) {
				// The flag latches, so MissionComplete stays shown even if enemies appear later.
				missionComplete = true;
			}
			if (missionComplete) {
				MissionComplete.SetActive (true);
			}
		}
	}

	IEnumerator ShowMission ()
	{
		MissionStatements [0].SetActive (true);
		yield return new WaitForSeconds (2f);
		MissionStatements [0].SetActive (false);
		showMission = true;
	}
}
