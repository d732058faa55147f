/*
 * Drives the plane selection menu. Next and Previous move playerIndex through Planes, point the
 * FlightView camera at the chosen plane, and show its settings panel and, for an unsold plane, its
 * price button. Cash and ownership live in PlayerPrefs under cash, Plane2Sold and Plane3Sold; the
 * purchase handlers write them and PlayButton reads them. PlayButton copies the index into the
 * static SelectedPlane, which keeps its value after the scene change, and loads
 * AttackLevelSelection only for an owned plane.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour
{
    public  GameObject  FlightCamera;
    /// <summary>
    /// Index shared by Planes, planeSettings and FrontCameras. The switch methods address
    /// planeSettings 0 to 2 by fixed index, so three planes are expected.
    /// </summary>
    private int playerIndex;
    public GameObject[] Planes;
    public GameObject[] FrontCameras;
    public static int SelectedPlane;
    public Image[] planeSettings;
    public Button[] planePrices; //0 is for model 1 price, 1 is for model 2 price

    /// <summary>
    /// Counts presses of the currency button; see myCurrencyBtn.
    /// </summary>
    private int cheatCount;

	// Use this for initialization
    void Start()
    {
        GPA.Instance.ShowAd(0);
      // PlayerPrefs.GetInt returns 0 for a key never set, so a new player shows rank and cash 0,
      // and planes 1 and 2 count as unsold.
      GameObject.Find("RankText").GetComponent<Text>().text = PlayerPrefs.GetInt("rank").ToString();
      GameObject.Find("CurrencyText").GetComponent<Text>().text = PlayerPrefs.GetInt("cash").ToString();
        
    }

	// Update is called once per frame
	void Update ()
    {
        // Re-read every frame so a purchase or currency bonus shows at once without other refresh
        // code.
        GameObject.Find("CurrencyText").GetComponent<Text>().text = PlayerPrefs.GetInt("cash").ToString();
        if (Input.GetKey(KeyCode.Escape))
        {
            Application.Quit();
        }
             
    }

    public void PlayButton()
    {
        // Plane 0 always loads. Planes 1 and 2 load only when their Sold flag is 1, so pressing
        // Play on an unsold plane does nothing.
        SelectedPlane = playerIndex;

        if (SelectedPlane == 1 && PlayerPrefs.GetInt("Plane2Sold") == 1)
        {
            SceneManager.LoadScene("AttackLevelSelection");
        }
        if (SelectedPlane == 2 && PlayerPrefs.GetInt("Plane3Sold") == 1)
        {
            SceneManager.LoadScene("AttackLevelSelection");
        }
        if (SelectedPlane == 0)
        {
           
            SceneManager.LoadScene("AttackLevelSelection");
        }
    }
    public void NextButton()
    {
        // The front cameras are turned off first so the view returns to FlightCamera, which then
        // follows the new target.
        foreach (GameObject Cam in FrontCameras)
        {
            Cam.gameObject.GetComponent<Camera>().enabled = false;
        }   
        FlightCamera.GetComponent<FlightView>().Target = SwitchPlayerNext();      
    }

    public void PreviousButton()
    {
        foreach (GameObject Cam in FrontCameras)
        {
            Cam.gameObject.GetComponent<Camera>().enabled = false;
        }
        FlightCamera.GetComponent<FlightView>().Target = SwitchPlayerPrevious();
    }


    /// <summary>
    /// Example with three planes: index 2 becomes 3, wraps to 0 and hides both price buttons; index
    /// 0 becomes 1 and shows price button 0 while Plane2Sold is 0.
    /// </summary>
    GameObject SwitchPlayerNext()
    {
        planeSettings[0].gameObject.SetActive(false);
        planeSettings[1].gameObject.SetActive(false);
        planeSettings[2].gameObject.SetActive(false);
        playerIndex++;
        if (playerIndex >= Planes.Length)
        {
            playerIndex = 0;
            planePrices[0].gameObject.SetActive(false);//deactive price canvas
            planePrices[1].gameObject.SetActive(false);//deactive price canvas
        }
        // planePrices[0] belongs to plane 1 and planePrices[1] to plane 2; once a plane is sold,
        // both buttons are hidden for it.
        if (playerIndex == 1 && PlayerPrefs.GetInt("Plane2Sold") == 0)
        {
            planePrices[0].gameObject.SetActive(true);
            planePrices[1].gameObject.SetActive(false);
        }
        if (playerIndex == 2 && PlayerPrefs.GetInt("Plane3Sold") == 0)
        {
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(true);
        }
        if (playerIndex == 1 && PlayerPrefs.GetInt("Plane2Sold") == 1)
        {
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(false);
        }
        if (playerIndex == 2 && PlayerPrefs.GetInt("Plane3Sold") == 1)
        {
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(false);
        }
        planeSettings[playerIndex].gameObject.SetActive(true);
        return Planes[playerIndex].gameObject;
    }

    GameObject SwitchPlayerPrevious()
    {
        planeSettings[0].gameObject.SetActive(false);
        planeSettings[1].gameObject.SetActive(false);
        planeSettings[2].gameObject.SetActive(false);
        // Going back from 0 sets 3 so the decrement lands on 2, the last plane; from 1 it lands on
        // 0, which hides both price buttons.
        if (playerIndex == 0)
        {
            playerIndex = 3;
        }
        playerIndex--;
        if (playerIndex <= 0)
        {
            playerIndex = 0;
            planePrices[0].gameObject.SetActive(false);//deactive price canvas
            planePrices[1].gameObject.SetActive(false);//deactive price canvas
        }
        planeSettings[playerIndex].gameObject.SetActive(true);
        if (playerIndex == 1 && PlayerPrefs.GetInt("Plane2Sold") == 0)
        {
            planePrices[0].gameObject.SetActive(true);
            planePrices[1].gameObject.SetActive(false);
        }
        if (playerIndex == 2 && PlayerPrefs.GetInt("Plane3Sold") == 0)
        {
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(true);
        }
        if (playerIndex == 1 && PlayerPrefs.GetInt("Plane2Sold") == 1)
        {
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(false);
        }
        if (playerIndex == 2 && PlayerPrefs.GetInt("Plane3Sold") == 1)
        {
            planePrices[0].gameObject.SetActive(false);
            planePrices[1].gameObject.SetActive(false);
        }
        return Planes[playerIndex].gameObject;
    }

    /// <summary>
    /// Toggles the front camera that matches the plane FlightCamera follows, after turning the
    /// other two off. With Planes[1] targeted, one press turns FrontCameras[1] on and the next
    /// turns it off. A target that is none of the three planes changes nothing.
    /// </summary>
    public void SwitchCameras()
    {      

        if (FlightCamera.GetComponent<FlightView>().Target == Planes[0].gameObject)
        {
           
            if (FrontCameras[1].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[1].gameObject.GetComponent<Camera>().enabled = false;
            }
            if (FrontCameras[2].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[2].gameObject.GetComponent<Camera>().enabled = false;
            }

            if (!FrontCameras[0].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[0].gameObject.GetComponent<Camera>().enabled = true;
            }
            else if (FrontCameras[0].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[0].gameObject.GetComponent<Camera>().enabled = false;
            }         
        }

        if (FlightCamera.GetComponent<FlightView>().Target == Planes[1].gameObject)
        {
            if (FrontCameras[0].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[0].gameObject.GetComponent<Camera>().enabled = false;
            }
            if (FrontCameras[2].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[2].gameObject.GetComponent<Camera>().enabled = false;
            }

            if (!FrontCameras[1].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[1].gameObject.GetComponent<Camera>().enabled = true;
            }
            else if (FrontCameras[1].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[1].gameObject.GetComponent<Camera>().enabled = false;
            }
        }

        if (FlightCamera.GetComponent<FlightView>().Target == Planes[2].gameObject)
        {
            if (FrontCameras[0].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[0].gameObject.GetComponent<Camera>().enabled = false;
            }
            if (FrontCameras[1].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[1].gameObject.GetComponent<Camera>().enabled = false;
            }

            if (!FrontCameras[2].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[2].gameObject.GetComponent<Camera>().enabled = true;
            }
            else if (FrontCameras[2].gameObject.GetComponent<Camera>().enabled)
            {
                FrontCameras[2].gameObject.GetComponent<Camera>().enabled = false;
            }
        }

    }

    /// <summary>
    /// Buys plane 1 for 5000 cash. With 6200 the balance becomes 1200, the price button hides and
    /// Plane2Sold becomes 1; below 5000 nothing changes.
    /// </summary>
    public void btnPlane2Price()
    {
        Debug.Log("priceClicked");
        if ( PlayerPrefs.GetInt("cash") >= 5000)
        {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 5000);
            planePrices[0].gameObject.SetActive(false);
            PlayerPrefs.SetInt("Plane2Sold", 1);
        }
    }

    /// <summary>
    /// Same purchase for plane 2 at 7500, setting Plane3Sold.
    /// </summary>
    public void btnPlane3Price()
    {
        if (PlayerPrefs.GetInt("cash") >= 7500)
        {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - 7500);
            planePrices[1].gameObject.SetActive(false);
            PlayerPrefs.SetInt("Plane3Sold", 1);
        }
    }

    /// <summary>
    /// Every tenth press (10, 20, 30, and so on) adds 1000 to the stored cash; other presses only
    /// count.
    /// </summary>
    public void myCurrencyBtn()
    {
        cheatCount++;
        if (cheatCount % 10 == 0)
        {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 1000);
        }
    }
}
