using UnityEngine;

/// <summary>
/// Fires every fireRate seconds while the fire key (mouse button 0, also the touch) is held and
/// there is ammo; reloads for reloadTime when the ammo asks for it.
/// </summary>
[System.Serializable]
public class WeaponGeneric : MonoBehaviour {

	public AmmoHolder ammo = new AmmoHolder();
	public WeaponStatus weaponStatus;
	public float fireRate = 0.1f;
	public float reloadTime = 1;
	public float damage = 10;
	public float range = 100;
	private float nextFire;
	private float reloadEnd;

	public void Update () {
		if (ammo.inReload) {
			if (weaponStatus != WeaponStatus.reload) {
				weaponStatus = WeaponStatus.reload;
				reloadEnd = Time.time + reloadTime;
			}
			else if (reloadEnd <= Time.time) {
				ammo.inReload = false;
				weaponStatus = WeaponStatus.idle;
			}
		}
		else if (Input.GetKey(KeyCode.Mouse0) && ammo.isEnoughAmmo() && nextFire <= Time.time) {
			nextFire = Time.time + fireRate;
			weaponStatus = WeaponStatus.fire;
			Fire();
		}
		else weaponStatus = WeaponStatus.idle;
	}

	/// <summary>
	/// One round: the WeaponFX shown, and the damage handed to a DamageManager hit ahead.
	/// </summary>
	void Fire () {
		RaycastHit hit;
		ammo.decAmmo();
		if (GetComponent<WeaponFX>()) GetComponent<WeaponFX>().Activate();
		if (Physics.Raycast(transform.position, transform.forward, out hit, range) && hit.collider.GetComponent<DamageManager>())
			hit.collider.GetComponent<DamageManager>().ApplyDamage(damage, transform.forward);
	}
}
