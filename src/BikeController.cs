/*
 * Sets instance on Awake; its stop calls clear AudioBikeRace's accelerate flag or stop
 * AudioEffect.
 */
using UnityEngine;

public class BikeController : MonoBehaviour {

	public static BikeController instance;

	void Awake () {
		instance = this;
	}

	public void stopAccelerate () {
		AudioBikeRace.instance.IsBikeAccelerate = false;
	}

	public void stopBrake () {
		AudioEffect.instance.StopAudioEffect ();
	}
}
