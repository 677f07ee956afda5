using UnityEngine;

/// <summary>
/// One of GunShooter's guns: each shot uses a round and launches through the MuffGenerator on its
/// object.
/// </summary>
public class WeaponLauncher : MonoBehaviour {

	public int AmmoIn;

	public virtual void Shoot () {
		if (AmmoIn >= 1) {
			AmmoIn--;
			GetComponent<MuffGenerator>().Activate();
		}
	}
}
