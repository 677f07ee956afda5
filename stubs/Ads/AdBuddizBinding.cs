// Stand-in for the AdBuddiz ad network (no network): it logs what it is asked; caching readies one ad, showing uses it up.
using UnityEngine;

public class AdBuddizBinding {
	public static bool ready;

	public static void SetAndroidPublisherKey(string publisherKey) { Debug.Log("AdBuddiz: Android key " + publisherKey); }
	public static void SetIOSPublisherKey(string publisherKey) { Debug.Log("AdBuddiz: iOS key " + publisherKey); }

	public static void CacheAds() {
		Debug.Log("AdBuddiz: cache ads");
		ready = true;
	}

	public static bool IsReadyToShowAd() { return ready; }

	public static void ShowAd() {
		Debug.Log(ready ? "AdBuddiz: show ad" : "AdBuddiz: no ad to show");
		ready = false;
	}

	public class RewardedVideo {
		public static void Fetch() { Debug.Log("AdBuddiz: fetch rewarded video"); }
	}
}
