/*
 * Shows a splash scene that loads MainMenu after three seconds, or at once when Tap is called.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class FlashScreenScript : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		StartCoroutine (LoadMainMenu ());
	}
	IEnumerator LoadMainMenu ()
	{
		yield return new WaitForSeconds (3);
		SceneManager.LoadScene ("MainMenu");
	}
	public void Tap ()
	{
		SceneManager.LoadScene ("MainMenu");
	}
}
