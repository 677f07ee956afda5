/*
 * Runs the free-coins screen: on entry it shows an interstitial ad, and it lets the player start a
 * rewarded video or open the like link for coins paid through TotalCoins.staticInstance. Update
 * forwards clicks to MouseDown and MouseUp, which raycast from uiCamera and act on the hit
 * collider's name. Ad results only set the showShareReward and showDailyReward flags; Update turns
 * them into the popup each frame, and YES clears them. The like reward is saved under
 * FBlikeDispear, so the like button stays hidden on later visits.
 */
using UnityEngine;
using System.Collections; 
using ChartboostSDK;

public class FreeCoinsMenu : MonoBehaviour {
	public Camera uiCamera;
	public  SpriteRenderer[] menuButtonRenders;
	public  Sprite[] buttonTexture;
	public  RaycastHit hit;
	private int likeDispearState;
	public Texture readyTexture, notReadyTexture;
	public string zoneId;
	public Material ReadyMtl;
	public GameObject RewardPopup;
	public GameObject dailyCoins;
	public GameObject shareCoins;
	public GameObject likeCoins;
	public GameObject FacebookLike;
	public GameObject notAvailable;
	public GameObject FBlikeButton;
	public GameObject Add1000Coins;
	public bool showShareReward = false;
	public bool showDailyReward = false;

void Start( ) {
		
		HZVideoAd.fetch();
		// Ad Buddiz
				if (AdBuddizBinding.IsReadyToShowAd()) {
						AdBuddizBinding.ShowAd ();
				}
		// Chart Boost
				else if (ChartboostSDK.Chartboost.hasInterstitial(CBLocation.Default)) {
						ChartboostSDK.Chartboost.showInterstitial(CBLocation.Default);
				}
		//Heyzap
				else {
					HZInterstitialAd.show();
				}

	// Routes AdColony rewarded-video results to OnV4VCResult; without this the daily reward flag
	// is never raised.
	AdColony.OnV4VCResult = OnV4VCResult;
	likeDispearState = PlayerPrefs.GetInt("FBlikeDispear",0);
	Debug.Log("enter level" + likeDispearState);
		}

void Update () {
	if(Input.GetKeyDown(KeyCode.Mouse0)) {
		MouseDown(Input.mousePosition);
	}
	if(Input.GetKeyUp(KeyCode.Mouse0)) {
		MouseUp(Input.mousePosition);
	}
	if(Input.GetKeyUp(KeyCode.Escape)) {
		gameObject.GetComponent<LoadingComponent> ().LoadNextLevel ("MainMenu");
	}

	if(AdColony.IsV4VCAvailable(zoneId)) {
				ReadyMtl.mainTexture = readyTexture;
		} else {
				ReadyMtl.mainTexture = notReadyTexture;
		}


	// The share popup wins: it clears showDailyReward before the daily check below, so with both
	// flags set only shareCoins shows.
	if(showShareReward)
	{
		RewardPopup.SetActive(true);
		shareCoins.SetActive(true);

		showDailyReward = false;
		dailyCoins.SetActive(false);
	}
	if(showDailyReward)
	{
		RewardPopup.SetActive(true);
		dailyCoins.SetActive(true);
	}
   // Reapplied every frame, so the like button and its coin label stay hidden once the reward has
   // been paid.
   if(likeDispearState == 1)
	{
		notAvailable.SetActive(true);
		FBlikeButton.SetActive(false);
		Add1000Coins.SetActive(false);
		
	}
}

/// <summary>
/// The amount AdColony reports is only logged; a success credits a fixed 800 coins and raises the
/// daily popup flag for the next Update.
/// </summary>
public void OnV4VCResult(bool success, string name, int amount) {
		if (success) {
				Debug.Log( "V4VC SUCCESS: name = " + name + ", amount = " + amount );
			showDailyReward = true;
			TotalCoins.staticInstance.AddCoins(800);
			} else {
				Debug.LogWarning( "V4VC FAILED!" );
		}
}
private IEnumerator FBLikePopUpShow()
{
	// One second of scaled time after the link opens, it shows the popup, saves the flag at once
	// with PlayerPrefs.Save and credits 5000 coins.
	yield return new WaitForSeconds(1);
	RewardPopup.SetActive(true);
	likeCoins.SetActive(true);
	
	likeDispearState = 1;
	PlayerPrefs.SetInt("FBlikeDispear", 1);
	PlayerPrefs.Save();
	Debug.Log("save data" + likeDispearState);
	TotalCoins.staticInstance.AddCoins(5000);
	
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
	// Every button gets the unpressed sprite before the hit test, so a press released off a button
	// still springs back.
	foreach(SpriteRenderer renderer in menuButtonRenders) {
		renderer.sprite = buttonTexture [0];
	}
	Ray ray = uiCamera.ScreenPointToRay(mouseScreenPos);
	if(Physics.Raycast(ray, out hit, 500)) {
				SoundController.Static.PlayClickSound();
				switch(hit.collider.name)
				{
				    
					case "FacebookLike": 
					string url =  "https://play.google.com/store/apps/details?id=com.examplestudio.PandaRush";
			Application.OpenURL( url );
			StartCoroutine(FBLikePopUpShow());
					break;

					case "Daily":
				
						// Fallback chain for the daily reward; only the AdColony path is wired to
						// OnV4VCResult in this class, and the last branch shows Chartboost with no
						// cache check.
						if(AdColony.IsV4VCAvailable(zoneId)) {
							AdColony.ShowV4VC(false,zoneId);
						}
						// Unity Ads
						else if(UnityEngine.Advertisements.Advertisement.isReady()) {
							UnityEngine.Advertisements.Advertisement.Show();
						}

						// Ad Buddiz
						else if (AdBuddizBinding.IsReadyToShowAd()) {
							AdBuddizBinding.ShowAd ();
						}
						// Chart Boost
						else {
							ChartboostSDK.Chartboost.showInterstitial(CBLocation.Default);
						}
						break;

					case "Back":
						gameObject.GetComponent<LoadingComponent> ().LoadNextLevel ("MainMenu");
						break;
					// Both flags must be cleared here, or Update reopens the popup on the next
					// frame.
					case "YES":
					RewardPopup.SetActive(false);
						shareCoins.SetActive(false);
						dailyCoins.SetActive(false);
					likeCoins.SetActive(false);
						showShareReward = false;
						showDailyReward = false;
						break;

		}
   }
}
	void MouseDown(Vector3 mouseScreenPos) {
				Ray ray = uiCamera.ScreenPointToRay (mouseScreenPos);
				if (Physics.Raycast (ray, out hit, 500)) {
						Debug.Log ("mouse hit on " + hit.collider.name);
						switch (hit.collider.name) {
						case "Back":
								// Only Back has a pressed sprite, so menuButtonRenders[0] must be
								// the Back button.
								menuButtonRenders [0].sprite = buttonTexture [1];
								break;
						}
				}
		}
}
