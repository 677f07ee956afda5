using UnityEngine;

/// <summary>
/// The weapon entries; pressing the activationKey of an enabled entry changes to it.
/// </summary>
public class WeaponManager : MonoBehaviour {

	public WeaponClass[] weapons;
	public int activeWeapon;

	public void Update () {
		for (var i=0; i<weapons.Length; i++)
			if (weapons[i].enabled && Input.GetKeyDown(weapons[i].activationKey)) ChangeWeapon(i);
	}

	/// <summary>
	/// Shows the weapon objects of that entry and hides the others'.
	/// </summary>
	public virtual void ChangeWeapon (int index) {
		activeWeapon = index;
		for (var i=0; i<weapons.Length; i++) {
			weapons[i].weaponScript.gameObject.SetActive(i == index);
			if (weapons[i].secondaryWeaponScript) weapons[i].secondaryWeaponScript.gameObject.SetActive(i == index);
		}
	}
}
