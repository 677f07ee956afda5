/*
 * Makes a muzzle flash flicker: every frame it rescales the object by a random factor and sets a
 * random z roll.
 */
using UnityEngine;

[System.Serializable]
public class MuzzleFX : MonoBehaviour {
	
	public float scaleParam;
	public Vector3 scaleVector;
	public float rotationSpeed;

	public MuzzleFX () {
		scaleParam = 0.5f;
		scaleVector = Vector3.one;
		rotationSpeed = 0.5f;
		
	}

	public void Update () {
		transform.localScale = scaleVector*Random.Range(scaleParam, scaleParam*3);

		// With a float upper bound the roll ranges from 0 to 90*rotationSpeed degrees, so from 0
		// to 45 at the default 0.5.
		float randomAngle = Random.Range(0, 90*rotationSpeed);
		Vector3 randomAngleVector = transform.localEulerAngles;
		randomAngleVector.z = randomAngle;
		transform.localEulerAngles = randomAngleVector;
	}
	

	

}
