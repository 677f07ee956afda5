/*
 * Drives the main menu: Start initializes and pre-caches the ad SDKs once, and clicks are matched
 * by collider name from a uiCamera raycast. MouseDown gives pressed feedback and the click sound,
 * and MouseUp acts on release. The RateAlready preference and the ZombieLevel05 progress value
 * together decide whether Escape or the quit button shows the rate prompt or the quit prompt.
 */
using UnityEngine;
using ChartboostSDK;

public class MainMenu : MonoBehaviour {

	public Camera uiCamera;
	public  Renderer[] menuButtonRenders;
	public  Sprite[] buttonTexture;
	public  RaycastHit hit;
	public GameObject carSelectionUI;
     public string[] reviewUrls;
     public string[] MoreUrls;
	public GameObject TotalCoinObj;
	public Animator HeroAnimator;
	public GameObject QuitUI;
	public GameObject RateUI;
	
	void Start () {
		//Unity Ads
		UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", true);
		
		//AppLovin
		AppLovin.InitializeSdk ();
		AppLovin.PreloadInterstitial ();
		AppLovin.LoadRewardedInterstitial ();
		//////////////////////////////////////Heyzap////////////////////////
		HeyzapAds.start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZInterstitialAd.fetch();
		HZIncentivizedAd.fetch();
		HZVideoAd.fetch();
		
		//////////////////////////////////////////////////////AdBuddiz///////////////////
		
		AdBuddizBinding.SetAndroidPublisherKey("YOUR_ADBUDDIZ_ANDROID_PUBLISHER_KEY");
		AdBuddizBinding.SetIOSPublisherKey("TEST_PUBLISHER_KEY_IOS");
		AdBuddizBinding.CacheAds();
		AdBuddizBinding.RewardedVideo.Fetch();
		
		//////////////////////ChartBoost///////////////////////////
		ChartboostSDK.Chartboost.cacheInterstitial(CBLocation.Default);
		
		
		Debug.Log ("MainMenu.cs is Attached to "+gameObject.name);
	}
	
	void Update () {
		if(Input.GetKeyDown(KeyCode.Mouse0)) {
			MouseDown(Input.mousePosition);
		}
		if(Input.GetKeyUp(KeyCode.Mouse0)) {
			MouseUp(Input.mousePosition);
		}
		if (Input.GetKeyUp (KeyCode.Escape)) {
			// The rate prompt appears only once ZombieLevel05 is above zero and before RateAlready
			// is set; GetInt returns 0 for a missing key, so new players get the quit prompt.
			if (PlayerPrefs.GetInt ("ZombieLevel05") > 0 && PlayerPrefs.GetInt ("RateAlready", 0) == 0) {
				RateUI.SetActive (true);
				QuitUI.SetActive (false);
			} else {
				QuitUI.SetActive (true);
				RateUI.SetActive (false);
			}
		}
	}
	private bool isDrag;
	void OnGUI() {
		if (Event.current.type == EventType.MouseDrag) {
			isDrag = true;
		} else {
			isDrag = false;
		}
	}
	
	void MouseUp(Vector3 mouseScreenPos) {
		if (isDrag) {
			return;
		}
		// Restores every button to buttonTexture[0] before the hit test, so a press released
		// elsewhere springs back.
		foreach(Renderer renderer in menuButtonRenders) {
			renderer.GetComponent<SpriteRenderer>().sprite = buttonTexture[0];
		}
		Ray ray = uiCamera.ScreenPointToRay(mouseScreenPos);
		if(Physics.Raycast(ray, out hit, 500)) {
			switch(hit.collider.name) {
			    case "Play":
				    
				     carSelectionUI.SetActive(true);
						// Deactivating this menu's own GameObject also stops this Update, so input
						// passes to the car selection UI.
						gameObject.SetActive(false);
				
				// The static selection index is reset, so car selection opens on the first entry
				// each time.
				carSelection.carIndex = 0;
				
					// Unity's null check skips the rescale when no coin display is assigned.
					if (TotalCoinObj) {
							TotalCoinObj.transform.localScale = new Vector3 (2.3728f, 2.3728f, 2.3728f);
						}
					HeroAnimator.SetBool("Gunselection",true);
				break;
				
				         case "more":
					Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio");
					break;
			   	case "RateUs":
					// The flag is set before the page opens, so the rate prompt does not come back
					// after this button.
					PlayerPrefs.SetInt("RateAlready", 1);
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.ZombieReaper3");
					break;
				case "quit":
					// Same rule as the Escape key, so both ways out lead to the same prompt.
					if (PlayerPrefs.GetInt ("ZombieLevel05") > 0  && PlayerPrefs.GetInt("RateAlready",0) == 0 ) {
						RateUI.SetActive (true);
						QuitUI.SetActive (false);
					} else {
						QuitUI.SetActive (true);
						RateUI.SetActive (false);
					}
				    break;
				case "freecoins":
						Application.LoadLevel ("freecoins");
						break;
					//////////////////// QUIT UI functionality/////////
					case "QuitYES":
					QuitUI.SetActive(false);
					break;	
					
					case "QuitNO":
					
					Application.Quit();
					break;
					
					////////// Rate UJI functionality///////////
					case "RateYES":
					Application.OpenURL("https://play.google.com/store/apps/details?id=com.examplestudio.ZombieReaper3");
					RateUI.SetActive(false);
					PlayerPrefs.SetInt("RateAlready", 1);
					break;
					case "RateNO":
					RateUI.SetActive(false);
					// Declining also sets RateAlready, so either answer suppresses the prompt from
					// then on.
					PlayerPrefs.SetInt("RateAlready", 1);
					break;
					

				
				 }
		  
		}
    }
	
	void MouseDown(Vector3 mouseScreenPos) {
		Ray ray = uiCamera.ScreenPointToRay(mouseScreenPos);
		if(Physics.Raycast(ray, out hit, 500)) {
				// The click sound plays on press for any hit collider, whether or not it is a
				// listed button.
				SoundController.Static.PlayClickSound();
			    	Debug.Log("mouse hit on "+hit.collider.name);
				switch(hit.collider.name) {
				case "Play":
						// Pressed sprites index menuButtonRenders as 0 Play, 1 RateUs, 2 more;
						// reordering the array in the scene breaks this mapping.
						menuButtonRenders[0].GetComponent<SpriteRenderer>().sprite = buttonTexture[1];
						break;
						case "more":
						menuButtonRenders[2].GetComponent<SpriteRenderer>().sprite = buttonTexture[1];
						break;
						case "RateUs":
						menuButtonRenders[1].GetComponent<SpriteRenderer>().sprite = buttonTexture[1];
						break;
				}
		}
	}
}
