/*
 * Spawns a level's content at this marker when the player comes within 5000 units, and removes it
 * after the player leaves. Until something is spawned, Update scans an overlap sphere each frame
 * for a collider tagged Player on layer 10. The marker's own tag picks the array (FreePlay, Easy,
 * Normal or Hard) and whether a base or a ship group is made. The spawned object is parented to
 * the marker and moved to its position. After spawning, each frame checks range with
 * CheckPlayerInRange and destroys what was made when no player collider is in the sphere.
 */
using UnityEngine;

public class InstantiateLevels : MonoBehaviour
{

	/// <summary>
	/// These hold the spawned base and ship objects so they can be destroyed when the player
	/// leaves.
	/// </summary>
	GameObject Base;
	GameObject Ships;
	/// <summary>
	/// FreePlay uses index 0 for the base and 1 for ships. The others pick a base from 0 to 2 and
	/// ships from 3 to 5, so they need at least six entries.
	/// </summary>
	public GameObject[] FreePlay;
	public GameObject[] Easy;
	public GameObject[] Normal;
	public GameObject[] Hard;
	/// <summary>
	/// Set when content is spawned; it stops further scanning and turns on the out-of-range check.
	/// </summary>
	bool playerEntered;


	// Use this for initialization
	void Start ()
	{
	
	}

	// Update is called once per frame
	void Update ()
	{
		if (!playerEntered) {
			// The radius is 5000 world units, the same as in CheckPlayerInRange, so spawning and
			// removal use the same distance.
			Collider[] cols = Physics.OverlapSphere (gameObject.transform.position, 5000);

			foreach (Collider col in cols) {
				// One group however many of the player's colliders are in range.
				if (playerEntered)
					break;

				if (FreePlay.Length > 0) {

					if (col.tag == "Player" && col.gameObject.layer == 10 && gameObject.tag == "FreePlayBase") {

						playerEntered = true;
						Debug.Log ("PlayerEntered" );
						Base = Instantiate (FreePlay [0], new Vector3 (0f, 0f, 0f), Quaternion.identity) as GameObject;
						Base.transform.parent = gameObject.transform;
						Base.transform.position = gameObject.transform.position;
						Base.name = "Level1Base";
						
					}
					if (col.tag == "Player" && col.gameObject.layer == 10 && gameObject.tag == "FreePlayShips") {
						
						playerEntered = true;
						Ships = Instantiate (FreePlay [1], new Vector3 (0f, 0f, 0f), Quaternion.identity) as GameObject;
						Ships.transform.parent = gameObject.transform;
						Ships.transform.position = gameObject.transform.position;
						Ships.name = "Level1Base";
					}
				}
				if (Easy.Length > 0) {
					
					if (col.tag == "Player" && col.gameObject.layer == 10 && gameObject.tag == "EasyBase") {
						playerEntered = true;
						// Integer Random.Range excludes its maximum, so this gives 0, 1 or 2; for
						// example, 2 spawns Easy[2] named "Level2Base".
						int i = Random.Range (0, 3);
						Base = Instantiate (Easy [i], new Vector3 (0f, 0f, 0f), Quaternion.identity) as GameObject;
						Base.transform.parent = gameObject.transform;
						Base.transform.position = gameObject.transform.position;
						Base.name = "Level"+i+"Base";
					}
					if (col.tag == "Player" && col.gameObject.layer == 10 && gameObject.tag == "EasyShips") {
						playerEntered = true;
						int i = Random.Range (3, 6);
						Ships = Instantiate (Easy [i], new Vector3 (0f, 0f, 0f), Quaternion.identity) as GameObject;
						Ships.transform.parent = gameObject.transform;
						Ships.transform.position = gameObject.transform.position;
						Ships.name = "Level"+i+"Base";
					}
				}
					if (Normal.Length > 0) {
						if (col.tag == "Player" && col.gameObject.layer == 10 && gameObject.tag == "NormalBase") {
							playerEntered = true;
						int i = Random.Range (0, 3);
						Base = Instantiate (Normal [i], new Vector3 (0f, 0f, 0f), Quaternion.identity) as GameObject;
						Base.transform.parent = gameObject.transform;
						Base.transform.position = gameObject.transform.position;
						Base.name = "Level"+i+"Base";
						}
						if (col.tag == "Player" && col.gameObject.layer == 10 && gameObject.tag == "NormalShips") {
							playerEntered = true;
						int i = Random.Range (3, 6);
						Ships = Instantiate (Normal [i], new Vector3 (0f, 0f, 0f), Quaternion.identity) as GameObject;
						Ships.transform.parent = gameObject.transform;
						Ships.transform.position = gameObject.transform.position;
						Ships.name = "Level"+i+"Base";
						}
					}
				if (Hard.Length > 0) {
					if (col.tag == "Player" && col.gameObject.layer == 10 && gameObject.tag == "HardBase") {
						playerEntered = true;
						int i = Random.Range (0, 3);
						Base = Instantiate (Hard [i], new Vector3 (0f, 0f, 0f), Quaternion.identity) as GameObject;
						Base.transform.parent = gameObject.transform;
						Base.transform.position = gameObject.transform.position;
						Base.name = "Level"+i+"Base";
					}
					if (col.tag == "Player" && col.gameObject.layer == 10 && gameObject.tag == "HardShips") {
						playerEntered = true;
						int i = Random.Range (3, 6);
						Ships = Instantiate (Hard [i], new Vector3 (0f, 0f, 0f), Quaternion.identity) as GameObject;
						Ships.transform.parent = gameObject.transform;
						Ships.transform.position = gameObject.transform.position;
						Ships.name = "Level"+i+"Base";
					}
				}

			}
		}
		// The spawned objects are destroyed once the player is out of range.
		if (playerEntered && !CheckPlayerInRange ()) {
			
			if(Base != null)		{
				Destroy (Base);
				// After the base is removed, the marker's child named Sphere becomes visible
				// again.
				gameObject.transform.FindChild ("Sphere").GetComponent <MeshRenderer> ().enabled = true;
			}
			if(Ships != null)
				Destroy (Ships);

		}
	}

	bool CheckPlayerInRange ()
	{
		Collider[] cols = Physics.OverlapSphere (gameObject.transform.position, 5000);
		foreach (Collider col in cols) {
			
			if (col.tag == "Player"  && col.gameObject.layer == 10) {
				return true;
			}
			
		}
		return false;
	}
}
