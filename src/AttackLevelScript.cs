using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class AttackLevelScript : MonoBehaviour
{

	/// <summary>
	/// Static, so the choice survives SceneManager.LoadScene and can be read by scripts in the
	/// Attack scene.
	/// </summary>
	public static string Level;	 								//This will hold the String of current Level
	public Sprite[] btnEnabledImages; 							//Images of the Buttons that get enabled depending upon player's level
	/// <summary>
	/// These flags are set only by the rank checks in Update and are never cleared while this scene
	/// runs.
	/// </summary>
	private bool buttonNormal = false, buttonHard = false; 		//Every button when true system will load the new button of that level
	public AudioSource Audio; 									//Sound that Plays when Player tap disabled button

	// Use this for initialization
	void Start ()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so a new player shows rank 0 and cash 0.
		GameObject.Find ("RankText").GetComponent<Text> ().text = PlayerPrefs.GetInt ("rank").ToString ();			//Setting Player Rank
		GameObject.Find ("CurrencyText").GetComponent<Text> ().text = PlayerPrefs.GetInt ("cash").ToString ();		//Setting Player Cash
		// Needs an object named FlightCamera with a GameUI component in this scene;
		// GameObject.Find returns null otherwise and this line throws.
		GameObject.Find("FlightCamera").GetComponent<GameUI>().enabled = false;										//Because coming from Flight Level
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		// The checks are independent, so rank 8 or above unlocks both Normal and Hard. They run
		// every frame, so a rank change shows up without reloading.
		if (PlayerPrefs.GetInt ("rank") >= 4) {														//If Player Rank reaches 4 means Buttorn Normal Enabled
			// btnEnabledImages needs two entries: [0] for Normal and [1] for Hard.
			GameObject.Find ("ButtonNormal").GetComponent<Image> ().sprite = btnEnabledImages [0];
			buttonNormal = true;
		}
		if (PlayerPrefs.GetInt ("rank") >= 8) {														//If Player Rank reaches 8 means Buttorn Hard Enabled
			GameObject.Find ("ButtonHard").GetComponent<Image> ().sprite = btnEnabledImages [1];
			buttonHard = true;
		}


		if(Input.GetKeyDown(KeyCode.Escape)){														//If Player press Back Button, Simply Load Main Menu
			SceneManager.LoadScene("MainMenu");
		}
	}

	/***** Following Four Functions are the call back when player Clicks on buttons ******/
	public void FreePlay ()																			//call when Free Play Level, Ready to Fly Button Clicked
	{
		// Level must be set before LoadScene so the Attack scene reads this choice.
		Level = "FreePlay";																			//Setting Level
		GameObject.Find("BackButton").GetComponent<Image>().enabled=false;							//Disable Back Button Image
		GameObject.Find("BackButton").GetComponent<Image>().enabled=false;							//Disable Back Button Image
		GameObject.Find ("ButtonFree").GetComponent<Image> ().enabled = false;						//Disable Free Play Button Image
		GameObject.Find ("ButtonEasy").GetComponent<Image> ().enabled = false;						//Disable Easy Button Image
		GameObject.Find ("ButtonNormal").GetComponent<Image> ().enabled = false;					//Disable Normal Button Image
		GameObject.Find ("ButtonHard").GetComponent<Image> ().enabled = false;						//Disable Hard Button Image
		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;							//Enable Loading Button Image
		GameObject.Find("Loading").GetComponent<Image>().enabled=true;								//Enable Loading Image
		SceneManager.LoadScene ("Attack");															//Simply Load Attack Level
	}
	public void Easy ()																				//call when Easy Level Button Clicked
	{
		Level = "Easy";																				//Setting Level
		GameObject.Find("BackButton").GetComponent<Image>().enabled=false;							
		GameObject.Find ("ButtonFree").GetComponent<Image> ().enabled = false;
		GameObject.Find ("ButtonEasy").GetComponent<Image> ().enabled = false;
		GameObject.Find ("ButtonNormal").GetComponent<Image> ().enabled = false;
		GameObject.Find ("ButtonHard").GetComponent<Image> ().enabled = false;
		GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;							//Enable Loading Image
		SceneManager.LoadScene ("Attack");
	}
	public void Medium ()
	{
		// This handler stores "Normal", not "Medium"; anything comparing Level must use "Normal".
		if (buttonNormal) {																			//If State of Normal Level Button is Enabled
			Level = "Normal";																		//Setting Level
			GameObject.Find ("ButtonFree").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ButtonEasy").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ButtonNormal").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ButtonHard").GetComponent<Image> ().enabled = false;
			GameObject.Find("BackButton").GetComponent<Image>().enabled=false;
			GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;						//Enable Loading Image
			SceneManager.LoadScene ("Attack");														//Load Attack, Name it as Normal
		}
		else																						//If State of Normal Level Button is Disabled
		{
			// When locked, Level is left unchanged and no scene loads.
			Audio.Play();																			//Play Warning Sound
		}
	}
	public void Hard ()
	{
		// Unlocked only at rank 8 or above; otherwise it plays the same warning sound.
		if (buttonHard) {																			//If State of Hard Level Button is Enabled
			Level = "Hard";																			//Setting Level
			GameObject.Find ("ButtonFree").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ButtonEasy").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ButtonNormal").GetComponent<Image> ().enabled = false;
			GameObject.Find ("ButtonHard").GetComponent<Image> ().enabled = false;
			GameObject.Find("BackButton").GetComponent<Image>().enabled=false;
			GameObject.Find ("Loading").GetComponent<Image> ().enabled = true;						//Enable Loading Image
			SceneManager.LoadScene ("Attack");														//Load Attack, Name it as Hard
		}
		else																						//If State of Hard Level Button is Disabled
		{
			Audio.Play();																			//Play Warning Sound
		}
		
	}
	public void BackBtn()																			//Call when player Clicks on Back Button
	{	
		SceneManager.LoadScene("MainMenu");															//Simply Load Main Menu Screen
	}
}
