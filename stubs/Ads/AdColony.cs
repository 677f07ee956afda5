// Stand-in for the AdColony ad network (no network): a zone has a reward video only when the host gives it one; showing plays it once and reports the result.
using System.Collections.Generic;
using UnityEngine;

public class AdColony {
	public delegate void V4VCResultDelegate(bool success, string name, int amount);

	public static V4VCResultDelegate OnV4VCResult;
	/// <summary>
	/// The reward video of each zone, by the amount it rewards, as the host gives them.
	/// </summary>
	public static Dictionary<string, int> videos = new Dictionary<string, int>();

	public static bool IsV4VCAvailable(string zoneId) { return zoneId != null && videos.ContainsKey(zoneId); }

	public static void ShowV4VC(bool popup, string zoneId) {
		bool played = IsV4VCAvailable(zoneId);
		int amount = played ? videos[zoneId] : 0;
		if (played) videos.Remove(zoneId);
		Debug.Log((played ? "AdColony: play reward video in " : "AdColony: no reward video in ") + zoneId);
		if (OnV4VCResult != null) OnV4VCResult(played, zoneId, amount);
	}
}
