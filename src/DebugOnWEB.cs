/// <summary>
/// Turns key presses into debug controls. x toggles the debug screen of the required HUD manager on
/// this object, p pauses or resumes, Escape loads the level that manager names, and m toggles a
/// free-mouse flag. Start must run first to cache the MouseLook scripts on the main camera and on
/// its parent.
/// </summary>
[System.Serializable]

[UnityEngine.RequireComponent(typeof(ControllerGUIDebugHUDManagerWEB))]
public class DebugOnWEB : UnityEngine.MonoBehaviour
{
	private MouseLook mouseLookOnPerson;
	private MouseLook mouseLookOnCamera;
	private ControllerGUIDebugHUDManagerWEB debugManager;
	private bool isMouseFree;

	public virtual void Start ()
	{
		debugManager = (ControllerGUIDebugHUDManagerWEB)gameObject.GetComponent(typeof(ControllerGUIDebugHUDManagerWEB));
		mouseLookOnCamera = (MouseLook)UnityEngine.Camera.main.GetComponent(typeof(MouseLook));
		mouseLookOnPerson = (MouseLook)UnityEngine.Camera.main.transform.parent.GetComponent(typeof(MouseLook));
	}
	
	public virtual void Update ()
	{
		if(UnityEngine.Input.GetKeyDown("x")) 
			debugManager.isDebugScreen = !debugManager.isDebugScreen;
		
		if(UnityEngine.Input.GetKeyDown("p")) 
			debugManager.PauseResumeGame(); 
		
		if(UnityEngine.Input.GetKeyDown(UnityEngine.KeyCode.Escape))
			UnityEngine.Application.LoadLevel(debugManager.stringMainMenuToExit);
		
		if(UnityEngine.Input.GetKeyDown("m"))
			isMouseFree = !isMouseFree;
		
		// Because && binds before ||, looking is off while paused, or while the debug screen shows
		// and the mouse is not freed.
		mouseLookOnPerson.enabled = !(debugManager.isPaused || debugManager.isDebugScreen && !isMouseFree);
		mouseLookOnCamera.enabled = !(debugManager.isPaused || debugManager.isDebugScreen && !isMouseFree);
	}
	
	public virtual void Main ()
	{
	}
}
