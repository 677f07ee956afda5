using UnityEngine;

/// <summary>
/// One selectable weapon entry, with the key that switches to it.
/// </summary>
[System.Serializable]
public class WeaponClass {
	public string caption;
	public WeaponGeneric weaponScript;
	public WeaponGeneric secondaryWeaponScript; //secondary weapon must be a single weapon
	public KeyCode activationKey;
	public bool enabled;

	public WeaponClass() {
		enabled = true;
	}
}
