/*
 * Makes a pickup named "Heart" or "Coin" respond to the three named player aircraft: a heart heals
 * the aircraft, and a coin adds 50 to GameManager's score. The touched pickup hides itself and
 * leaves an inactive copy under the same parent. An Invoke sixty seconds later activates the copy
 * and destroys the original, so the pickup respawns in place.
 */
using UnityEngine;

public class CoinandHeartCollider : MonoBehaviour
{
	GameObject newHeart, newCoin;
	public AudioClip coinSound, healthSound;
	AudioSource soundCamera;
	GameManager game;

	void Start ()
	{
		game = (GameManager)FindObjectOfType (typeof(GameManager));
		soundCamera = GameObject.Find ("Hearts").GetComponent<AudioSource> ();
	}
	
	void Update ()
	{
		
	}

	void NewHeartInvoke ()
	{
		newHeart.gameObject.SetActive (true);
		Destroy (gameObject);
	}

	void NewCoinInvoke ()
	{
		newCoin.SetActive (true);
		Destroy (gameObject);
	}

	void OnTriggerEnter (Collider col)
	{
		// Only colliders with these exact names count, and other objects pass through with no
		// effect.
		if (col.name == "Fighter" || col.name == "FighterF15" || col.name == "ww2") {
			if (gameObject.name == "Heart") {
				soundCamera.PlayOneShot (healthSound);
				Debug.Log ("in Heart" + col.name);
				newHeart = Instantiate (gameObject, gameObject.transform.position, Quaternion.identity) as GameObject;
				newHeart.gameObject.SetActive (false);
				// Instantiate appends "(Clone)" to the name, so the name is reset to keep the copy
				// matching the name checks below.
				newHeart.gameObject.name = "Heart";
				newHeart.transform.parent = gameObject.transform.parent;

				// Healing runs only below the aircraft's cap, and the gain may pass it: a Fighter
				// at 140 HP goes to 160.
				if (col.name == "Fighter" && col.GetComponent<DamageManager> ().HP < 150) {
					col.GetComponent<DamageManager> ().HP += 20;
					soundCamera.PlayOneShot (game.audioClips [8]);
				}

				if (col.name == "FighterF15" && col.GetComponent<DamageManager> ().HP < 200) {
					col.GetComponent<DamageManager> ().HP += 25;
					soundCamera.PlayOneShot (game.audioClips [8]);
				}

				if (col.name == "ww2" && col.GetComponent<DamageManager> ().HP < 300) {
					col.GetComponent<DamageManager> ().HP += 30;
					soundCamera.PlayOneShot (game.audioClips [8]);
				}

				gameObject.SetActive (false);
				Invoke ("NewHeartInvoke", 60);
			}

			if (gameObject.name == "Coin") {
				soundCamera.PlayOneShot (coinSound);
				Debug.Log ("in Coin" + col.name);
				newCoin = Instantiate (gameObject, gameObject.transform.position, Quaternion.identity) as GameObject;
				newCoin.gameObject.SetActive (false);
				newCoin.gameObject.name = "Coin";
				newCoin.transform.parent = gameObject.transform.parent;
				game.AddScore (50);
				gameObject.SetActive (false);
				Invoke ("NewCoinInvoke", 60);
			}
		}

	}
}
