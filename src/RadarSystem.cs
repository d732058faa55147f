using UnityEngine;

/// <summary>
/// While enabled, marks each enemy within Range on the screen, placed by its offset from the plane.
/// </summary>
public class RadarSystem : MonoBehaviour
{
	public float Range = 5000, Scale = 0.02f;

	void OnGUI ()
	{
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag ("Enemy")) {
			Vector3 offset = enemy.transform.position - transform.position;
			if (offset.magnitude <= Range) {
				GUI.Label (new Rect (Screen.width / 2 + offset.x * Scale, Screen.height / 2 - offset.z * Scale, 20, 20), enemy.name);
			}
		}
	}
}
