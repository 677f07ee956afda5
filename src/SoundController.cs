using UnityEngine;

/// <summary>
/// Plays the menus' click sound; kept across level loads.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class SoundController : MonoBehaviour {

	public static SoundController Static;
	public AudioClip clickSound;

	void Awake () {
		Static = this;
		DontDestroyOnLoad(gameObject);
	}

	public void PlayClickSound () {
		GetComponent<AudioSource>().PlayOneShot(clickSound);
	}
}
