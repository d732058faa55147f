/*
 * Logs a message when an object tagged Player enters this trigger.
 */
using UnityEngine;

public class FlightWarningScript : MonoBehaviour
{
	void OnTriggerEnter (Collider col)
	{
		if (col.tag == "Player") {
			Debug.Log ("ShowingWarning.......");
		}
	}
}
