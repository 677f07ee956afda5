/*
 * Spreads shots across the Guns array. Each Shoot fires a gun only when the index has moved, then
 * advances the index if that gun still holds ammo.
 */
using UnityEngine;

public class GunShooter : MonoBehaviour {

	public GameObject[] Guns;

	private bool Shooting = false;
	int loopGun = 0;
	int lastindex = 0;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}
	public virtual void Shoot (){


		// With two loaded guns, the first call fires nothing and moves to 1, the next fires
		// Guns[1], and the call after the wrap fires Guns[0].
		if(loopGun >= Guns.Length)loopGun = 0;
		if(lastindex != loopGun)
		{
			lastindex = loopGun;
			((WeaponLauncher)Guns[loopGun].gameObject.GetComponent(typeof( WeaponLauncher))).Shoot();
		}
		if(((WeaponLauncher)Guns[lastindex].gameObject.GetComponent(typeof( WeaponLauncher))).AmmoIn >=1) loopGun ++;


	}
}
