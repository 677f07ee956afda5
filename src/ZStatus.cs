using UnityEngine;

/// <summary>
/// Health of an enemy's body or of the player, and the kills that a death counts.
/// </summary>
public class ZStatus : MonoBehaviour {

	public float HP;

	public virtual void ApplyDamage (float damage) {
		HP -= damage;
	}

	public virtual void AfterDead () {
		PlayerPrefs.SetInt("ZombieKilled", PlayerPrefs.GetInt("ZombieKilled") + 1);
	}

	/// <summary>
	/// A headshot kill also adds one to the GameManager's Score, where there is one.
	/// </summary>
	public virtual void AfterHeadShotDead () {
		AfterDead();
		if (FindObjectOfType(typeof(GameManager))) ((GameManager)FindObjectOfType(typeof(GameManager))).Score++;
	}
}
