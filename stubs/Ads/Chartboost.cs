// Stand-in for the Chartboost ad network (no network): it logs what it is asked; caching readies an interstitial at a location, showing uses it up.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK {
	public class CBLocation {
		public static readonly CBLocation Default = new CBLocation("Default");
		private string name;

		private CBLocation(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public class Chartboost {
		public static HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location) {
			Debug.Log("Chartboost: cache interstitial at " + location);
			cached.Add(location);
		}

		public static bool hasInterstitial(CBLocation location) { return cached.Contains(location); }

		public static void showInterstitial(CBLocation location) {
			Debug.Log((cached.Remove(location) ? "Chartboost: show interstitial at " : "Chartboost: no interstitial at ") + location);
		}
	}
}
