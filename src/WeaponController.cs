using UnityEngine;

/// <summary>
/// Holds a plane's launchers and fires the current one at the nearest object tagged TargetTag.
/// </summary>
public class WeaponController : MonoBehaviour
{
	public WeaponLauncher[] WeaponLists;
	public int CurrentWeapon;
	public string TargetTag = "Enemy";

	public void LaunchWeapon ()
	{
		WeaponLists [CurrentWeapon].Shoot (TargetTag);
	}
}
