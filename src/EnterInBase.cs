/*
 * Logs, as an error, the name of any object tagged Player2 leaving this trigger.
 */
using UnityEngine;

public class EnterInBase : MonoBehaviour
{

	void Start ()
	{
	
	}

	void OnTriggerExit (Collider col)
	{
		if (col.tag == "Player2") {
			Debug.LogError ("Exit: " + col.name);
		}
	}
}
