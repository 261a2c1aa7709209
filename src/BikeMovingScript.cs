/*
 * Once BikeAccelerate is called, spins the back tire every frame and raises the race sound's
 * pitch, while a coroutine plays the click clip and loads the selection scene 1.2 seconds later.
 */
using UnityEngine;
using System.Collections;

public class BikeMovingScript : MonoBehaviour {
	
	public HingeJoint2D backTire;
	public AudioClip acOnClick;
	public AudioSource audioBikeRace;
	public float BackTireTorqueStep = -5500;
	
	bool isRun = false;
	
	bool _IsBikeAccelerate = false;

	void Start () {	}
	void Update () {
		if(isRun){
			BikeMoving();
		}
		if(_IsBikeAccelerate){
			if(audioBikeRace.pitch <= 1.5f){
				// Pitch climbs about 1 per second and stops once it passes 1.5.
				audioBikeRace.pitch += Time.deltaTime * 1;
			}
		}
	}
	public void BikeMoving(){
		// Torque is added only while the tire spins slower than -4000 degrees per second, so speed
		// builds up to that cap.
		if(backTire.GetComponent<Rigidbody2D>().angularVelocity > -4000)
			backTire.GetComponent<Rigidbody2D>().AddTorque(BackTireTorqueStep);
	}
	void AudioPlay(){
		_IsBikeAccelerate = true;
	}
	public void BikeAccelerate(){
		isRun = true;
		StartCoroutine("SelectionScene");

	}
	
	IEnumerator SelectionScene(){
		AudioPlay();
		GetComponent<AudioSource>().clip = acOnClick;
		GetComponent<AudioSource>().Play();
		yield return new WaitForSeconds(1.2f);
		Application.LoadLevel("SelectionScene");
	}
	
	void LoadSelectionScene(){	
		Application.LoadLevel("SelectionScene");
	}
}
