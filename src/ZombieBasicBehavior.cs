using UnityEngine;

/// <summary>
/// The ordinary zombie. States 10 and 11 are its attacks; the Player entering its trigger starts
/// attack 10.
/// </summary>
public class ZombieBasicBehavior : MonoBehaviour {

	public int zombieState;

	public virtual void OnTriggerEnter (Collider other) {
		if (other.tag == "Player") zombieState = 10;
	}
}
