/*
 * Each can adds to a shared total when it starts, and adds to the kill count when it leaves view
 * while the main camera's z exceeds -1.
 */
using UnityEngine;

public class canScript : MonoBehaviour {

	// Use this for initialization
	public void Start () {
		gameController.totalCanCount++;
	}
	
	public void OnCollisionEnter( UnityEngine.Collision c ) {
		if ( c.gameObject.name.Contains("explosive") )
			return;
	}

	public void OnBecameInvisible () {
		if ( Camera.main != null ) {
			if ( Camera.main.transform.position.z > -1.0f ) {
				gameController.killCanCount++;
			}
		} else {
			 print( "camera is gone");
		}
		// The can is destroyed whether or not it was counted, even with no main camera.
		Object.Destroy( gameObject );
	}
}
