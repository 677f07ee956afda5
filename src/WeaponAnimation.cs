/*
 * Each frame, plays the legacy Animation clip that matches the sibling WeaponGeneric's
 * weaponStatus: idle cross-fades in, fire restarts, and reload plays. Any clip left unassigned is
 * skipped.
 */
using UnityEngine;

[System.Serializable]
[RequireComponent(typeof(Animation))]
[RequireComponent(typeof(WeaponGeneric))]
[AddComponentMenu("EasyWeapons/WeaponFX/Weapon Animation ")]
public class WeaponAnimation : MonoBehaviour {
	
	public AnimationClip idleAnimation;
	public AnimationClip fireAnimation;
	public AnimationClip reloadAnimation;

	private WeaponGeneric weaponScript;
	private WeaponStatus weaponStatus;

	public void Start () {
		weaponScript = (WeaponGeneric)gameObject.GetComponent(typeof(WeaponGeneric));
	}

	public void Update () {
		weaponStatus = weaponScript.weaponStatus;
		if (GetComponent<Animation>()) {
			switch (weaponStatus) {
				case WeaponStatus.idle:
					// CompleteOthers holds the idle cross-fade until other playing clips finish,
					// so it does not cut into a fire or reload animation.
					if (idleAnimation) GetComponent<Animation>().CrossFadeQueued(idleAnimation.name, 0.3f, QueueMode.CompleteOthers);
					break;
				case WeaponStatus.fire:
					if (fireAnimation) {
						// Play alone would not restart a running clip, so rewinding first means
						// every frame spent in fire status restarts the shot animation from its
						// start.
						if (GetComponent<Animation>().IsPlaying (fireAnimation.name)) GetComponent<Animation>().Rewind (fireAnimation.name);
						GetComponent<Animation>().Play(fireAnimation.name);
					}
					break;
				case WeaponStatus.reload:
					if (reloadAnimation) GetComponent<Animation>().Play(reloadAnimation.name);
					break;

			}

		}

	}
}
