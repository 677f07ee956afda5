/*
 * Runs the pause menu. Escape and the buttons toggle showmainmenu, and Update applies that flag
 * every frame: it freezes or resumes time, frees or locks the cursor, and shows or hides the menu
 * buttons. TutorPause sets a separate flag that freezes time, and while that flag is set and the
 * menu is closed Update changes nothing, until PauseGame clears it.
 */
using UnityEngine;

public class GameUI : MonoBehaviour {


	private GameManager gameManager;

	private bool showmainmenu;
	private bool ShowTutor;
	public AudioClip menuSound;

	public GameObject resumeButton;
	public GameObject homeButton;
	public GameObject sensitivebutton;

	public GameObject sensitiveTutorObj;
	public GameObject senBGObj;



	void Start(){
		if(FindObjectOfType(typeof( GameManager)))
		gameManager =  (GameManager)FindObjectOfType(typeof( GameManager));
	}

	// Update is called once per frame
	void Update () {

		if(Input.GetKeyDown(KeyCode.Escape))PauseGame();

		if(gameManager)
		{
		}

		if(showmainmenu)
		{

			// The tutorial appears only while the saved sensitivity still equals the 0.5 default.
			if( sensitiveTutorObj && PlayerPrefs.GetFloat("Player Sensitivity", 0.5f) == 0.5f )
			{
				sensitiveTutorObj.SetActive(true);
				senBGObj.SetActive(true);
			}

			Time.timeScale = 0;
			Screen.lockCursor = false;
			resumeButton.SetActive(true);
			homeButton.SetActive(true);
			sensitivebutton.SetActive(true);
		}
		else if(!ShowTutor)
		{
			resumeButton.SetActive(false);
			homeButton.SetActive(false);
			sensitivebutton.SetActive(false);
			Time.timeScale = 1;
			Screen.lockCursor = true;
		}


		
	}

	public virtual void PauseGame(){
	if(!showmainmenu)showmainmenu = true;
	else showmainmenu = false;
	ShowTutor = false;
	// Outside the named level, an interstitial ad is tried on every toggle, both when opening and
	// when closing. It falls back through three ad calls in order, and the two fallbacks request
	// the next ad after showing one.
	if(Application.loadedLevelName != "ZombieLevel01" )
	{
		if (AdBuddizBinding.IsReadyToShowAd ()) 
		{
			AdBuddizBinding.ShowAd ();
		} 
		else if ( ChartboostSDK.Chartboost.hasInterstitial( ChartboostSDK.CBLocation.Default ) )
		{
			ChartboostSDK.Chartboost.showInterstitial( ChartboostSDK.CBLocation.Default ); 
			ChartboostSDK.Chartboost.cacheInterstitial( ChartboostSDK.CBLocation.Default );
		} 
		else 
		{
			HZInterstitialAd.show (string.Empty); 	
			HZInterstitialAd.fetch (string.Empty); 
		}
	}
	}
	public virtual void GoMainmenu(){
	
		AudioSource.PlayClipAtPoint( menuSound , Vector3.zero );
	// Destroys the whole GameManager object before the main menu scene is loaded.
	if(FindObjectOfType(typeof( GameManager)))Destroy(((GameManager)FindObjectOfType(typeof( GameManager))).gameObject);
	showmainmenu = false;
	Application.LoadLevel("MainMenu");
	}

	//Resume Game!
	public virtual void GoResume(){

		AudioSource.PlayClipAtPoint( menuSound , Vector3.zero );
		showmainmenu = false;
	}


	public virtual void TutorPause(){
		ShowTutor = true;
		Time.timeScale = 0;
	}
}
