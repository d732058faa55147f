using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Holds a sphere collider reference; its Update does no work.
/// </summary>
public class AARangeEntered : MonoBehaviour
{
	public SphereCollider Radius;
	// Update is called once per frame
	void Update ()
	{
	}
}
