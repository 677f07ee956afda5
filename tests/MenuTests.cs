/*
 * Drives the main menu, free-coins and level-selection scripts through the stub engine. Each test
 * builds its menu with MainMenuScene.Build or a local Build, acts through MainMenuScene.Click,
 * Down and Up, Click or Press, and then checks active objects, PlayerPrefs, the last URL, the
 * loaded level name and logged lines. The local builders set every field before activating the
 * menu object. The level-selection builder also runs one frame, so its start-up logic has already
 * happened when a test begins.
 */
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MainMenuTests : Scene {
	[Fact]
	public void StartCachesEveryNetworkAndLogsItsObject() {
		MainMenuScene.Build();
		// One frame lets start-up code run, after which all four ad networks report an ad ready
		// and the menu has logged its attachment line.
		Engine.Frame();
		Assert.True(AdBuddizBinding.IsReadyToShowAd() && Chartboost.hasInterstitial(CBLocation.Default) && HZInterstitialAd.ready && Advertisement.isReady());
		Assert.Contains("MainMenu.cs is Attached to MainMenu", Debug.lines);
	}

	[Fact]
	public void PlayShowsCarSelection() {
		// carIndex starts at 2 so that Play's reset to 0 is visible; the stored 7 coins show as
		// text on TotalCoinObj.
		carSelection.carIndex = 2;
		PlayerPrefs.SetInt("TotalCoins", 7);
		MainMenu menu = MainMenuScene.Build();
		MainMenuScene.Click("Play");
		Assert.True(MainMenuScene.carSelectionUI.activeSelf);
		Assert.False(menu.gameObject.activeSelf);
		Assert.Equal(0, carSelection.carIndex);
		Assert.Equal(2.3728f, menu.TotalCoinObj.transform.localScale.x);
		Assert.True(menu.HeroAnimator.GetBool("Gunselection"));
		Assert.Equal("7", menu.TotalCoinObj.GetComponent<TextMesh>().text);
	}

	[Fact]
	public void LinksOpenStorePagesAndFreeCoins() {
		MainMenuScene.Build();
		MainMenuScene.Click("more");
		Assert.Contains("developer", Application.lastURL);
		// RateUs sets RateAlready to 1, the flag the rating-dialog rule below reads.
		MainMenuScene.Click("RateUs");
		Assert.Contains("ZombieReaper3", Application.lastURL);
		Assert.Equal(1, PlayerPrefs.GetInt("RateAlready"));
		MainMenuScene.Click("freecoins");
		Assert.Equal("freecoins", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeAndQuitOpenTheDialogs() {
		// ZombieLevel05 at 1 meets the condition under which the rating dialog is asked for, as
		// the rating test below shows.
		PlayerPrefs.SetInt("ZombieLevel05", 1);
		MainMenuScene.Build();
		Press(KeyCode.Escape);
		MainMenuScene.Click("RateYES");
		Assert.Contains("ZombieReaper3", Application.lastURL);
		Press(KeyCode.Escape);
		MainMenuScene.Click("QuitNO");
		Assert.True(Application.quitCalled);
		MainMenuScene.Click("QuitYES");
		Assert.False(MainMenuScene.QuitUI.activeSelf || MainMenuScene.RateUI.activeSelf);
	}

	[Theory]
	[InlineData(0, 0, false)]
	[InlineData(1, 0, true)]
	[InlineData(1, 1, false)]
	public void RatingIsAskedOnceLevel05IsReached(int level05, int rated, bool rate) {
		PlayerPrefs.SetInt("ZombieLevel05", level05);
		PlayerPrefs.SetInt("RateAlready", rated);
		MainMenuScene.Build();
		MainMenuScene.Click("quit");
		Assert.Equal(rate, MainMenuScene.RateUI.activeSelf);
		Assert.Equal(!rate, MainMenuScene.QuitUI.activeSelf);
		MainMenuScene.Click("RateNO");
		Assert.False(MainMenuScene.RateUI.activeSelf);
		Assert.Equal(rate ? 1 : rated, PlayerPrefs.GetInt("RateAlready"));
	}

	[Theory]
	[InlineData("Play", 0)]
	[InlineData("RateUs", 1)]
	[InlineData("more", 2)]
	public void PressShowsThePressedSpriteAndClicks(string button, int index) {
		MainMenu menu = MainMenuScene.Build();
		var sprite = menu.menuButtonRenders[index].GetComponent<SpriteRenderer>();
		MainMenuScene.Down(MainMenuScene.At(button));
		Assert.Same(menu.buttonTexture[1], sprite.sprite);
		Assert.Equal("click", Assert.Single(AudioSource.played).name);
		MainMenuScene.Up();
		Assert.Same(menu.buttonTexture[0], sprite.sprite);
	}

	[Fact]
	public void ReleaseThatEndsADragPressesNothing() {
		MainMenuScene.Build();
		MainMenuScene.Down(MainMenuScene.At("Play"));
		// A drag event between press and release, with a frame to see it, cancels the press, so
		// Play does nothing.
		Event.current.type = EventType.MouseDrag;
		Engine.Frame();
		MainMenuScene.Up();
		Assert.False(MainMenuScene.carSelectionUI.activeSelf);
	}
}

public class FreeCoinsTests : Scene {
	/// <summary>
	/// MainMenuScene.Button places Back, Daily, FacebookLike and YES at 0, 2, 4 and 6, the numbers
	/// that Click and Down take later.
	/// </summary>
	static FreeCoinsMenu Build() {
		var go = Hidden("FreeCoins");
		var menu = go.AddComponent<FreeCoinsMenu>();
		go.AddComponent<LoadingComponent>();
		Fill(menu);
		menu.zoneId = "zone";
		menu.ReadyMtl = new Material();
		menu.readyTexture = new Texture();
		menu.notReadyTexture = new Texture();
		menu.menuButtonRenders = new[] { MainMenuScene.Button("Back", 0, go).AddComponent<SpriteRenderer>() };
		MainMenuScene.Button("Daily", 2, go);
		MainMenuScene.Button("FacebookLike", 4, go);
		MainMenuScene.Button("YES", 6, go);
		// The daily reward test reads the coin count back from TotalCoins.staticInstance's
		// TextMesh.
		Add<TotalCoins>("TotalCoins", coins => coins.gameObject.AddComponent<TextMesh>());
		Add<SoundController>("SoundController");
		// The stub's SetActive wakes behaviours only on a switch from inactive, so activating last
		// lets the menu wake with every field above in place.
		go.SetActive(true);
		return menu;
	}

	[Theory]
	[InlineData(true, "AdBuddiz: show ad")]
	[InlineData(false, "Chartboost: show interstitial at Default")]
	[InlineData(false, "Heyzap: show interstitial")]
	public void StartShowsOneInterstitialAndReadsTheStorePageFlag(bool adBuddiz, string shown) {
		AdBuddizBinding.ready = adBuddiz;
		HZInterstitialAd.ready = true;
		if (!shown.StartsWith("Heyzap")) Chartboost.cacheInterstitial(CBLocation.Default);
		PlayerPrefs.SetInt("FBlikeDispear", 1);
		FreeCoinsMenu menu = Build();
		menu.FBlikeButton.SetActive(true);
		Engine.Frame();
		Assert.Equal(shown, Assert.Single(Debug.lines, line => line.Contains(" show")));
		Assert.True(menu.notAvailable.activeSelf);
		Assert.False(menu.FBlikeButton.activeSelf);
	}

	[Fact]
	public void DailyVideoPays800AndShowsThePopupAndAFailedOneNothing() {
		// A ready video for zone shows the ready texture. Clicking Daily pays 800, updates the
		// coin text, shows the popup and switches to the not-ready texture; a later failed result
		// adds nothing.
		AdColony.videos["zone"] = 10;
		FreeCoinsMenu menu = Build();
		Engine.Frame();
		Assert.Same(menu.readyTexture, menu.ReadyMtl.mainTexture);
		Click(2);
		Assert.Equal(800, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal("800", TotalCoins.staticInstance.GetComponent<TextMesh>().text);
		Assert.True(menu.RewardPopup.activeSelf && menu.dailyCoins.activeSelf);
		Assert.Same(menu.notReadyTexture, menu.ReadyMtl.mainTexture);
		AdColony.OnV4VCResult(false, "zone", 10);
		Assert.Equal(800, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Theory]
	[InlineData(true, true, "Unity Ads: show")]
	[InlineData(false, true, "AdBuddiz: show ad")]
	[InlineData(false, false, "Chartboost: no interstitial at Default")]
	public void DailyFallsBackToUnityAdsAdBuddizChartboostWithoutPaying(bool unityAds, bool adBuddiz, string shown) {
		Build();
		Engine.Frame();
		// The flags are set after the first frame, so Start's own interstitial has already run and
		// the last line logged comes from the Daily click. Its fallback order is Unity Ads, then
		// AdBuddiz, then Chartboost, which logs that it has none; no row pays coins.
		Advertisement.ready = unityAds;
		AdBuddizBinding.ready = adBuddiz;
		Click(2);
		Assert.Equal(shown, Debug.lines[Debug.lines.Count - 1]);
		Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
	}

	[Fact]
	public void StorePageRewards5000ASecondLaterHidesItsButtonAndEscapeLeaves() {
		FreeCoinsMenu menu = Build();
		menu.FBlikeButton.SetActive(true);
		// The like button opens the store page; the 5000 reward comes between 0.9 and 1.1 s later,
		// along with the popup, FBlikeDispear and the hidden button.
		Click(4);
		Assert.Contains("PandaRush", Application.lastURL);
		Engine.Run(0.9f);
		Assert.False(menu.likeCoins.activeSelf);
		Engine.Run(0.2f);
		Assert.True(menu.RewardPopup.activeSelf && menu.likeCoins.activeSelf);
		Assert.Equal(5000, PlayerPrefs.GetInt("TotalCoins"));
		Assert.Equal(1, PlayerPrefs.GetInt("FBlikeDispear"));
		Assert.False(menu.FBlikeButton.activeSelf);
		Press(KeyCode.Escape);
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void ShareRewardWinsYesClosesThePopupsAndBackLeaves() {
		FreeCoinsMenu menu = Build();
		// With both rewards pending, the share reward wins: its coins show and the daily flag is
		// cleared. YES then closes popup and flags, and pressing and releasing Back shows the
		// pressed sprite and loads MainMenu.
		menu.showShareReward = menu.showDailyReward = true;
		Engine.Frame();
		Assert.True(menu.shareCoins.activeSelf);
		Assert.False(menu.dailyCoins.activeSelf || menu.showDailyReward);
		Click(6);
		Assert.False(menu.RewardPopup.activeSelf || menu.shareCoins.activeSelf || menu.showShareReward);
		MainMenuScene.Down(0);
		Assert.Same(menu.buttonTexture[1], menu.menuButtonRenders[0].sprite);
		MainMenuScene.Up();
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}
}

public class LevelSelectionTests : Scene {
	/// <summary>
	/// Writes the two unlock values, then gives the four buttons SpriteRenderers at 0, 2, 4 and 6.
	/// DriveCol comes from highway and HelicopterCol from CanGame. LadingSpin must already hold a
	/// GameObject after Fill.
	/// </summary>
	static levelSelection Build(int level05, int level03) {
		PlayerPrefs.SetInt("ZombieLevel05", level05);
		PlayerPrefs.SetInt("ZombieLevel03", level03);
		var go = Hidden("levelSelection");
		var menu = go.AddComponent<levelSelection>();
		Fill(menu);
		menu.buttonRenders = new Renderer[4];
		string[] names = { "highway", "CanGame", "Practice", "BACK" };
		for (int i = 0; i < 4; i++) menu.buttonRenders[i] = MainMenuScene.Button(names[i], 2 * i, go).AddComponent<SpriteRenderer>();
		menu.DriveCol = menu.buttonRenders[0].GetComponent<BoxCollider>();
		menu.HelicopterCol = menu.buttonRenders[1].GetComponent<BoxCollider>();
		menu.LadingSpin.AddComponent<LadingSpin>();
		Add<SoundController>("SoundController");
		go.SetActive(true);
		Engine.Frame();
		return menu;
	}

	[Theory]
	[InlineData(1, 0, true, false)]
	[InlineData(0, 1, false, true)]
	[InlineData(-1, -1, true, true)]
	public void StartUnlocksModesWithTheirRecordsAndLocksThemAtZero(int level05, int level03, bool helicopter, bool drive) {
		PlayerPrefs.SetInt("BestTime", 42);
		PlayerPrefs.SetInt("BestDistance", 900);
		levelSelection menu = Build(level05, level03);
		Assert.Equal(helicopter, menu.HelicopterCol.enabled);
		Assert.Equal(drive, menu.DriveCol.enabled);
		Assert.Equal(level05 > 0 ? "42" : null, menu.HeliRecord.text);
		Assert.Equal(level03 > 0 ? "900" : null, menu.DRecord.text);
		Assert.Equal(level05 > 0, menu.BrozenStm.activeSelf);
	}

	[Theory]
	[InlineData("Path", 0)]
	[InlineData("helicopterLevel", 1)]
	[InlineData("GamePlay", 2)]
	public void ChosenLevelStartsThroughLadingSpin(string level, int button) {
		levelSelection menu = Build(1, 1);
		MainMenuScene.Down(2 * button);
		Assert.Same(menu.buttonTexture[1], menu.buttonRenders[button].GetComponent<SpriteRenderer>().sprite);
		Assert.Single(AudioSource.played);
		MainMenuScene.Up();
		Assert.False(menu.gameObject.activeSelf);
		Engine.Frame();
		Assert.Equal(level, Application.loadedLevelName);
		Assert.Equal(level, PlayerPrefs.GetString("currentscene"));
	}

	[Fact]
	public void BackReturnsToCarSelection() {
		levelSelection menu = Build(0, 0);
		// 6 is BACK, the fourth button at 2 × 3.
		Click(6);
		Assert.True(menu.carSelectionMenu.activeSelf);
		Assert.False(menu.gameObject.activeSelf);
	}
}
