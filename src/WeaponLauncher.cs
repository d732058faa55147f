using UnityEngine;

/// <summary>
/// One weapon: each shot takes one from Ammo unless InfinityAmmo and hits the nearest target in
/// Range whose HP is above 0. At 0 ammo it reloads, ReloadingProcess going from 1 down to 0 over
/// ReloadTime.
/// </summary>
public class WeaponLauncher : MonoBehaviour
{
	public bool InfinityAmmo;
	public int Ammo = 10, AmmoMax = 10;
	public float ReloadingProcess;
	public float ReloadTime = 3;
	public int Damage = 10;
	public float Range = 1500;

	void Update ()
	{
		if (ReloadingProcess > 0) {
			ReloadingProcess -= Time.deltaTime / ReloadTime;
			if (ReloadingProcess <= 0) {
				ReloadingProcess = 0;
				Ammo = AmmoMax;
			}
		}
	}

	public void Shoot (string targetTag)
	{
		if (!InfinityAmmo && Ammo <= 0) {
			return;
		}
		if (!InfinityAmmo && --Ammo == 0) {
			ReloadingProcess = 1;
		}
		GameObject nearest = null;
		float nearestDistance = Range;
		foreach (GameObject target in GameObject.FindGameObjectsWithTag (targetTag)) {
			float distance = Vector3.Distance (transform.position, target.transform.position);
			DamageManager damage = target.GetComponent<DamageManager> ();
			if (distance <= nearestDistance && damage && damage.HP > 0) {
				nearest = target;
				nearestDistance = distance;
			}
		}
		if (nearest) {
			nearest.GetComponent<DamageManager> ().HP -= Damage;
		}
	}
}
