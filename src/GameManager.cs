/*
 * Sets up a flight-combat scene from selections held in static fields elsewhere, then runs its
 * per-frame effects. Start enables the plane picked by MainMenu.SelectedPlane and points
 * FlightView and GameUI at it. It then either switches on or instantiates the level objects for
 * AttackLevelScript.Level, and fills the level, cash and rank texts. Update points the stunt
 * camera, toggles radar and minimap while enemies attack, fires while the fire button is held,
 * scales the health bar and fades the nitro blur. Button handlers only set flags or the weapon
 * index that Update and WeaponController read, and AddScore keeps cash and rank in PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Running total of points from AddScore; it stays 0 in FreePlay because AddScore ignores that
	/// level.
	/// </summary>
	public int			Score		= 0;
	/// <summary>
	/// Raised once per AddScore call outside FreePlay, so it counts scoring calls rather than
	/// checking what was destroyed.
	/// </summary>
	public int 			Killed 		= 0;

	/// <summary>
	/// Set by the gun, missile, rocket and bomb buttons; until one of them is pressed,
	/// FireButtonDown forces weapon index 0 before firing.
	/// </summary>
	bool				weaponSelected;

	/// <summary>
	/// Set by FireButtonDown and read each Update to call LaunchWeapon; cleared by FireButtonUp and
	/// also right after a shot from a weapon with limited ammo.
	/// </summary>
	bool				fireButtonPressed;

	/// <summary>
	/// Indexed by MainMenu.SelectedPlane; Start toggles indices 0 to 2, so it needs at least three
	/// entries.
	/// </summary>
	public GameObject[]	Planes;
	/// <summary>
	/// Without PrefabClone every entry is switched on; with PrefabClone entry 0 is instantiated
	/// under the bases holder and entry 1 as the ship, so each array then needs at least two
	/// entries.
	/// </summary>
	public GameObject[]	LevelsFreePLay;
	public GameObject[]	LevelsEasy;
	public GameObject[]	LevelsNormal;
	public GameObject[]	LevelsHard;

	
	FlightView 			flightView;

	public bool			GamePlay;
	
	public Image		HealthBar;
	public Image		HelperImage;
	/// <summary>
	/// Right and left camera anchors of the player plane, in that order; camPositions keeps a copy
	/// of their world positions at the same indices.
	/// </summary>
	private List<GameObject> Cams = new List<GameObject>();	
	private List<Vector3> 	camPositions = new List<Vector3>();
	public List<AudioClip> audioClips = new List<AudioClip>();
	/// <summary>
	/// Found on the object named "Hearts" only when GamePlay is set; enemy alert clips play through
	/// it.
	/// </summary>
	private AudioSource audioSource; 


	public GameObject currentBase;

    /// <summary>
    /// Blur size that drops by 0.1 each frame after nitro is released; reset to 5 on every frame
    /// nitro is held.
    /// </summary>
    private float nitro = 5.0f;

    public GameObject saveCurrentBase;

    /// <summary>
    /// Set by the first level branch in Start that switches its objects on, so later branches in
    /// that chain are skipped.
    /// </summary>
    bool setActive;

    private bool soundPlayEnemy = true;

	// Use this for initialization
	void Start () {
        if (GamePlay)
        {
            audioSource = GameObject.Find("Hearts").GetComponent<AudioSource>();
        }
         
        

        // Cash and rank come straight from PlayerPrefs; a key that was never stored reads as 0.
        GameObject.Find("CurrencyText").GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("cash").ToString();
        GameObject.Find("RankText").GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("rank").ToString();

        // Holders found by name; they become parents of the level prefabs when PrefabClone is set.
        Ships = GameObject.Find("ShipsLevels");
        Bases= GameObject.Find("BaseLevels");

        

        if (GamePlay) 
		{
			// Initialize flight variables
			flightView	= transform.GetComponent<FlightView>();

            // At most one of these three branches matches; the chosen plane is enabled, the other
            // two disabled, and GameUI gets that plane's PlayerController and WeaponController so
            // its ammo display follows the same plane. A value outside 0 to 2 selects no plane
            // here.
            if (MainMenu.SelectedPlane == 0)
            {
                Planes[0].gameObject.SetActive(true);
                flightView.Target = Planes[0].gameObject;
                Planes[1].gameObject.SetActive(false);
                Planes[2].gameObject.SetActive(false);
                gameObject.GetComponent<GameUI>().play = Planes[0].gameObject.GetComponent<PlayerController>();
                gameObject.GetComponent<GameUI>().weapon = Planes[0].gameObject.GetComponent<PlayerController>().GetComponent<WeaponController>();
            }
            if (MainMenu.SelectedPlane == 1)
            {
                Planes[1].gameObject.SetActive(true);
                flightView.Target = Planes[1].gameObject;
                Planes[0].gameObject.SetActive(false);
                Planes[2].gameObject.SetActive(false);
                gameObject.GetComponent<GameUI>().play = Planes[1].gameObject.GetComponent<PlayerController>();
                gameObject.GetComponent<GameUI>().weapon = Planes[1].gameObject.GetComponent<PlayerController>().GetComponent<WeaponController>();
            }
            if (MainMenu.SelectedPlane == 2)
            {
                Planes[2].gameObject.SetActive(true);
                flightView.Target = Planes[2].gameObject;
                Planes[0].gameObject.SetActive(false);
                Planes[1].gameObject.SetActive(false);
                gameObject.GetComponent<GameUI>().play = Planes[2].gameObject.GetComponent<PlayerController>();
                gameObject.GetComponent<GameUI>().weapon = Planes[2].gameObject.GetComponent<PlayerController>().GetComponent<WeaponController>();
            }




        }
        // The minigun child of the current target is what the stunt camera keeps looking at in
        // Update; FlightView.Target must already be set at this point.
        lookAtObject = gameObject.GetComponent<FlightView>().Target.transform.FindChild("weapon_minigun").gameObject;
		
		
		// Load level
		if (!PrefabClone) {

            if (AttackLevelScript.Level == "FreePlay" && !setActive)
            {
                foreach (GameObject level in LevelsFreePLay)
                {
                    level.SetActive(true);
                }
                if (GamePlay)
                {
                    
                    GameObject.Find("Level").GetComponent<UnityEngine.UI.Text>().text = "FreePlay";
                    // FreePlay shows a reward of "0", matching AddScore, which adds nothing in
                    // FreePlay.
                    GameObject.Find("Reward").GetComponent<UnityEngine.UI.Text>().text = "0";
                }
                setActive = true;


            }

            if (AttackLevelScript.Level == "Easy" && !setActive)
            {
                foreach (GameObject level in LevelsEasy)
                {
                    level.SetActive(true);
                }
                if (GamePlay)
                {
                    GameObject.Find("Level").GetComponent<UnityEngine.UI.Text>().text = "Easy";
                }
                setActive = true;
            }
            if (AttackLevelScript.Level == "Normal" && !setActive)
            {
                foreach (GameObject level in LevelsNormal)
                {
                    level.SetActive(true);
                }
                if (GamePlay)
                {
                    GameObject.Find("Level").GetComponent<UnityEngine.UI.Text>().text = "Normal";
                }
                setActive = true;
            }
            if (AttackLevelScript.Level == "Hard" && !setActive)
            {
                foreach (GameObject level in LevelsHard)
                {
                    level.SetActive(true);
                }
                if (GamePlay)
                {
                    GameObject.Find("Level").GetComponent<UnityEngine.UI.Text>().text = "Hard";
                }
                setActive = true;
            }

        }

        // Anchor positions are copied as values, so camPositions keeps these points until
        // StuntCamera or CameraDie takes a fresh copy.
        if (GamePlay && gameObject.GetComponent<FlightView>().Target)
        {
            Cams.Add (gameObject.GetComponent<FlightView>().Target.transform.FindChild("RightCameraPosition").gameObject);
            Cams.Add (gameObject.GetComponent<FlightView>().Target.transform.FindChild("LeftCameraPosition").gameObject);

            camPositions.Add(new Vector3(Cams[0].transform.position.x, Cams[0].transform.position.y, Cams[0].transform.position.z));
            camPositions.Add(new Vector3(Cams[1].transform.position.x, Cams[1].transform.position.y, Cams[1].transform.position.z));
        }

        if (GamePlay)
        {
            // The stunt camera belongs to the player plane; StuntCamera and Update reach it
            // through this reference.
            StuntCameraObject = gameObject.GetComponent<FlightView>().Target.transform.FindChild("StuntCamera").gameObject;

        }

        // Fresh copies of the level prefabs are created under the holders. FreePlay and Easy raise
        // the ship 30 units above the Ships holder, Normal places it exactly at the holder, and
        // Hard parents both copies to Bases.
        if (PrefabClone)
        {
            if (AttackLevelScript.Level== "FreePlay")
            {
                GameObject backGround = Instantiate(LevelsFreePLay[0], new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                backGround.transform.parent = Bases.transform;
                backGround.transform.position = Bases.transform.position;
                GameObject backGroundShip = Instantiate(LevelsFreePLay[1], new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                backGroundShip.transform.parent = Ships.transform;
                backGroundShip.transform.position = new Vector3(Ships.transform.position.x, Ships.transform.position.y+30, Ships.transform.position.z);
                if (GamePlay)
                {

                    GameObject.Find("Level").GetComponent<UnityEngine.UI.Text>().text = "FreePlay";
                    GameObject.Find("Reward").GetComponent<UnityEngine.UI.Text>().text = "0";
                }
            }
            if (AttackLevelScript.Level == "Easy")
            {
                GameObject backGround = Instantiate(LevelsEasy[0], new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                backGround.transform.parent = Bases.transform;
                backGround.transform.position = Bases.transform.position;
                GameObject backGroundShip = Instantiate(LevelsEasy[1], new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                backGroundShip.transform.parent = Ships.transform;
                backGroundShip.transform.position = new Vector3(Ships.transform.position.x, Ships.transform.position.y + 30, Ships.transform.position.z);
                if (GamePlay)
                {
                    GameObject.Find("Level").GetComponent<UnityEngine.UI.Text>().text = "Easy";
                }
            }
            if (AttackLevelScript.Level == "Normal")
            {
                GameObject backGround = Instantiate(LevelsNormal[0], new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                backGround.transform.parent = Bases.transform;
                backGround.transform.position = Bases.transform.position;
                GameObject backGroundShip = Instantiate(LevelsNormal[1], new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                backGroundShip.transform.parent = Ships.transform;
                backGroundShip.transform.position = Ships.transform.position;
                if (GamePlay)
                {
                    GameObject.Find("Level").GetComponent<UnityEngine.UI.Text>().text = "Normal";
                }
            }
            if (AttackLevelScript.Level == "Hard")
            {
                GameObject backGround = Instantiate(LevelsHard[0], new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                backGround.transform.parent = Bases.transform;
                backGround.transform.position = Bases.transform.position;
                GameObject backGroundShip = Instantiate(LevelsHard[1], new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                backGroundShip.transform.parent = Bases.transform;
                backGroundShip.transform.position = Bases.transform.position;
                if (GamePlay)
                {
                    GameObject.Find("Level").GetComponent<UnityEngine.UI.Text>().text = "Hard";
                }
            }
        }


    }

    /// <summary>
    /// Awake runs before Start; resetting timeScale to 1 matters because timeScale is global and
    /// stays at 0 if the previous scene was left while paused.
    /// </summary>
    void Awake()
    {
        Time.timeScale = 1;

        if (GamePlay)
        {
            // Shows the helper image on the first two gameplay loads: no stored key reads 0, so it
            // is shown and 1 is saved; 1 shows it again and saves 2; from 2 on it stays hidden.
            if (PlayerPrefs.GetInt("HelperImage") < 2)
            {
                HelperImage.gameObject.SetActive(true);
                StartCoroutine(HelperImageCoroutine());
                PlayerPrefs.SetInt("HelperImage", (PlayerPrefs.GetInt("HelperImage") + 1));
            }
            else
            {
                HelperImage.gameObject.SetActive(false);
            }
        }
    }

    IEnumerator HelperImageCoroutine()
    {
        // WaitForSeconds uses scaled time, so the three seconds stop counting while timeScale is
        // 0.
        yield return new WaitForSeconds(3);
        HelperImage.gameObject.SetActive(false);
    }

    public void DestroyCam()
    {
        
    }
    public GameObject[] Fires;
    
    public Sprite[] fireButtonImages;

    public bool PrefabClone = false;

    private GameObject Ships;
    private GameObject Bases;

    /// <summary>
    /// Called by name from Update two seconds after an alert that found audioSource busy;
    /// audioClips needs an entry at index 9.
    /// </summary>
    public void InvokeSoundEnemy()
    {
        audioSource.PlayOneShot(audioClips[9]);
    }

    bool NitroPress;

    GameObject[] FighterEnemyPlane;
    /// <summary>
    /// Latches once an enemy starts attacking, so the radar switch and alert sound happen once per
    /// attack phase instead of every frame.
    /// </summary>
    bool AIAttacking;

    [HideInInspector]
    public bool LevelLoaded;

    private GameObject StuntCameraObject;

    /// <summary>
    /// True while a stunt camera cycle runs; StuntCamera refuses to start another while it is set.
    /// </summary>
    public bool StuntCam;

    private GameObject lookAtObject;

    void Update ()
	{

        if (GamePlay)
        {
            if (gameObject.GetComponent<FlightView>().Target)
            {
                // Keeps the stunt camera aimed at the minigun every frame its Camera component is
                // enabled.
                if (StuntCameraObject.GetComponent<Camera>().enabled)
                {
                    
                        StuntCameraObject.transform.LookAt(lookAtObject.transform);
  
                }
            }

            // Enemies are rescanned every frame until LevelLoaded is set. The radar and minimap
            // are switched back only when no enemy is turning or attacking.
            if ((GamePlay) && (LevelLoaded == false))
            {
                FighterEnemyPlane = GameObject.FindGameObjectsWithTag("Enemy");
                // Checked over all enemies first so the state of one entry cannot undo another's.
                // For example, with [attacking, idle] the idle entry reaches the else branch, but
                // enemyAttacking is true, so the radar stays on.
                bool enemyAttacking = System.Array.Exists(FighterEnemyPlane, e => e.GetComponent<AIController>() && (e.GetComponent<AIController>().AIState == AIState.Attacking || e.GetComponent<AIController>().AIState == AIState.TurnPosition));
                foreach (GameObject planesEnemy in FighterEnemyPlane)
                {
                    if (planesEnemy.gameObject.GetComponent<AIController>())
                    {
                        if (planesEnemy.gameObject.GetComponent<AIController>().AIState == AIState.Attacking || planesEnemy.gameObject.GetComponent<AIController>().AIState == AIState.TurnPosition)
                        {
                            if (!AIAttacking)
                            {
                                gameObject.GetComponent<FlightView>().Target.GetComponent<RadarSystem>().enabled = true;
                                // If another clip is already playing, the alert is deferred two
                                // seconds through InvokeSoundEnemy instead of starting on top of
                                // it.
                                if (audioSource.isPlaying)
                                {
                                    Invoke("InvokeSoundEnemy", 2);
                                }
                                else
                                {
                                    audioSource.PlayOneShot(audioClips[9]);
                                }
                                GameObject.Find("MiniMapCamera").GetComponent<Camera>().enabled = false;
                                AIAttacking = true;
                            }
                        }
                        else if (!enemyAttacking)
                        {
                            if (gameObject.GetComponent<FlightView>().Target)
                            {
                                gameObject.GetComponent<FlightView>().Target.GetComponent<RadarSystem>().enabled = false;
                                GameObject.Find("MiniMapCamera").GetComponent<Camera>().enabled = true;
                                AIAttacking = false;
                            }
                        }
                    }
                }
            }

            if ((GamePlay) && (gameObject.GetComponent<FlightView>().Target))
            {
                // Every target not named "ww2" has its JetEffect2 child stopped on every frame.
                if (gameObject.GetComponent<FlightView>().Target.gameObject.name != "ww2")
                {
                    gameObject.GetComponent<FlightView>().Target.transform.FindChild("JetEffect2").GetComponent<ParticleSystem>().Stop();
                }
            }
        }

        if (fireButtonPressed)
        {
            if (gameObject.GetComponent<FlightView>().Target)
            {
                flightView.Target.GetComponent<WeaponController>().LaunchWeapon();
                // For limited-ammo weapons the fire button fill shows Ammo over AmmoMax, so 6 of 8
                // gives 0.75. The press is then cleared, so each press fires once; weapons with
                // unlimited ammo keep firing every frame while held.
                if (!flightView.Target.GetComponent<WeaponController>().WeaponLists[flightView.Target.GetComponent<WeaponController>().CurrentWeapon].InfinityAmmo)
                {
                    GameObject.Find("FireButtonReloading").GetComponent<UnityEngine.UI.Image>().fillAmount = (float)flightView.Target.GetComponent<WeaponController>().WeaponLists[flightView.Target.GetComponent<WeaponController>().CurrentWeapon].Ammo / (float)flightView.Target.GetComponent<WeaponController>().WeaponLists[flightView.Target.GetComponent<WeaponController>().CurrentWeapon].AmmoMax;
                    fireButtonPressed = false;
                }
            }
        }

        if ((GamePlay) && (gameObject.GetComponent<FlightView>().Target))
        {
            // Bar width is HP over a maximum chosen by the target's name: 150 for "Fighter", 200
            // for "FighterF15" and 300 for "ww2". For example, HP 75 on "Fighter" gives 0.5; any
            // other name leaves the bar as it was.
            if (gameObject.GetComponent<FlightView>().Target.name == "Fighter")
            {
                HealthBar.rectTransform.localScale = new Vector3((float)flightView.Target.GetComponent<DamageManager>().HP/(float)150, HealthBar.rectTransform.localScale.y, HealthBar.rectTransform.localScale.z);
            }
            if (gameObject.GetComponent<FlightView>().Target.name == "FighterF15")
            {
                HealthBar.rectTransform.localScale = new Vector3((float)flightView.Target.GetComponent<DamageManager>().HP / (float)200, HealthBar.rectTransform.localScale.y, HealthBar.rectTransform.localScale.z);
            }
            if (gameObject.GetComponent<FlightView>().Target.name == "ww2")
            {
                HealthBar.rectTransform.localScale = new Vector3((float)flightView.Target.GetComponent<DamageManager>().HP / (float)300, HealthBar.rectTransform.localScale.y, HealthBar.rectTransform.localScale.z);
            }
        }

        if ((NitroPress) && (gameObject.GetComponent<FlightView>().Target))
        {

            // While nitro is held, SpeedUp runs every frame and the blur is held at full size 5.
            gameObject.GetComponent<FlightView>().Target.GetComponent<FlightSystem>().SpeedUp();
            CameraFilterPack_Blur_Focus.ChangeSize = 5.0f;
            nitro = 5.0f;
            GameObject.Find("JetEffect2").GetComponent<ParticleSystem>().Play();
        }
        
        if ((!NitroPress) && (GamePlay) && (gameObject.GetComponent<FlightView>().Target))
        {
            // After release the blur shrinks frame by frame, 5.0, 4.9, 4.8 and so on, until it is
            // no longer above 0.3, and is then pinned at 0.2 on each later frame.
            if (CameraFilterPack_Blur_Focus.ChangeSize > 0.3f)
            {
                nitro -= 0.1f;
                CameraFilterPack_Blur_Focus.ChangeSize = nitro;
                GameObject.Find("JetEffect2").GetComponent<ParticleSystem>().Stop();
            }
            else
            {
                CameraFilterPack_Blur_Focus.ChangeSize = 0.2f;
            }
        }

	}

	// Score utility
	public void AddScore( int score ) {

		// FreePlay never pays. Otherwise the score is added to cash, and rank rises only when the
		// new cash total is an exact multiple of 5000. For example, 4900 + 100 = 5000 raises it,
		// while 4950 + 100 = 5050 jumps past that mark without a raise.
		if (AttackLevelScript.Level != "FreePlay")
        {
            Score += score;
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + score);
            GameObject.Find("CurrencyText").GetComponent<UnityEngine.UI.Text>().text = PlayerPrefs.GetInt("cash").ToString();

            if (PlayerPrefs.GetInt("cash") % 5000 == 0)
            {
                // Easy can raise rank only while it is below 4 and Normal while below 8; Hard has
                // no cap.
                if ((AttackLevelScript.Level == "Easy") && (PlayerPrefs.GetInt("rank") < 4))
                {
                    PlayerPrefs.SetInt("rank", PlayerPrefs.GetInt("rank") + 1);
                }
                if ((AttackLevelScript.Level == "Normal") && (PlayerPrefs.GetInt("rank") < 8))
                {
                    PlayerPrefs.SetInt("rank", PlayerPrefs.GetInt("rank") + 1);
                }
                if ((AttackLevelScript.Level == "Hard"))
                {
                    PlayerPrefs.SetInt("rank", PlayerPrefs.GetInt("rank") + 1);
                }
            }

            Killed++;
        }
	}

	void OnGUI() {
		
	}
	
	// Game Over
	public void GameOver() {
		
		// GameUI.OnGUI reacts to the GAMEOVER mode by deactivating the player and showing the
		// game-over panel.
		GameObject.Find("HeightWarning").GetComponent<UnityEngine.UI.Image>().enabled = false;
		GameObject.Find("MissionComplete").GetComponent<UnityEngine.UI.Image>().enabled = false;
		GameUI game	= (GameUI)FindObjectOfType(typeof(GameUI));
		if (game) {
			game.Mode		= (int)GameMode.GAMEOVER;
		}
	}

	// Fire
	public void FireButtonDown()
	{
        if (gameObject.GetComponent<FlightView>().Target)
        {
            // Before any weapon button has been pressed, firing always uses weapon 0.
            if (!weaponSelected)
            {
                flightView.Target.GetComponent<WeaponController>().CurrentWeapon = 0;
            }
            fireButtonPressed = true;
        }
    }
	public void FireButtonUp()
	{
		fireButtonPressed = false;
	}



    /// <summary>
    /// Fires[i] shows sprite i when its weapon is selected and sprite i+3 otherwise: gun, missile
    /// and bomb map to 0, 1 and 2. The gun sets the reload fill to 1 without reading ammo.
    /// </summary>
    public void GunButton ()
    {
        if (flightView.Target)
        {
            flightView.Target.GetComponent<WeaponController>().CurrentWeapon = 0;
            weaponSelected = true;
            GameObject.Find("FireButtonReloading").GetComponent<UnityEngine.UI.Image>().fillAmount = 1;
            Fires[0].GetComponent<UnityEngine.UI.Image>().sprite = fireButtonImages[0];
            Fires[1].GetComponent<UnityEngine.UI.Image>().sprite = fireButtonImages[4];
            Fires[2].GetComponent<UnityEngine.UI.Image>().sprite = fireButtonImages[5];
        }
      
       
    }

	public void MissileButton ()
	{
        if (flightView.Target)
        {
            // Selecting the missile also refreshes the fill from its ammo at once, rather than
            // waiting for the next shot.
            flightView.Target.GetComponent<WeaponController>().CurrentWeapon = 1;
            weaponSelected = true;
            Fires[1].GetComponent<UnityEngine.UI.Image>().sprite = fireButtonImages[1];
            Fires[0].GetComponent<UnityEngine.UI.Image>().sprite = fireButtonImages[3];
            Fires[2].GetComponent<UnityEngine.UI.Image>().sprite = fireButtonImages[5];

            if (!flightView.Target.GetComponent<WeaponController>().WeaponLists[flightView.Target.GetComponent<WeaponController>().CurrentWeapon].InfinityAmmo)
            {
                GameObject.Find("FireButtonReloading").GetComponent<UnityEngine.UI.Image>().fillAmount = (float)flightView.Target.GetComponent<WeaponController>().WeaponLists[flightView.Target.GetComponent<WeaponController>().CurrentWeapon].Ammo / (float)flightView.Target.GetComponent<WeaponController>().WeaponLists[flightView.Target.GetComponent<WeaponController>().CurrentWeapon].AmmoMax;
                fireButtonPressed = false;
            }
        }
    }

	/// <summary>
	/// Selects weapon index 3 and refreshes the fill, but leaves the Fires sprites unchanged.
	/// </summary>
	public void RocketButton ()
	{
        if (flightView.Target)
        {
            flightView.Target.GetComponent<WeaponController>().CurrentWeapon = 3;
            if (!flightView.Target.GetComponent<WeaponController>().WeaponLists[flightView.Target.GetComponent<WeaponController>().CurrentWeapon].InfinityAmmo)
            {
                GameObject.Find("FireButtonReloading").GetComponent<UnityEngine.UI.Image>().fillAmount = (float)flightView.Target.GetComponent<WeaponController>().WeaponLists[flightView.Target.GetComponent<WeaponController>().CurrentWeapon].Ammo / (float)flightView.Target.GetComponent<WeaponController>().WeaponLists[flightView.Target.GetComponent<WeaponController>().CurrentWeapon].AmmoMax;
                fireButtonPressed = false;
            }
            weaponSelected = true;
        }
    }

	public void BombButton ()
	{
        if (flightView.Target)
        {
            // The bomb is weapon index 2 and uses the sprite scheme described for the gun button.
            flightView.Target.GetComponent<WeaponController>().CurrentWeapon = 2;
            weaponSelected = true;

            if (!flightView.Target.GetComponent<WeaponController>().WeaponLists[flightView.Target.GetComponent<WeaponController>().CurrentWeapon].InfinityAmmo)
            {
                GameObject.Find("FireButtonReloading").GetComponent<UnityEngine.UI.Image>().fillAmount = (float)flightView.Target.GetComponent<WeaponController>().WeaponLists[flightView.Target.GetComponent<WeaponController>().CurrentWeapon].Ammo / (float)flightView.Target.GetComponent<WeaponController>().WeaponLists[flightView.Target.GetComponent<WeaponController>().CurrentWeapon].AmmoMax;
                fireButtonPressed = false;
            }
            Fires[2].GetComponent<UnityEngine.UI.Image>().sprite = fireButtonImages[2];
            Fires[1].GetComponent<UnityEngine.UI.Image>().sprite = fireButtonImages[4];
            Fires[0].GetComponent<UnityEngine.UI.Image>().sprite = fireButtonImages[3];
        }
    }

    /// <summary>
    /// Forwards to the LevelManager on currentBase, which must be assigned before the play or skip
    /// button is used.
    /// </summary>
    public void callLevelPlay()
    {
        currentBase.GetComponent<LevelManager>().PlayButtonClick();
    }

    public void callLevelSkip()
    {
        currentBase.GetComponent<LevelManager>().SkipButtonClick();
    }

    /// <summary>
    /// Has an effect only when a target exists; Update then applies nitro every frame until NitroUp
    /// clears the flag.
    /// </summary>
    public void callNitrous()
    {
        if (gameObject.GetComponent<FlightView>().Target)
        {
            NitroPress = true;
        }
    }

    public void NitroUp()
    {
        NitroPress = false;
    }

    /// <summary>
    /// Does nothing while a cycle is running or FlightView reports stuntPerformed. Otherwise it
    /// enables the stunt camera, copies both anchor positions and places the camera at one of them;
    /// Random.Range(0, 2) on ints yields 0 or 1. CameraDie is scheduled five seconds later.
    /// </summary>
    public void StuntCamera()
    {
        if ((!StuntCam) && !(gameObject.GetComponent<FlightView>().stuntPerformed))
        {
            StuntCameraObject.GetComponent<Camera>().enabled = true;
            StuntCam = true;
            camPositions[0] = new Vector3(Cams[0].transform.position.x, Cams[0].transform.position.y, Cams[0].transform.position.z);
            camPositions[1] = new Vector3(Cams[1].transform.position.x, Cams[1].transform.position.y, Cams[1].transform.position.z);
            StuntCameraObject.transform.position = camPositions[UnityEngine.Random.Range(0, 2)];
            Invoke("CameraDie", 5);
        }
    }

    /// <summary>
    /// Clears StuntCam and calls StuntCamera again. As long as the target exists and stuntPerformed
    /// stays false, the camera therefore jumps to a random anchor every five seconds, and neither
    /// method turns it off.
    /// </summary>
    public void CameraDie()
    {
        if (gameObject.GetComponent<FlightView>().Target)
        {
            camPositions[0] = new Vector3(Cams[0].transform.position.x, Cams[0].transform.position.y, Cams[0].transform.position.z);
            camPositions[1] = new Vector3(Cams[1].transform.position.x, Cams[1].transform.position.y, Cams[1].transform.position.z);
            StuntCam = false;
            StuntCamera();
        }
    }
	
}
