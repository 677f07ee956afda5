using UnityEngine;

/// <summary>
/// The loading spinner that levelSelection shows: it records the chosen level as currentscene,
/// which the results screen reads, and loads it.
/// </summary>
[RequireComponent(typeof(LoadingComponent))]
public class LadingSpin : MonoBehaviour {

	void Start () {
		PlayerPrefs.SetString("currentscene", levelSelection.levelName);
		GetComponent<LoadingComponent>().LoadNextLevel(levelSelection.levelName);
	}
}
