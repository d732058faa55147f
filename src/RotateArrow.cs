using UnityEngine;

public class RotateArrow : MonoBehaviour {

    float rotationsPerMinute ;
    // Use this for initialization
    void Start()
    {
        rotationsPerMinute = 0.3f;
    }

    // Update is called once per frame
    void Update()
    {
        // Coins and hearts spin about the vertical axis, other objects about Z, both at 270
        // degrees per second; rotationsPerMinute is not used.
        if (gameObject.name == "Coin" || gameObject.name=="Heart")
        {
            transform.Rotate(new Vector3(0, 270, 0) * Time.deltaTime);
        }
        else
        {
            transform.Rotate(new Vector3(0, 0, 270) * Time.deltaTime);
        }
    }
}
