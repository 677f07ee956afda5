/*
 * Controls the mode-selection screen: Start unlocks modes from saved progress. Clicks found by a
 * uiCamera raycast either return to car selection, or store a scene name in the static levelName
 * and hand off to the LadingSpin object. Pressed sprites are set on mouse down and cleared on
 * mouse up.
 */
using UnityEngine;

public class levelSelection : MonoBehaviour {

		public RaycastHit hit;
		public Camera uiCamera;
		public static string levelName;
		public GameObject carSelection;
	public GameObject LadingSpin;
	public GameObject HlockLvl4;
	public GameObject BrozenStm;
	public TextMesh HeliRecord;
	public  GameObject carSelectionMenu;
	public  Renderer[] buttonRenders;
	public  Sprite[] buttonTexture;
	public GameObject DlockLvl3;
	public GameObject DBrozenStm;
	public TextMesh DRecord;
	public BoxCollider HelicopterCol;
	public BoxCollider DriveCol;

	void Start () {
		Debug.Log (PlayerPrefs.GetInt ("GamePlay_Silver"));

		// Progress above zero unlocks the helicopter mode and shows BestTime; exactly zero
		// disables its collider so raycasts pass through it. A negative value matches neither
		// branch and leaves the scene's settings.
		if (PlayerPrefs.GetInt ("ZombieLevel05") > 0) {
						HlockLvl4.SetActive (false);
						BrozenStm.SetActive (true);
			HelicopterCol.enabled = true;
			HeliRecord.text =  PlayerPrefs.GetInt("BestTime",0).ToString();
				}
		if (PlayerPrefs.GetInt ("ZombieLevel05") == 0) {
			HelicopterCol.enabled = false;
						}
		// Same pattern for the drive mode, keyed on ZombieLevel03 and showing BestDistance.
		if (PlayerPrefs.GetInt ("ZombieLevel03") > 0) {
						DlockLvl3.SetActive (false);
						DBrozenStm.SetActive (true);
			DriveCol.enabled = true;
			DRecord.text = PlayerPrefs.GetInt("BestDistance",0).ToString();
				}
		if (PlayerPrefs.GetInt ("ZombieLevel03") == 0) {
						
			DriveCol.enabled = false;
		}
	
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0)) {
			MouseDown(Input.mousePosition);
		}
		if(Input.GetKeyUp(KeyCode.Mouse0)) {
			MouseUp(Input.mousePosition);
		}
	}

	
	void MouseUp(Vector3 mouseScreenPos) {
		// There is no drag check here, so a release ends any press, dragged or not.
		foreach(Renderer renderer in buttonRenders) {
			renderer.GetComponent<SpriteRenderer>().sprite = buttonTexture[0];
		}
		Ray ray = uiCamera.ScreenPointToRay(mouseScreenPos);
		if(Physics.Raycast(ray, out hit, 500)) {
				switch(hit.collider.name) {
				    	case "BACK":
						carSelectionMenu.SetActive(true);
						gameObject.SetActive(false);
				         break;
					
					case "highway":
					// levelName is static, so it outlives this menu being deactivated; it is set
					// before LadingSpin becomes active.
					levelName = "Path";
					LadingSpin.SetActive(true);
			    	gameObject.SetActive(false);
			              break;
				
					case "Practice":
					levelName = "GamePlay";
					LadingSpin.SetActive(true);
					gameObject.SetActive(false);
						  break;
						
		                  case "CanGame":
						levelName = "helicopterLevel";
					LadingSpin.SetActive(true);
					gameObject.SetActive(false);
						  break;
				}
		}
   }
	
	void MouseDown(Vector3 mouseScreenPos) {
		Ray ray = uiCamera.ScreenPointToRay(mouseScreenPos);
		if(Physics.Raycast(ray, out hit, 500)) {
			SoundController.Static.PlayClickSound();
				switch(hit.collider.name) {
					case "BACK":
						// buttonRenders is indexed as 0 highway, 1 CanGame, 2 Practice, 3 BACK.
						buttonRenders[3].GetComponent<SpriteRenderer>().sprite = buttonTexture[1];
				             break;
		                  case "highway":
						buttonRenders[0].GetComponent<SpriteRenderer>().sprite = buttonTexture[1];
						break;
				          case "Practice":
						buttonRenders[2].GetComponent<SpriteRenderer>().sprite = buttonTexture[1];
						break;
						  case "CanGame":
						buttonRenders[1].GetComponent<SpriteRenderer>().sprite = buttonTexture[1];
						break;
				}
		}
	}
}
