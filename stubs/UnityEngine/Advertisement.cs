// Stand-in for the engine's ad service (no network): it logs what it is asked; initializing readies one ad, showing uses it up.
namespace UnityEngine.Advertisements {
	public static class Advertisement {
		public static bool ready;

		public static void Initialize(string gameId, bool testMode) {
			Debug.Log("Unity Ads: initialize " + gameId);
			ready = true;
		}

		public static bool isReady() { return ready; }

		public static void Show() {
			Debug.Log(ready ? "Unity Ads: show" : "Unity Ads: nothing to show");
			ready = false;
		}
	}
}
