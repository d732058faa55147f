using UnityEngine;

/// <summary>
/// On each plane: flies it forward along its heading, faster while nitro is held, and turns it
/// when steered.
/// </summary>
public class FlightSystem : MonoBehaviour
{
	public float Speed = 100, SpeedNitro = 200, Acceleration = 100, TurnSpeed = 45;
	float speed;
	bool nitro;

	void Start ()
	{
		speed = Speed;
	}

	void Update ()
	{
		// Nitro lasts while SpeedUp is called; after that the speed falls back.
		speed = Mathf.MoveTowards (speed, nitro ? SpeedNitro : Speed, Acceleration * Time.deltaTime);
		nitro = false;
		transform.position = transform.position + transform.forward * speed * Time.deltaTime;
	}

	public void SpeedUp ()
	{
		nitro = true;
	}

	// Positive vertical climbs, positive horizontal turns right.
	public void AxisControl (float horizontal, float vertical)
	{
		transform.Rotate (new Vector3 (-vertical, horizontal, 0) * (TurnSpeed * Time.deltaTime));
	}
}
