/*
 * Tests for the end-of-game results screen. Played loads a level, runs a GameManager for a set
 * time and then sets its score. Results loads a results scene and adds an EndGameScript whose
 * fields are filled with stub objects. The tests then read the active stars, the label texts and
 * the PlayerPrefs the script writes. A GameManager left over from Played is what the results read,
 * and the button test checks that leaving the screen destroys it.
 */
using System.Linq;
using ChartboostSDK;
using UnityEngine;
using Xunit;

public class ResultsTests : Scene {
	/// <summary>
	/// Runs the level for the given seconds, which the results later show as the time. The score is
	/// then assigned directly rather than earned by play.
	/// </summary>
	static GameManager Played(string level, float seconds, int score) {
		Application.LoadLevel(level);
		GameManager manager = Add<GameManager>("GameManager");
		Engine.Run(seconds, 0.5f);
		manager.Score = score;
		return manager;
	}

	/// <summary>
	/// Fill gives every GameObject field a hidden object with a Text, so Text() can read each
	/// label. The single frame lets the script's start-up logic run before the asserts.
	/// </summary>
	static EndGameScript Results(string level) {
		Application.LoadLevel(level);
		EndGameScript results = Add<EndGameScript>("Results", Fill);
		results.gameObject.AddComponent<LoadingComponent>();
		Engine.Frame();
		return results;
	}

	/// <summary>
	/// Counts how many of the three star objects are active, from 0 to 3.
	/// </summary>
	static int Stars(EndGameScript results) {
		return new[] { results.firstStar, results.secondStar, results.thirdStar }.Count(star => star.activeSelf);
	}

	/// <summary>
	/// Read together, the rows map stars to ExtraCoins as 1 → 30, 2 → 60 and 3 → 120. In the
	/// ZombieLevel03 row with saved 3, score 0 earns one star but the saved value stays 3, so a
	/// stored star count is never lowered.
	/// </summary>
	[Theory]
	[InlineData("ZombieLevel02", 2, 0, 3, 120, 3)]
	[InlineData("ZombieLevel01", 0, 0, 1, 30, 1)]
	[InlineData("ZombieLevel03", 0, 3, 1, 30, 3)]
	[InlineData("ZombieLevel03", 1, 1, 3, 120, 3)]
	[InlineData("ZombieLevel05", 1, 0, 2, 60, 2)]
	public void WinStarsFollowHeadshotsOverTimeAndTheLevelAndAreNeverLowered(string level, int score, int saved, int stars, int coins, int nowSaved) {
		PlayerPrefs.SetInt(level, saved);
		Played(level, 10, score);
		EndGameScript results = Results("Win");
		Assert.Equal(stars, Stars(results));
		Assert.Equal(coins, PlayerPrefs.GetInt("ExtraCoins"));
		Assert.Equal(nowSaved, PlayerPrefs.GetInt(level));
		Assert.Equal(score.ToString(), Text(results.headshotTxt));
		Assert.Equal("10", Text(results.timeTxt));
		Assert.True(results.HeadShotObj.activeSelf);
	}

	/// <summary>
	/// With no GameManager the screen reads ZombieKilled and Distance from PlayerPrefs and saves
	/// stars under the currentscene name. For 10 kills, 600 gives 60 per kill and 3 stars, 1200
	/// gives 120 and 2 stars, and 1210 gives 121 and 1 star. Zero kills gives 1 star.
	/// </summary>
	[Theory]
	[InlineData(10, 600, 3)]
	[InlineData(0, 5000, 1)]
	[InlineData(10, 1210, 1)]
	[InlineData(10, 1200, 2)]
	public void WinWithoutGameManagerStarsFallAsDistancePerKillRises(int kills, int distance, int stars) {
		PlayerPrefs.SetString("currentscene", "Path");
		PlayerPrefs.SetInt("ZombieKilled", kills);
		PlayerPrefs.SetInt("Distance", distance);
		EndGameScript results = Results("Win");
		Assert.Equal(stars, Stars(results));
		Assert.Equal(stars, PlayerPrefs.GetInt("Path"));
		Assert.Equal(kills.ToString(), Text(results.zombieTxt));
		Assert.Equal(distance.ToString(), Text(results.distanceTxt));
		Assert.True(results.DistanceObj.activeSelf);
		Assert.False(results.HeadShotObj.activeSelf);
	}

	[Fact]
	public void EndBackShowsTheCollectedCoins() {
		PlayerPrefs.SetInt("CollectMoney", 77);
		Assert.Equal("77", Text(Results("EndBack").GotMoney));
	}

	/// <summary>
	/// Both rows run 20 seconds: End with best 10 stores 20, and EndlessEnd with best 30 keeps 30.
	/// </summary>
	[Theory]
	[InlineData("End", 10, 20)]
	[InlineData("EndlessEnd", 30, 30)]
	public void EndKeepsTheLargestBestTime(string level, int best, int kept) {
		PlayerPrefs.SetInt("BestTime", best);
		Played("ZombieLevel02", 20, 4);
		EndGameScript results = Results(level);
		Assert.Equal("4", Text(results.headshotTxt));
		Assert.Equal("20", Text(results.timeTxt));
		Assert.Equal(kept.ToString(), Text(results.BestTime));
		Assert.Equal(kept, PlayerPrefs.GetInt("BestTime"));
		Assert.True(results.BestTimeObj.activeSelf && results.TimeBig.activeSelf);
	}

	/// <summary>
	/// The run distance is 900, so a best of 500 is replaced by 900 and a best of 1000 is kept.
	/// </summary>
	[Theory]
	[InlineData(500, 900)]
	[InlineData(1000, 1000)]
	public void OtherLevelsKeepTheLargestBestDistance(int best, int kept) {
		PlayerPrefs.SetInt("BestDistance", best);
		PlayerPrefs.SetInt("Distance", 900);
		PlayerPrefs.SetInt("ZombieKilled", 7);
		EndGameScript results = Results("GameOver");
		Assert.Equal("7", Text(results.zombieTxt));
		Assert.Equal("900", Text(results.distanceTxt));
		Assert.Equal(kept.ToString(), Text(results.BestDistance));
		Assert.Equal(kept, PlayerPrefs.GetInt("BestDistance"));
		Assert.True(results.BestDistanceObj.activeSelf && results.DistanceBig.activeSelf);
	}

	/// <summary>
	/// Each button method is called by name through reflection. The ad flag says whether that
	/// button consumes the ready AdBuddiz ad; the cached Chartboost interstitial is expected to
	/// remain in every case.
	/// </summary>
	[Theory]
	[InlineData("tryAgain", "ZombieLevel02", false)]
	[InlineData("pathLevel", "Path", true)]
	[InlineData("mainMenu", "MainMenu", true)]
	[InlineData("bonusGame", "BonusGame", false)]
	public void ButtonsLeaveWithoutTheGameManager(string button, string level, bool ad) {
		// tryAgain reloads whatever currentscene names, so it is set to the level that was played.
		PlayerPrefs.SetString("currentscene", "ZombieLevel02");
		GameManager manager = Played("ZombieLevel02", 20, 30);
		AdBuddizBinding.ready = true;
		Chartboost.cacheInterstitial(CBLocation.Default);
		EndGameScript results = Results("Win");
		typeof(EndGameScript).GetMethod(button).Invoke(results, null);
		Assert.Equal(level, Application.loadedLevelName);
		// Unity's bool conversion is false for a destroyed object, so this checks that the
		// GameManager is gone.
		Assert.False(manager);
		Assert.Equal(!ad, AdBuddizBinding.ready);
		Assert.True(Chartboost.hasInterstitial(CBLocation.Default));
	}
}
