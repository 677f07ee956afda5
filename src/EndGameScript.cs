/*
 * Start fills in an end-of-run screen chosen by the loaded scene name and keeps results in
 * PlayerPrefs. On Win it rates the run one to three stars, writes 30, 60 or 120 to ExtraCoins and
 * raises the star record for the level. The rating uses a GameManager found in the scene if there
 * is one, and otherwise the Distance and ZombieKilled prefs. EndBack shows CollectMoney, while
 * End, EndlessEnd and other scenes show the run's figures and a best time or distance. The button
 * handlers destroy the GameManager object before loading another scene, most of them through a
 * LoadingComponent on this object.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]

public  class EndGameScript : MonoBehaviour
{
	/// <summary>
	/// Read from the currentscene pref in Start, and tryAgain reloads it, so Start must have run
	/// first.
	/// </summary>
	private string currentscenename;

	/// <summary>
	/// Found once in Start. It stays null when no GameManager exists, which picks the prefs-based
	/// rating on Win and leaves the End screens unfilled.
	/// </summary>
	private GameManager gameManager;
	private float finalScore;
	/// <summary>
	/// Distance per kill on the Win screen without a GameManager, by integer division, so 1000 over
	/// 7 kills gives 142.
	/// </summary>
	private int CarfinalScore;

	/// <summary>
	/// One, two or all three stars are made active to show the rating, and the first is active in
	/// every rated case.
	/// </summary>
	public  GameObject firstStar;
	public  GameObject secondStar;
	public  GameObject thirdStar;
	public  GameObject headshotTxt;
	public  GameObject timeTxt;
	public  GameObject zombieTxt;
	public  GameObject distanceTxt;
	public  GameObject GotMoney;
	public  GameObject TimeBig;
	public  GameObject DistanceBig;
	public  GameObject HeadShotObj;
	public  GameObject TimeUsedObj;
	public  GameObject ZombieKillObj;
	public  GameObject DistanceObj;
	/// <summary>
	/// Saved-record texts and their panels; Start toggles the panels only when the matching text
	/// object is assigned.
	/// </summary>
	public  GameObject BestTime;
	public  GameObject BestTimeObj;
	public  GameObject BestDistance;
	public  GameObject BestDistanceObj;
	
	public virtual void Start ()
	{
		if(FindObjectOfType(typeof(GameManager))) {
			gameManager = ((GameManager)(FindObjectOfType(typeof(GameManager))));
		}
		currentscenename = PlayerPrefs.GetString("currentscene");
		// Only the Win scene awards stars and coins; the other scenes show figures and records.
		if(Application.loadedLevelName == "Win") {
			if(gameManager) {
				HeadShotObj.SetActive(true);
				TimeUsedObj.SetActive(true);
				ZombieKillObj.SetActive(false);
				DistanceObj.SetActive(false);
				// Score 30 over TimeUsed 20 gives 300/20 = 15, and Score 1 over TimeUsed 15 gives
				// 0.67. A TimeUsed of zero gives no finite value and falls to three stars.
				finalScore = gameManager.Score * 10f / gameManager.TimeUsed;
				// The bands depend on the level. Below 1, ZombieLevel01, 02 and 04 can earn two
				// stars while other levels get one. From 1 to below 2, ZombieLevel01 to 04 get
				// three stars and other levels two.
				if(finalScore < 1) {
					if((gameManager.currentLevelName == "ZombieLevel01") || (gameManager.currentLevelName == "ZombieLevel02") || (gameManager.currentLevelName == "ZombieLevel04")) {
						// Below 0.5 one star, from 0.5 two.
						if(finalScore < 0.5f) {
							firstStar.SetActive(true);
							secondStar.SetActive(false);
							thirdStar.SetActive(false);
							PlayerPrefs.SetInt("ExtraCoins", 30);
							
							// The stored star count only rises: a one-star run keeps a stored 2 or
							// 3 and lifts 0 to 1. A stored value outside 0 to 3 is left as it is.
							if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 0)
							{
								PlayerPrefs.SetInt(gameManager.currentLevelName, 1);
							}
							else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 1)
							{
								PlayerPrefs.SetInt(gameManager.currentLevelName, 1);
							}
							else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 2)
							{
								PlayerPrefs.SetInt(gameManager.currentLevelName, 2);
							}
							else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 3)
							{
								PlayerPrefs.SetInt(gameManager.currentLevelName, 3);
							}
						}
						else {
							firstStar.SetActive(true);
							secondStar.SetActive(true);
							thirdStar.SetActive(false);
							PlayerPrefs.SetInt("ExtraCoins", 60);
							
							if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 0)
							{
								PlayerPrefs.SetInt(gameManager.currentLevelName, 2);
							}
							else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 1)
							{
								PlayerPrefs.SetInt(gameManager.currentLevelName, 2);
							}
							else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 2)
							{
								PlayerPrefs.SetInt(gameManager.currentLevelName, 2);
							}
							else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 3)
							{
								PlayerPrefs.SetInt(gameManager.currentLevelName, 3);
							}
						}
					}
					else {
						firstStar.SetActive(true);
						secondStar.SetActive(false);
						thirdStar.SetActive(false);
						PlayerPrefs.SetInt("ExtraCoins", 30);
						
						if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 0)
						{
							PlayerPrefs.SetInt(gameManager.currentLevelName, 1);
						}
						else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 1)
						{
							PlayerPrefs.SetInt(gameManager.currentLevelName, 1);
						}
						else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 2)
						{
							PlayerPrefs.SetInt(gameManager.currentLevelName, 2);
						}
						else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 3)
						{
							PlayerPrefs.SetInt(gameManager.currentLevelName, 3);
						}
					}
				}
				else if(finalScore < 2) {
					// Score 15 over TimeUsed 100 gives 1.5, which is three stars on these levels
					// and two on any other.
					if((gameManager.currentLevelName == "ZombieLevel01") || (gameManager.currentLevelName == "ZombieLevel02") || (gameManager.currentLevelName == "ZombieLevel03") || (gameManager.currentLevelName == "ZombieLevel04")) {
						firstStar.SetActive(true);
						secondStar.SetActive(true);
						thirdStar.SetActive(true);
						PlayerPrefs.SetInt("ExtraCoins", 120);
						
						if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 0)
						{
							PlayerPrefs.SetInt(gameManager.currentLevelName, 3);
						}
						else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 1)
						{
							PlayerPrefs.SetInt(gameManager.currentLevelName, 3);
						}
						else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 2)
						{
							PlayerPrefs.SetInt(gameManager.currentLevelName, 3);
						}
						else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 3)
						{
							PlayerPrefs.SetInt(gameManager.currentLevelName, 3);
						}
					}
					else {
						firstStar.SetActive(true);
						secondStar.SetActive(true);
						thirdStar.SetActive(false);
						PlayerPrefs.SetInt("ExtraCoins", 60);
						
						if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 0)
						{
							PlayerPrefs.SetInt(gameManager.currentLevelName, 2);
						}
						else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 1)
						{
							PlayerPrefs.SetInt(gameManager.currentLevelName, 2);
						}
						else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 2)
						{
							PlayerPrefs.SetInt(gameManager.currentLevelName, 2);
						}
						else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 3)
						{
							PlayerPrefs.SetInt(gameManager.currentLevelName, 3);
						}
					}
				}
				else {
					// Score 4 over TimeUsed 20 gives exactly 2, which is three stars on every
					// level.
					firstStar.SetActive(true);
					secondStar.SetActive(true);
					thirdStar.SetActive(true);
					PlayerPrefs.SetInt("ExtraCoins", 120);
					
					if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 0)
					{
						PlayerPrefs.SetInt(gameManager.currentLevelName, 3);
					}
					else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 1)
					{
						PlayerPrefs.SetInt(gameManager.currentLevelName, 3);
					}
					else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 2)
					{
						PlayerPrefs.SetInt(gameManager.currentLevelName, 3);
					}
					else if(PlayerPrefs.GetInt(gameManager.currentLevelName) == 3)
					{
						PlayerPrefs.SetInt(gameManager.currentLevelName, 3);
					}
				}
				((Text)headshotTxt.GetComponent(typeof(Text))).text = gameManager.Score.ToString();
				((Text)timeTxt.GetComponent(typeof(Text))).text = gameManager.TimeUsed.ToString();
			}
			else {
				// Without a GameManager, the Win screen rates the run from prefs and shows kills
				// and distance instead of headshots and time.
				HeadShotObj.SetActive(false);
				TimeUsedObj.SetActive(false);
				ZombieKillObj.SetActive(true);
				DistanceObj.SetActive(true);
				if(PlayerPrefs.GetInt("ZombieKilled") != 0) {
					CarfinalScore = PlayerPrefs.GetInt("Distance") / PlayerPrefs.GetInt("ZombieKilled");
				}
				else {
					// No kills counts as the largest distance per kill, which lands in the
					// one-star branch.
					CarfinalScore = int.MaxValue;
				}
				((Text)zombieTxt.GetComponent(typeof(Text))).text = PlayerPrefs.GetInt("ZombieKilled").ToString();
				((Text)distanceTxt.GetComponent(typeof(Text))).text = PlayerPrefs.GetInt("Distance").ToString();
				// Fewer metres per kill is better: above 120 gives one star, 71 to 120 two, and 70
				// or less three. Distance 1000 with 10 kills gives 100 and two stars.
				if(CarfinalScore > 120) {
					firstStar.SetActive(true);
					secondStar.SetActive(false);
					thirdStar.SetActive(false);
					PlayerPrefs.SetInt("ExtraCoins", 30);
					
					// Here the record is keyed by the currentscene pref rather than the
					// GameManager's level name, with the same only-rises rule.
					if(PlayerPrefs.GetInt(PlayerPrefs.GetString("currentscene")) == 0)
					{
						PlayerPrefs.SetInt(PlayerPrefs.GetString("currentscene"), 1);
					}
					else if(PlayerPrefs.GetInt(PlayerPrefs.GetString("currentscene")) == 1)
					{
						PlayerPrefs.SetInt(PlayerPrefs.GetString("currentscene"), 1);
					}
					else if(PlayerPrefs.GetInt(PlayerPrefs.GetString("currentscene")) == 2)
					{
						PlayerPrefs.SetInt(PlayerPrefs.GetString("currentscene"), 2);
					}
					else if(PlayerPrefs.GetInt(PlayerPrefs.GetString("currentscene")) == 3)
					{
						PlayerPrefs.SetInt(PlayerPrefs.GetString("currentscene"), 3);
					}
				}
				else if(CarfinalScore > 70) {
					firstStar.SetActive(true);
					secondStar.SetActive(true);
					thirdStar.SetActive(false);
					PlayerPrefs.SetInt("ExtraCoins", 60);
					
					if(PlayerPrefs.GetInt(PlayerPrefs.GetString("currentscene")) == 0)
					{
						PlayerPrefs.SetInt(PlayerPrefs.GetString("currentscene"), 2);
					}
					else if(PlayerPrefs.GetInt(PlayerPrefs.GetString("currentscene")) == 1)
					{
						PlayerPrefs.SetInt(PlayerPrefs.GetString("currentscene"), 2);
					}
					else if(PlayerPrefs.GetInt(PlayerPrefs.GetString("currentscene")) == 2)
					{
						PlayerPrefs.SetInt(PlayerPrefs.GetString("currentscene"), 2);
					}
					else if(PlayerPrefs.GetInt(PlayerPrefs.GetString("currentscene")) == 3)
					{
						PlayerPrefs.SetInt(PlayerPrefs.GetString("currentscene"), 3);
					}
				}
				else {
					firstStar.SetActive(true);
					secondStar.SetActive(true);
					thirdStar.SetActive(true);
					PlayerPrefs.SetInt("ExtraCoins", 120);
					
					if(PlayerPrefs.GetInt(PlayerPrefs.GetString("currentscene")) == 0)
					{
						PlayerPrefs.SetInt(PlayerPrefs.GetString("currentscene"), 3);
					}
					else if(PlayerPrefs.GetInt(PlayerPrefs.GetString("currentscene")) == 1)
					{
						PlayerPrefs.SetInt(PlayerPrefs.GetString("currentscene"), 3);
					}
					else if(PlayerPrefs.GetInt(PlayerPrefs.GetString("currentscene")) == 2)
					{
						PlayerPrefs.SetInt(PlayerPrefs.GetString("currentscene"), 3);
					}
					else if(PlayerPrefs.GetInt(PlayerPrefs.GetString("currentscene")) == 3)
					{
						PlayerPrefs.SetInt(PlayerPrefs.GetString("currentscene"), 3);
					}
				}
			}
		}
		else if(Application.loadedLevelName == "EndBack") {
			// EndBack only shows CollectMoney, and only when GotMoney is assigned.
			if(GotMoney) {
				((Text)GotMoney.GetComponent(typeof(Text))).text = PlayerPrefs.GetInt("CollectMoney").ToString();
			}
		}
		else if((Application.loadedLevelName == "End") || (Application.loadedLevelName == "EndlessEnd")) {
			// Start leaves this screen untouched when no GameManager is found.
			if(gameManager) {
				HeadShotObj.SetActive(true);
				TimeUsedObj.SetActive(true);
				ZombieKillObj.SetActive(false);
				DistanceObj.SetActive(false);
				((Text)headshotTxt.GetComponent(typeof(Text))).text = gameManager.Score.ToString();
				((Text)timeTxt.GetComponent(typeof(Text))).text = gameManager.TimeUsed.ToString();
				if(BestTime) {
					// A larger TimeUsed counts as better. The stored best, default 0, is replaced
					// only when this run's time is greater, and a tie keeps it.
					if(PlayerPrefs.GetInt("BestTime", 0) >= gameManager.TimeUsed)
					{
						((Text)BestTime.GetComponent(typeof(Text))).text = PlayerPrefs.GetInt("BestTime", 0).ToString();
					}
					else
					{
						PlayerPrefs.SetInt("BestTime", gameManager.TimeUsed);
						((Text)BestTime.GetComponent(typeof(Text))).text = gameManager.TimeUsed.ToString();
					}
					// The time panels are shown and the distance panels hidden only when BestTime
					// is assigned.
					BestDistanceObj.SetActive(false);
					BestTimeObj.SetActive(true);
					TimeBig.SetActive(true);
					DistanceBig.SetActive(false);
				}
			}
		}
		else {
			// Any scene other than Win, EndBack, End and EndlessEnd reads the run from the
			// ZombieKilled and Distance prefs and needs no GameManager.
			HeadShotObj.SetActive(false);
			TimeUsedObj.SetActive(false);
			ZombieKillObj.SetActive(true);
			DistanceObj.SetActive(true);
			((Text)zombieTxt.GetComponent(typeof(Text))).text = PlayerPrefs.GetInt("ZombieKilled").ToString();
			((Text)distanceTxt.GetComponent(typeof(Text))).text = PlayerPrefs.GetInt("Distance").ToString();
			if(BestDistance) {
				// The best distance, default 0, is replaced only by a strictly greater Distance,
				// so a stored 800 and a run of 950 store 950.
				if(PlayerPrefs.GetInt("BestDistance", 0) >= PlayerPrefs.GetInt("Distance"))
				{
					((Text)BestDistance.GetComponent(typeof(Text))).text = PlayerPrefs.GetInt("BestDistance", 0).ToString();
				}
				else
				{
					PlayerPrefs.SetInt("BestDistance", PlayerPrefs.GetInt("Distance"));
					((Text)BestDistance.GetComponent(typeof(Text))).text = PlayerPrefs.GetInt("Distance").ToString();
				}
				BestDistanceObj.SetActive(true);
				BestTimeObj.SetActive(false);
				TimeBig.SetActive(false);
				DistanceBig.SetActive(true);
			}
		}
	}
	
	public virtual void Update ()
	{
	}
	
	/// <summary>
	/// Reloads the scene named by currentscenename after destroying the GameManager object, with no
	/// ad.
	/// </summary>
	public virtual void tryAgain ()
	{
		if(FindObjectOfType(typeof(GameManager))) {
			UnityEngine.Object.Destroy(((GameManager)(FindObjectOfType(typeof(GameManager)))).gameObject);
		}
		((LoadingComponent)gameObject.GetComponent(typeof(LoadingComponent))).LoadNextLevel(currentscenename);
	}
	
	public virtual void pathLevel ()
	{
		if(FindObjectOfType(typeof(GameManager))) {
			UnityEngine.Object.Destroy(((GameManager)(FindObjectOfType(typeof(GameManager)))).gameObject);
		}
		// At most one interstitial is shown. AdBuddiz goes first if it reports ready, then
		// Chartboost if it has one cached, which is shown and another cached. Otherwise
		// HZInterstitialAd is shown and a new one fetched.
		if(AdBuddizBinding.IsReadyToShowAd()) {
			AdBuddizBinding.ShowAd();
		}
		else if(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default)) {
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		}
		else {
			HZInterstitialAd.show(string.Empty);
			HZInterstitialAd.fetch(string.Empty);
		}
		((LoadingComponent)gameObject.GetComponent(typeof(LoadingComponent))).LoadNextLevel("Path");
	}
	
	/// <summary>
	/// Same steps as pathLevel, but loads MainMenu.
	/// </summary>
	public virtual void mainMenu ()
	{
		if(FindObjectOfType(typeof(GameManager))) {
			UnityEngine.Object.Destroy(((GameManager)(FindObjectOfType(typeof(GameManager)))).gameObject);
		}
		if(AdBuddizBinding.IsReadyToShowAd()) {
			AdBuddizBinding.ShowAd();
		}
		else if(ChartboostSDK.Chartboost.hasInterstitial(ChartboostSDK.CBLocation.Default)) {
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		}
		else {
			HZInterstitialAd.show(string.Empty);
			HZInterstitialAd.fetch(string.Empty);
		}
		((LoadingComponent)gameObject.GetComponent(typeof(LoadingComponent))).LoadNextLevel("MainMenu");
	}
	
	/// <summary>
	/// Skips both the ad and the LoadingComponent and loads BonusGame directly with
	/// Application.LoadLevel.
	/// </summary>
	public virtual void bonusGame ()
	{
		if(FindObjectOfType(typeof(GameManager))) {
			UnityEngine.Object.Destroy(((GameManager)(FindObjectOfType(typeof(GameManager)))).gameObject);
		}
		Application.LoadLevel("BonusGame");
	}
	
	public virtual void Main ()
	{
	}
}
