using UnityEngine;

/// <summary>
/// The can game's counts: every can, and the cans that left the view.
/// </summary>
public class gameController : MonoBehaviour {

	public static int totalCanCount;
	public static int killCanCount;
}
