using UnityEngine;

/// <summary>
/// The saved coin total, shown on this object's TextMesh where it has one: at start, and by AddCoins after a change.
/// </summary>
public class TotalCoins : MonoBehaviour {

	public static TotalCoins staticInstance;

	void Awake () {
		staticInstance = this;
	}

	void Start () {
		AddCoins(0);
	}

	/// <summary>
	/// A negative amount takes coins.
	/// </summary>
	public void AddCoins (int amount) {
		PlayerPrefs.SetInt("TotalCoins", PlayerPrefs.GetInt("TotalCoins") + amount);
		PlayerPrefs.Save();
		if (GetComponent<TextMesh>()) GetComponent<TextMesh>().text = PlayerPrefs.GetInt("TotalCoins").ToString();
	}
}
