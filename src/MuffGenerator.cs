/*
 * Spawns an active copy of muff at this object's position and rotation, either on Start or when
 * Activate is called, and launches it if it has a Rigidbody.
 */
using UnityEngine;

[System.Serializable]
public class MuffGenerator : MonoBehaviour {

    private float nextFire;

    public GameObject muff;
    public float	muffSpeed;
    public Vector3  muffRotation;
    public bool		activateOnAwake;
	public MuffGenerator () {
		muffSpeed = 1f;

	}
	public void Start () {
		if (activateOnAwake) Activate();
	}
	public virtual void Activate () {
		GameObject muffClone;
		muffClone = (GameObject)Instantiate(muff, transform.position, transform.rotation);
		muffClone.SetActive(true);
        
        // The extra rotation is applied after spawning, so it does not change the launch
        // direction, which comes from this object's forward axis.
        muffClone.transform.Rotate(muffRotation);

        if (muffClone.GetComponent<Rigidbody>()) muffClone.GetComponent<Rigidbody>().velocity = transform.forward*muffSpeed;
	}
}
