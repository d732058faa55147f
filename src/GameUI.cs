/*
 * Runs the in-game HUD from an integer Mode. GAMEPLAY keeps the player active and shows ammo or
 * reload progress for the current weapon, GAMEOVER deactivates the player and shows the game-over
 * panel, and PAUSE freezes time. GameManager fills play and weapon in its Start and sets GAMEOVER
 * in GameOver, while the pause and resume buttons here move between GAMEPLAY and PAUSE.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameUI : MonoBehaviour
{
	public 	GUISkin		skin;
	public	Texture2D	Logo;
	
	/// <summary>
	/// Holds a GameMode value stored as an int; OnGUI compares it against the same casts.
	/// </summary>
	public	int 		Mode 	 	= (int)GameMode.GAMEPLAY;

	GameManager			game;
	public PlayerController 	play;
	
	public	WeaponController	weapon;

    public bool myCode;

    

    private string reloading;

    private float reloadingtime;

    /// <summary>
    /// Blocks repeated pause presses until ResumeButton clears it.
    /// </summary>
    private bool isPause = false;

    void Start ()
	{
		AudioListener.pause = false;
		game	= (GameManager)FindObjectOfType(typeof(GameManager));
        
	}

	public void OnGUI ()
	{
		if(skin) GUI.skin	= skin;
		switch (Mode)
		{
		case (int)GameMode.GAMEPLAY:
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                PauseBtn();
            }

                if (play)
			{
				play.Active			= true;

                
                    // If weapon is missing or CurrentWeapon is out of range, it is fetched again
                    // from the player. For example, index 3 with only three entries fails the
                    // Length check.
                    if (weapon!=null && weapon.WeaponLists.Length > 0 && weapon.WeaponLists.Length > weapon.CurrentWeapon && weapon.WeaponLists[weapon.CurrentWeapon] != null)
                    {
                        GameObject.Find("Reloading").GetComponent<UnityEngine.UI.Text>().enabled = false;
                        GUI.skin.label.alignment = TextAnchor.UpperRight;
                        if ((weapon.WeaponLists[weapon.CurrentWeapon].Ammo <= 0)&&(weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess > 0))
                        {
                            if (!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo)
                            {
                                // Fill is 1 minus ReloadingProcess, truncated to hundredths, so
                                // 0.374 gives 0.62; anything above 0.95 snaps to full.
                                GameObject.Find("FireButtonReloading").GetComponent<UnityEngine.UI.Image>().fillAmount = Mathf.Floor((1 - weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess) * 100) / 100;
                                if (GameObject.Find("FireButtonReloading").GetComponent<UnityEngine.UI.Image>().fillAmount > 0.95)
                                {
                                    GameObject.Find("FireButtonReloading").GetComponent<UnityEngine.UI.Image>().fillAmount = 1;
                                }
                            }
                            // The same progress as a whole percentage, so 0.374 gives 62.
                            reloadingtime = Mathf.Floor((1 - weapon.WeaponLists[weapon.CurrentWeapon].ReloadingProcess) * 100);
                            if (reloadingtime>=95)
                            {
                                GameObject.Find("Reloading").GetComponent<UnityEngine.UI.Text>().enabled = false;
                            }


                           
                        }
                        else if (!weapon.WeaponLists[weapon.CurrentWeapon].InfinityAmmo)
                        {
                            GUI.Label (new Rect (Screen.width - 230, Screen.height - 120, 200, 30), weapon.WeaponLists[weapon.CurrentWeapon].Ammo.ToString());
                        }
                    }
                    else
                    {
                        weapon = play.GetComponent<WeaponController>();
                    }


                
			}
			break;
			
		case (int)GameMode.GAMEOVER:
			if (play) {
				play.Active		= false;
			}
            GameObject.Find("GameOver").GetComponent<UnityEngine.UI.Image>().enabled = true;
            GameObject.Find("BottomBarGameOver").GetComponent<Animation>().Play();
			break;
		
		case (int)GameMode.PAUSE:

                if (play)
                {
                    play.Active = false;
                }

                // Set while in PAUSE; ResumeButton and MainMenuButton put it back to 1.
                Time.timeScale = 0;
                

            break;

        }
	}

    public void PauseBtn()
    {

        if (!isPause)
        {
            isPause = true;
            AudioListener.pause = true;
            GameObject.Find("PauseImage").GetComponent<Image>().enabled = true;
            GameObject.Find("BottomBarPause").GetComponent<Animation>().Play();
            // Time keeps running for 0.25 seconds before PauseModeSet switches Mode, after which
            // OnGUI sets timeScale to 0.
            Invoke("PauseModeSet", 0.25f);
        }
    }


    public void MainMenuButton ()
    {
        // timeScale and the audio pause are global, so both are restored before the menu scene
        // loads.
        Time.timeScale = 1;
        AudioListener.pause = false;
        Mode = (int)GameMode.GAMEPLAY;
        SceneManager.LoadScene("MainMenu");
    }

    public void ResumeButton ()
    {
        // A pause still waiting for its quarter second is called off.
        CancelInvoke("PauseModeSet");
        Time.timeScale = 1;
        AudioListener.pause = false;
        isPause = false;
        GameObject.Find("PauseImage").GetComponent<Image>().enabled = false;
        Mode = (int)GameMode.GAMEPLAY;
        GameObject.Find("BottomBarPause").GetComponent<Animation>().Play("BottomBarPauseDown");

    }

    private void PauseModeSet()
    {
        Mode = (int)GameMode.PAUSE;
    }

    public void GameOverPlay ()
    {
        SceneManager.LoadScene("Attack");
    }
}
