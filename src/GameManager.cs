using UnityEngine;

/// <summary>
/// Kept across level loads. Score counts headshot kills; TimeUsed counts whole seconds while the
/// level it started in stays loaded.
/// </summary>
public class GameManager : MonoBehaviour {

	public int Score;
	public int TimeUsed;
	public string currentLevelName;
	private float timer;

	void Start () {
		DontDestroyOnLoad(gameObject);
		currentLevelName = Application.loadedLevelName;
	}

	void Update () {
		if (Application.loadedLevelName == currentLevelName) {
			timer += Time.deltaTime;
			TimeUsed = (int)timer;
		}
	}
}
