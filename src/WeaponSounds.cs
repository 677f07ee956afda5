/*
 * Plays the weapon's sounds on its single AudioSource according to the sibling WeaponGeneric's
 * weaponStatus, which is polled every frame. Because the source holds one clip at a time, each
 * status puts its own clip in place before calling Play.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("EasyWeapons/WeaponFX/WeaponSound")]
[RequireComponent(typeof(AudioSource))]
[RequireComponent(typeof(WeaponGeneric))]
public class WeaponSounds : MonoBehaviour {

	public AudioClip idleSound;
	public AudioClip fireSound;
	public AudioClip reloadSound;
	public bool breakFireSound;
	public bool forceIdle;

	private WeaponGeneric weaponScript;
	private WeaponStatus weaponStatus;

	public WeaponSounds () {
		breakFireSound = true;
	}

	public void Start () {
		weaponScript = (WeaponGeneric)gameObject.GetComponent(typeof(WeaponGeneric));
		GetComponent<AudioSource>().playOnAwake = false;
	}
	
	public void Update () {
		weaponStatus = weaponScript.weaponStatus;
		if (GetComponent<AudioSource>()) {
			switch (weaponStatus) {
				case WeaponStatus.idle:
					// The idle clip is started only on a silent source. If forceIdle is set, another
					// sound still playing in idle status is stopped, and idle starts on the next
					// frame.
					if (!GetComponent<AudioSource>().isPlaying)
						{GetComponent<AudioSource>().clip = idleSound; GetComponent<AudioSource>().Play(); }
					else
					if (forceIdle && GetComponent<AudioSource>().clip != idleSound)
						GetComponent<AudioSource>().Stop();
					break;
				case WeaponStatus.fire:
					// With breakFireSound on, the default, each frame in fire status restarts the
					// fire clip and cuts off whatever was playing. With it off, a new shot sound
					// waits until the source is silent.
					if (breakFireSound) {GetComponent<AudioSource>().clip = fireSound; GetComponent<AudioSource>().Play(); }
					else if (!GetComponent<AudioSource>().isPlaying) {GetComponent<AudioSource>().clip = fireSound; GetComponent<AudioSource>().Play(); }
					break;
				case WeaponStatus.reload:
					// The reload clip only starts on a silent source, so a fire or idle sound that
					// is still playing delays it.
					if (!GetComponent<AudioSource>().isPlaying) {GetComponent<AudioSource>().clip = reloadSound; GetComponent<AudioSource>().Play(); }
					break;
			}
		}
	
	}
}
