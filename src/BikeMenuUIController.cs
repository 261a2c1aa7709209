/*
 * Sets instance on Awake; adds bought coins to the GoldCoins pref, from zero if unset, or sets
 * UnlockAllBikeAndStage to 1.
 */
using UnityEngine;

public class BikeMenuUIController : MonoBehaviour {

	public static BikeMenuUIController instance;

	void Awake () {
		instance = this;
	}

	public void BuyGoldCoins (int amount) {
		PlayerPrefs.SetInt ("GoldCoins", PlayerPrefs.GetInt ("GoldCoins", 0) + amount);
	}

	public void UnlockAllBikeAndStage () {
		PlayerPrefs.SetInt ("UnlockAllBikeAndStage", 1);
	}
}
