/*
 * Shows the active weapon's ammo as rounds/holders in primaryAmmoText, and the secondary weapon's
 * ammo in secondaryAmmoText, or blank when there is none. Start switches the WeaponManager to
 * carSelection.carIndex and keeps that weapon for every later frame.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(WeaponManager))]

[AddComponentMenu("EasyWeapons/WeaponManager UI")]
public class WeaponsBasicUI : MonoBehaviour {
	
	private WeaponManager weaponManager;
	
	//Text
	public UnityEngine.UI.Text primaryAmmoText;
	public UnityEngine.UI.Text secondaryAmmoText;
	
	public WeaponClass currentWeapon;
	
	public void Start () {
		weaponManager = (WeaponManager)this.GetComponent(typeof(WeaponManager));
		weaponManager.ChangeWeapon(carSelection.carIndex);
		currentWeapon = weaponManager.weapons[weaponManager.activeWeapon];
	}

	public void Update () {
		primaryAmmoText.text = currentWeapon.weaponScript.ammo.currentAmmoInHolder + "/" + currentWeapon.weaponScript.ammo.currentHoldersNum;
		if (currentWeapon.secondaryWeaponScript)
			secondaryAmmoText.text = currentWeapon.secondaryWeaponScript.ammo.currentAmmoInHolder + "/" + currentWeapon.secondaryWeaponScript.ammo.currentHoldersNum;
		else 
			secondaryAmmoText.text = string.Empty;
		
		// When at most one round and at most one holder remain, the holder count is set to 2 and
		// 20 coins are taken through AddCoins(-20); for example, 1/1 becomes 1/2.
		if (currentWeapon.weaponScript.ammo.currentAmmoInHolder <= 1 && currentWeapon.weaponScript.ammo.currentHoldersNum <= 1) {
			currentWeapon.weaponScript.ammo.currentHoldersNum = 2;
			TotalCoins.staticInstance.AddCoins(-20);
		}
	}
	
}
