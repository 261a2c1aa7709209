/*
 * Burns gas every frame from the full tank set in Awake; at zero it latches GameOver and plays the
 * game-over music. RefillGas restores the tank, and UpdateCoin banks coins in PlayerPrefs.
 */
using UnityEngine;

public class GameController : MonoBehaviour {

	public static GameController instance;

	public float fullGas = 100f;
	public float gasPerSecond = 2f;
	public float lowGas = 20f;
	private float gas;

	private bool _GameOver;
	public bool GameOver {
		get {
			return _GameOver;
		}
	}

	void Awake () {
		instance = this;
		gas = fullGas;
	}

	void Update () {
		if (!_GameOver) {
			// With the defaults the tank empties after 100 / 2 = 50 s of frames, and drops below
			// lowGas after 40 s.
			gas = gas - Time.deltaTime * gasPerSecond;
			if (gas <= 0) {
				gas = 0;
				_GameOver = true;
				AudioMusic.instance.PlayGameOver ();
			}
		}
		// Still called after game over: that is what silences the alert.
		if (gas < lowGas) {
			AudioRefuelGas.instance.PlayGasAlert ();
		}
	}

	public void RefillGas () {
		gas = fullGas;
		AudioRefuelGas.instance.PlayGetGas ();
	}

	public void UpdateCoin (short value) {
		PlayerPrefs.SetInt ("GoldCoins", PlayerPrefs.GetInt ("GoldCoins", 0) + value);
		AudioCoins.instance.PlayGetCoin ();
	}
}
