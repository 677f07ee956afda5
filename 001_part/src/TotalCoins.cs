using UnityEngine;

/// <summary>
/// The saved coin total. AddCoins shows the new total on this object's TextMesh where it has one.
/// </summary>
public class TotalCoins : MonoBehaviour {

	public static TotalCoins staticInstance;

	void Awake () {
		staticInstance = this;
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
