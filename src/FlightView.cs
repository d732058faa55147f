using UnityEngine;

/// <summary>
/// On the camera: keeps it behind its Target and looking at it.
/// </summary>
public class FlightView : MonoBehaviour
{
	public GameObject Target;
	public bool stuntPerformed;
	public float Distance = 30, Height = 8;

	void Update ()
	{
		if (Target) {
			transform.position = Target.transform.position - Target.transform.forward * Distance + new Vector3 (0, Height, 0);
			transform.LookAt (Target.transform);
		}
	}
}
