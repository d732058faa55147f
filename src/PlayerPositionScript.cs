/*
 * Places the plane at a random entry of positions on start. Every frame it drives the HUD from the
 * transform: the altitude label, the Pointer and Compas rotations, and a low-altitude warning with
 * a single sound.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class PlayerPositionScript : MonoBehaviour
{

    private GameObject Pointer, Compas, Height;
    private string planeHeight;
    private Image HeightWarning;
    public List<Vector3> positions;
    private GameObject PlaneExists;
    private GameManager game;
    private AudioSource audioSource;
    private bool playSound;
    private int pos;
    // Use this for initialization
    void Start()
    {
        audioSource = GameObject.Find("Hearts").GetComponent<AudioSource>();
        game = (GameManager)FindObjectOfType(typeof(GameManager));
        Pointer = GameObject.Find("Pointer");
        Compas = GameObject.Find("Compas");
        Height = GameObject.Find("Height");
        HeightWarning = GameObject.Find("HeightWarning").GetComponent<Image>();

        // Random.Range with ints excludes the upper bound and gives 0 to Count-1, so positions
        // must hold at least one entry.
        pos = Random.Range(0, positions.Count);
        transform.position = positions[pos];
        PlaneExists = GameObject.Find("FlightCamera").GetComponent<FlightView>().Target;

    }

    // Update is called once per frame
    void Update()
    {
        // Altitude is world height times 10, truncated: y 123.7 gives 1237 ft.
        planeHeight = "" + (int)(transform.position.y * 10) + " ft";


        Pointer.transform.position = new Vector3(transform.position.x, transform.position.y, transform.position.z);
        Pointer.transform.eulerAngles = new Vector3(90, 324 + transform.eulerAngles.y, 0);

        Compas.transform.eulerAngles = new Vector3(90, transform.eulerAngles.y, 0);
        Height.GetComponent<Text>().text = planeHeight;
        // At or below 1000 ft (y 100) the warning shows. playSound limits the sound to once per
        // descent and is cleared after climbing back above.
        if (transform.position.y * 10 <= 1000)
        {
            HeightWarning.enabled = true;
            if (!playSound)
            {
                audioSource.PlayOneShot(game.audioClips[7]);
                playSound = true;
            }
        }
        else
        {
            HeightWarning.enabled = false;
            playSound = false;
        }
    }
}
