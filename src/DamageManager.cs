/*
 * Forwards damage taken here to the ZStatus on body, multiplied by DamageMult, and does nothing
 * when body or its ZStatus is missing.
 */
using UnityEngine;

public class DamageManager : MonoBehaviour {

	public GameObject body;

	public int DamageMult = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	public virtual	void ApplyDamage ( float damage , Vector3 velosity  ){

		if ( body && body.GetComponent( typeof( ZStatus))) ((ZStatus)body.GetComponent( typeof( ZStatus))).ApplyDamage((damage*DamageMult) );
	}
}
