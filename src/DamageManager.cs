using UnityEngine;

/// <summary>
/// Hit points of a plane or an enemy. At 0 an enemy pays its Score and is destroyed; the player's
/// plane ends the round.
/// </summary>
public class DamageManager : MonoBehaviour
{
	public int HP = 100;
	public int Score;
	bool dead;

	void Update ()
	{
		if (HP > 0 || dead) {
			return;
		}
		dead = true;
		GameManager game = (GameManager)FindObjectOfType (typeof(GameManager));
		if (gameObject.tag == "Player") {
			game.GameOver ();
		} else {
			game.AddScore (Score);
			Destroy (gameObject);
		}
	}
}
