// Stand-in for the Heyzap ad network (no network): it logs what it is asked; fetching readies an interstitial, showing uses it up.
using UnityEngine;

public class HeyzapAds {
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int options) { Debug.Log("Heyzap: start " + publisherId); }
}

public class HZInterstitialAd {
	public static bool ready;

	public static void fetch(string tag = null) {
		Debug.Log("Heyzap: fetch interstitial");
		ready = true;
	}

	public static void show(string tag = null) {
		Debug.Log(ready ? "Heyzap: show interstitial" : "Heyzap: no interstitial to show");
		ready = false;
	}
}

public class HZIncentivizedAd {
	public static void fetch() { Debug.Log("Heyzap: fetch incentivized ad"); }
}

public class HZVideoAd {
	public static void fetch() { Debug.Log("Heyzap: fetch video ad"); }
}
