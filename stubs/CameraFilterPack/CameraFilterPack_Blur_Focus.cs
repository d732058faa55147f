// Plain stand-in for the camera filter pack's focus-blur image effect: nothing is rendered, the
// blur size is only kept.
using UnityEngine;

public class CameraFilterPack_Blur_Focus : MonoBehaviour
{
	public static float ChangeSize;
}
