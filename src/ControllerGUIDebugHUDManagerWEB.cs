using UnityEngine;

/// <summary>
/// State of the debug screen that DebugOnWEB's keys drive.
/// </summary>
public class ControllerGUIDebugHUDManagerWEB : MonoBehaviour {

	public bool isDebugScreen;
	public bool isPaused;
	public string stringMainMenuToExit = "MainMenu";

	public virtual void PauseResumeGame () {
		isPaused = !isPaused;
		Time.timeScale = isPaused ? 0 : 1;
	}
}
