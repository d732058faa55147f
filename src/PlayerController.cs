using UnityEngine;

/// <summary>
/// Steers the plane's FlightSystem from the input axes while Active; GameUI clears Active on pause
/// and game over.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public bool Active;
	FlightSystem flight;

	void Start ()
	{
		flight = GetComponent<FlightSystem> ();
	}

	void Update ()
	{
		if (Active) {
			flight.AxisControl (Input.GetAxis ("Horizontal"), Input.GetAxis ("Vertical"));
		}
	}
}
