// Stand-in for the AppLovin ad network (no network): it logs what it is asked.
using UnityEngine;

public class AppLovin {
	public static void InitializeSdk() { Debug.Log("AppLovin: initialize"); }
	public static void PreloadInterstitial() { Debug.Log("AppLovin: preload interstitial"); }
	public static void LoadRewardedInterstitial() { Debug.Log("AppLovin: load rewarded interstitial"); }
}
