using UnityEngine;

/// <summary>
/// Loads the next level for the screen it sits on.
/// </summary>
public class LoadingComponent : MonoBehaviour {

	public void LoadNextLevel (string levelName) {
		Application.LoadLevel(levelName);
	}
}
