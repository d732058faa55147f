using UnityEngine;

public enum AIState
{
	Idle,
	TurnPosition,
	Attacking
}

/// <summary>
/// An enemy turns to the player's plane within TurnDistance and fires at it within AttackDistance.
/// </summary>
public class AIController : MonoBehaviour
{
	public AIState AIState;
	public float TurnDistance = 1500, AttackDistance = 1000;
	WeaponController weapon;

	void Start ()
	{
		weapon = GetComponent<WeaponController> ();
	}

	void Update ()
	{
		AIState = AIState.Idle;
		foreach (GameObject player in GameObject.FindGameObjectsWithTag ("Player")) {
			float distance = Vector3.Distance (transform.position, player.transform.position);
			if (distance <= TurnDistance) {
				transform.LookAt (player.transform);
				AIState = AIState.TurnPosition;
			}
			if (distance <= AttackDistance) {
				AIState = AIState.Attacking;
				weapon.LaunchWeapon ();
				return;
			}
		}
	}
}
