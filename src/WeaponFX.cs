/*
 * Groups effect objects that the weapon switches on together for a short time. WeaponFX.Activate
 * shows each weaponFX for ActivityTime seconds. Its Update calls Process on every entry, which
 * hides the object once that time has passed. Start first hides each entry that has resetTransform
 * set and reparents it onto the weapon.
 */
using UnityEngine;

[System.Serializable]
public class weaponFX  {
	public string caption;
	public GameObject FXObject;
	public bool randomize;
	public bool resetTransform;

	public float ActivityTime = 0.1f; //сколько времени показывать объект, после того как включим отображение
	private float RemainActivityTime; //оставшееся время показа отображения объекта

	public virtual void Init() {

	}
	public virtual void Process() {
		if (RemainActivityTime <= Time.time) SetFXActive(false);
	}
	public virtual void Activate() {
		bool active = true;

		// The int overload excludes the upper bound, so it returns -1 or 0, and a randomized
		// effect stays hidden on about half of its activations while its timer still restarts.
		if (randomize && Random.Range(-1, 1)<0) active = false;

		RemainActivityTime = Time.time + ActivityTime;
		SetFXActive(active);
	}
	public virtual void SetFXActive(bool active) {
		if (FXObject) FXObject.SetActive(active);
	}

}


[System.Serializable]
[AddComponentMenu("EasyWeapons/WeaponFX/Weapon FX Manager")]
public class WeaponFX : MonoBehaviour {
	public weaponFX[] FXs;

	public void Start () {
		//отключить все fx, и изменить родителя на оружие
		for (var i=0; i<FXs.Length; i++)
			if (FXs[i].FXObject && FXs[i].resetTransform) {
				FXs[i].FXObject.SetActive(false);
				FXs[i].FXObject.transform.position = transform.position;
				FXs[i].FXObject.transform.rotation = transform.rotation;
				FXs[i].FXObject.transform.parent = transform;
			}
	}
	public void Activate () {
		for (var i=0; i<FXs.Length; i++) FXs[i].Activate();
	}
	
	public void Update () {
		for (var i=0; i<FXs.Length; i++) FXs[i].Process();
	}

}
