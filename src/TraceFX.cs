using UnityEngine;


/// <summary>
/// Draws a tracer line whose end point moves out along z, then hides its own object.
/// </summary>
[System.Serializable]
[RequireComponent(typeof(LineRenderer))]
public class TraceFX : MonoBehaviour {

	public float ActivityTime = 0.1f; //сколько времени показывать объект, после того как включим отображение
	private float RemainActivityTime; //оставшееся время показа отображения объекта

	public float minZ, maxZ;
	public float speed;
	private float z;

	private LineRenderer Trace;
	public void Start () {
		Trace = (LineRenderer)gameObject.GetComponent(typeof(LineRenderer));
		z = minZ;
		RemainActivityTime = Time.time + ActivityTime;
	}

	// Update is called once per frame
	public void Update () {
		// After the ActivityTime delay the end point grows by speed per frame until it reaches
		// maxZ; then it goes back to minZ and the object is hidden.
		if (RemainActivityTime <= Time.time)
		{
			if (z < maxZ) z+= speed;
			else {z = minZ; transform.gameObject.SetActive(false); RemainActivityTime = Time.time + ActivityTime; }
			Trace.SetPosition(1, new Vector3(0,0,z));
		}

	}
	/// <summary>
	/// Each time the object is shown the line starts short again.
	/// </summary>
	public void OnEnable () {
		z = minZ;
	}
}
