/*
 * Plays coin sounds from a persistent source reached through the static instance; a pickup
 * requested while that source is still playing is passed to AudioEffect instead.
 */
using UnityEngine;

public class AudioCoins : MonoBehaviour {

	public static AudioCoins instance;

	public AudioClip audioGetCoin;
	public AudioClip audioCoinCoin;

	private AudioSource ac;

	void Awake () {
		DontDestroyOnLoad (this);
		ac = this.GetComponent<AudioSource> ();
		instance = this;
	}

	public void PlayGetCoin(){
		if (!ac.isPlaying) {
			ac.PlayOneShot (audioGetCoin);
		} else {
			AudioEffect.instance.PlayGetCoin ();
		}
	}

	public void PlayCountCoin(){
		ac.PlayOneShot (audioCoinCoin);
	}

}
