/*
 * Loops an engine clip that persists across scene loads and is reached through the static
 * instance; each frame its pitch climbs while IsBikeAccelerate is set and eases back to 1
 * otherwise, and it stops changing once the game is over.
 */
using UnityEngine;

public class AudioBikeRace : MonoBehaviour {

	public static AudioBikeRace instance;

	public AudioClip audioBikeAccelerate;
	private AudioSource ac;

	private bool _IsBikeAccelerate;
	public bool IsBikeAccelerate {
		get {
			return _IsBikeAccelerate;
		}
		set {
			_IsBikeAccelerate = value;
		}
	}

	void Awake(){
		DontDestroyOnLoad (this);
		instance = this;
		ac = this.GetComponent<AudioSource> ();
		ac.clip = audioBikeAccelerate;
		ac.loop = true;
		ac.Play ();
		ac.pitch = 1f;
		IsBikeAccelerate = false;
	}

	void Update () {
		if (GameController.instance.GameOver) {
			return;
		}
		if (_IsBikeAccelerate) {
			// Rises two per second, and the check comes before the step, so the pitch can end
			// slightly above 2.5.
			if (ac.pitch <= 2.5f) {
				ac.pitch = ac.pitch + Time.deltaTime * 2f;
			}
		} else {
			if (ac.pitch > 1) {
				ac.pitch = ac.pitch - Time.deltaTime;
			} else {
				ac.pitch = 1;
			}
		}
	}

	public void Play(){
		ac = this.GetComponent<AudioSource> ();
		ac.clip = audioBikeAccelerate;
		ac.loop = true;
		ac.Play ();
		ac.pitch = 1f;
		IsBikeAccelerate = false;
	}

	public void Stop(){
		ac.Stop ();
	}

}
