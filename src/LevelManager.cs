/*
 * Runs one mission zone centred on this object, polled every frame from Update with physics sphere
 * queries for a collider tagged Player on layer 10. Coming within 4000 units marks the zone
 * entered, writes the reward label from this object's tag and plays the intro panels.
 * PlayButtonClick or SkipButtonClick then decides whether the mission runs. While play is set,
 * each frame shows the out-of-zone warning and counts enemies within 4000 units, and when none
 * remain the completion effects fire once. Moving beyond 4500 units resets the flags and HUD so
 * the zone can be entered again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour
{
/// <summary>
/// These flags, with skip, form the zone's state. Update reads them in a fixed order each frame, so
/// a flag changed by one block is seen by the blocks below it in the same frame.
/// </summary>
private bool warZoneEntered, play, animPlay, MissionCompleted;
private GameObject newobj;
private bool skip;
public GameObject[] planes;
private bool countEnemy;
/// <summary>
/// totalEnemy keeps the largest enemy count seen by checkEnemiesLeft, and enemyLeft holds the count
/// from the current scan; enemyCounter is only logged.
/// </summary>
private int enemyCounter,totalEnemy,enemyLeft;
private AudioSource audioSource;
private GameManager game;
private GameObject FlightCam;
/// <summary>
/// Limits the out-of-zone sound to one play per visit; it is cleared only when the zone is left.
/// </summary>
private bool playaudio;

    void Start()
    {
        // GameObject.Find returns only active objects, so FlightCamera and Hearts must be active
        // when Start runs or later uses of these fields fail with a null reference.
        FlightCam = GameObject.Find("FlightCamera").gameObject;
        audioSource = GameObject.Find("Hearts").GetComponent<AudioSource>(); 
        game = (GameManager)FindObjectOfType(typeof(GameManager));
        }

    void Update()
    {

        if (!warZoneEntered)
        {
            Collider[] hitColliders = Physics.OverlapSphere(transform.position, 4000f);
            foreach (Collider c in hitColliders)
            {
                // The !warZoneEntered test inside the loop stops a second matching collider in the
                // same scan from repeating the entry work.
                if (c.tag == "Player" && c.gameObject.layer == 10 && !warZoneEntered)
                {
                    GameObject.Find("FlightCamera").GetComponent<GameManager>().currentBase = this.gameObject;
                    GameObject.Find("FlightCamera").GetComponent<GameManager>().LevelLoaded = true;
                    // A tag not listed below leaves the Reward label as it was; Normal3 and Hard1
                    // both show 4250.
                    if (gameObject.tag == "Easy1")
                    {
                        GameObject.Find("Reward").GetComponent<Text>().text = "2250";
                    }
                    if (gameObject.tag == "Easy2")
                    {
                        GameObject.Find("Reward").GetComponent<Text>().text = "2750";
                    }
                    if (gameObject.tag == "Easy3")
                    {
                        GameObject.Find("Reward").GetComponent<Text>().text = "3000";
                    }
                    if (gameObject.tag == "Normal1")
                    {
                        GameObject.Find("Reward").GetComponent<Text>().text = "3000";
                    }
                    if (gameObject.tag == "Normal2")
                    {
                        GameObject.Find("Reward").GetComponent<Text>().text = "3250";
                    }
                    if (gameObject.tag == "Normal3")
                    {
                        GameObject.Find("Reward").GetComponent<Text>().text = "4250";
                    }
                    if (gameObject.tag == "Hard1")
                    {
                        GameObject.Find("Reward").GetComponent<Text>().text = "4250";
                    }
                    if (gameObject.tag == "Hard2")
                    {
                        GameObject.Find("Reward").GetComponent<Text>().text = "5000";
                    }
                    if (gameObject.tag == "Hard3")
                    {
                        GameObject.Find("Reward").GetComponent<Text>().text = "5500";
                    }
                  
                    
                        // animPlay makes the block below play the intro in this same frame, once
                        // per entry, because warZoneEntered now blocks this branch.
                        animPlay = true;
                        warZoneEntered = true;
                    
                 
                }
            }
        }
        if (animPlay)
        {         
            GameObject.Find("Warning").GetComponent<Image>().enabled = false;
            GameObject.Find("Objectives").gameObject.GetComponent<Animation>().Play();
            GameObject.Find("BottomBar").gameObject.GetComponent<Animation>().Play();
            GameObject.Find("NewMission").gameObject.GetComponent<Image>().enabled = true;
            // Plays clip index 4 of GameManager.audioClips; NewMissionHide hides the NewMission
            // image one second later.
            audioSource.PlayOneShot(game.audioClips[4]);
            StartCoroutine(NewMissionHide());
            animPlay = false;
        }

        // Leaving uses a 4500 radius while entry uses 4000. A player at 4200 units therefore stays
        // in the zone and, if playing, sees the warning from the block below; this reset runs only
        // past 4500.
        if (warZoneEntered && !checkInBase())
        {
            Debug.Log("bla bla bla");

            warZoneEntered = false;

            GameObject.Find("FlightCamera").GetComponent<GameManager>().LevelLoaded = false;
            gameObject.transform.parent.FindChild("Sphere").gameObject.SetActive(true);          
            gameObject.transform.parent.FindChild("arrow").gameObject.SetActive(true);
            GameObject.Find("Warning").GetComponent<Image>().enabled = false;
            
            GameObject.Find("EnemyCount").GetComponent<Text>().enabled = false;


            playaudio = false;
            FlightCam.GetComponent<FlightView>().Target.GetComponent<RadarSystem>().enabled = false;
            GameObject.Find("MiniMapCamera").GetComponent<Camera>().enabled = true;
           
            // When neither button was pressed the panels are still shown, so their back animations
            // are played here; after Play or Skip the handler has already played them.
            if (!play && !skip)
            {
                GameObject.Find("Objectives").gameObject.GetComponent<Animation>().Play("ObjectiveAnimationBack");
                GameObject.Find("BottomBar").gameObject.GetComponent<Animation>().Play("BottomBarAnimDown");
                skip = false;
            }
            // Entered again, the zone waits for Play or Skip and can be completed once more.
            play = skip = MissionCompleted = false;
        }
        // Runs only after PlayButtonClick set play. The warning image follows checkInWarZone every
        // frame, while the sound plays once until playaudio is cleared on leaving.
        if (warZoneEntered && play && !MissionCompleted)
        {
            if (!checkInWarZone())
        {
                GameObject.Find("Warning").GetComponent<Image>().enabled = true;
                if (!playaudio)
                {
                    Debug.Log("Log");
                    audioSource.PlayOneShot(game.audioClips[6]);
                    playaudio = true;
                }
    
            }
            else
            {          
                GameObject.Find("Warning").GetComponent<Image>().enabled = false;
            }

        }
        if (!MissionCompleted && warZoneEntered && play)
        {
            // The mission is complete once no enemy is left in range.
            if (!checkEnemiesLeft())
            {
                GameObject.Find("MissionComplete").GetComponent<Image>().enabled = true;
                // If another sound is still playing, the completion clip starts two seconds later
                // through Invoke. Invoke finds MissionCompleteInvoke by name, so renaming that
                // method breaks this call.
                if (audioSource.isPlaying)
                {
                    Invoke("MissionCompleteInvoke", 2);
                }
                else
                {
                    audioSource.PlayOneShot(game.audioClips[3]);
                }
                GameObject.Find("EnemyCount").GetComponent<Text>().enabled = false;
               
                    GPA.Instance.ShowAd(1);
                  
                // MissionCompleteHide hides the image after one second; the sphere turned off
                // below is shown again only when the zone is left.
                StartCoroutine(MissionCompleteHide());
                // Set after the effects so this block runs only once per visit to the zone.
                MissionCompleted = true;
                GameObject.Find("MiniMapCamera").GetComponent<Camera>().enabled = true;
                gameObject.transform.parent.FindChild("Sphere").gameObject.SetActive(false);
                FlightCam.GetComponent<FlightView>().Target.GetComponent<RadarSystem>().enabled = false;
            }
        }
    }

     public void MissionCompleteInvoke()
    {
        audioSource.PlayOneShot(game.audioClips[3]);
    }

    /// <summary>
    /// Scans colliders within 4000 units, updates the Destroyed label and returns true when any
    /// collider is tagged Enemy. On the first call countEnemy is false, so totalEnemy follows the
    /// running count; on later calls it only grows. Example: 5 enemies on the first call give
    /// totalEnemy 5 and Destroyed:0/5; a later scan finding 3 gives enemyLeft 3 and Destroyed:2/5.
    /// </summary>
    bool  checkEnemiesLeft()
    {
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, 4000f);
        foreach (Collider c in hitColliders)
        {
            if (!countEnemy)
            {
                totalEnemy = enemyLeft;
            }
            if (c.tag == "Enemy")
            {
               enemyLeft++;
            }
            if (totalEnemy < enemyLeft)
            {
                totalEnemy = enemyLeft;
            }
  
            // The label is rewritten for each collider, so the text left after the loop uses the
            // full count; with no colliders in range it is not touched.
            GameObject.Find("EnemyCount").GetComponent<Text>().enabled = true;
            GameObject.Find("EnemyCount").GetComponent<Text>().text = "Destroyed:"+ (totalEnemy-enemyLeft) +"/"+totalEnemy;
        }
        // enemyLeft is reset so the next call counts from zero. countEnemy is not cleared in this
        // class, so totalEnemy keeps its value across later visits.
        countEnemy = true;
        enemyLeft = 0;

        foreach (Collider c in hitColliders)
        {

            if (c.tag == "Enemy")
            {
             
                return true;

            }
        }
        return false;
    }

    IEnumerator MissionCompleteHide()
    {       
        yield return new WaitForSeconds(1);
        GameObject.Find("MissionComplete").GetComponent<Image>().enabled = false;

    }

    IEnumerator NewMissionHide()
    {
        yield return new WaitForSeconds(1);
        GameObject.Find("NewMission").gameObject.GetComponent<Image>().enabled = false;

    }


    /// <summary>
    /// Same player test as checkInWarZone, but with the larger 4500 radius that decides leaving.
    /// </summary>
    bool checkInBase()
    {
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, 4500f);
        foreach (Collider c in hitColliders)
        {

            if (c.tag == "Player" && c.gameObject.layer == 10)
            {
                return true;
             
            }
        }
        return false;
    }
    bool checkInWarZone()
    {
        Collider[] hitColliders = Physics.OverlapSphere(transform.position, 4000f); 
        foreach (Collider c in hitColliders)
        {
            
            if (c.tag == "Player" && c.gameObject.layer == 10)
            {
               
                return true;
    
            }
        }
        return false;
    }



    /// <summary>
    /// Activates this object's children and their direct children, two levels only. It then turns
    /// on radar for the FlightView target and hides the arrow and minimap; setting play lets Update
    /// run the warning and completion checks.
    /// </summary>
    public void PlayButtonClick()
    {
               foreach (Transform tr in transform)
               {
                   tr.gameObject.SetActive(true);
                   if (tr.transform.childCount > 0)
                   {
                       foreach (Transform trn in tr)
                       {
                           trn.gameObject.SetActive(true);
                       }                     
                   }                 
               }           

            FlightCam.GetComponent<FlightView>().Target.GetComponent<RadarSystem>().enabled = true;
            gameObject.transform.parent.FindChild("arrow").gameObject.SetActive(false);
            GameObject.Find("MiniMapCamera").GetComponent<Camera>().enabled = false;
            GameObject.Find("BottomBar").gameObject.GetComponent<Animation>().Play("BottomBarAnimDown");
            GameObject.Find("Objectives").gameObject.GetComponent<Animation>().Play("ObjectiveAnimationBack");
            play = true;
            Debug.Log("Enemies :" + enemyCounter);
    }
    public void SkipButtonClick()
    {
        // skip stays true until the zone is left, so leaving does not replay the panel animations.
        skip = true;
        // With play cleared, the warning and completion checks in Update stay off for the rest of
        // this visit.
        play = false;
        GameObject.Find("BottomBar").gameObject.GetComponent<Animation>().Play("BottomBarAnimDown");
        GameObject.Find("Objectives").gameObject.GetComponent<Animation>().Play("ObjectiveAnimationBack");
    }

}
