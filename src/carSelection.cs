using UnityEngine;

/// <summary>
/// Car selection. carIndex is the chosen car, which also picks the weapon in play.
/// </summary>
public class carSelection : MonoBehaviour {

	public static int carIndex;
}
