/*
 * Fades bg out, tinted white, lowering alpha by 0.02 per physics step, so the fade takes 50 steps,
 * one second at the default fixed timestep.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fadein : MonoBehaviour {

	public Image bg;

	public float alpha = 1;
	// Use this for initialization
	void Start () {
	
		alpha = 1;
	}
	
	void FixedUpdate () {
		if(bg){
			if(alpha > 0)	alpha -= 0.02f;
			else alpha = 0;
			bg.color = new Color( 1 , 1 , 1 , alpha);
		}
	}
}
