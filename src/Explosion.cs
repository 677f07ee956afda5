/*
 * Acts once, when spawned: it plays one random clip from Sounds if there are any, then pushes the
 * rigidbody of each collider inside Radius away from this point with Force, using an upward
 * modifier of 3.
 */
using UnityEngine;

[System.Serializable]
public class Explosion : MonoBehaviour {

	public int Force;
	public int Radius;
	public AudioClip[] Sounds;
	// Use this for initialization
	void Start () {
		Vector3 p = transform.position;
		Collider[] cols = Physics.OverlapSphere(p, Radius);
			if( Sounds.Length > 0 )
			AudioSource.PlayClipAtPoint( Sounds[Random.Range(0,Sounds.Length)] , transform.position );
			foreach(Collider col in cols) {
			if(col.GetComponent<Rigidbody>())
				col.GetComponent<Rigidbody>().AddExplosionForce(Force , p , Radius, 3);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
