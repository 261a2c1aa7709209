/*
 * Runs a two-step tutorial: both prompts start hidden, T1Play shows the first prompt until the
 * player acknowledges it, then the second, then hides both, and after 20 seconds FinishT loads the
 * GamePlay scene regardless. Update polls only touch input, whose releases also stop the bike's
 * braking or accelerating.
 */
using UnityEngine;

public class TutorialScript : MonoBehaviour {

	public GameObject t1;
	public GameObject t2;

	private bool t1Done;
	private bool t2Done;
	private bool firstShow;
	private bool secondShow;

	// Use this for initialization
	void Start () {
		t1.SetActive(false);
		t2.SetActive(false);
		// T1Play runs at 1, 9 and 17 seconds and FinishT at 20, so at most three prompt steps
		// happen; a first-prompt tap before 9 shows the second prompt at 9, and a second-prompt
		// tap before 17 hides both at 17.
		InvokeRepeating("T1Play",1F,8F);
		InvokeRepeating("FinishT",20F,10.0F);
	}

	void FinishT(){
		// Cancels every repeating call on this object, T1Play included, before the scene load.
		CancelInvoke();
		Application.LoadLevel("GamePlay");
	}

	void T1Play(){
		if(t2Done)
		{
			t1.SetActive(false);
			t2.SetActive(false);
			return;
		}

		if(t1Done){
			secondShow = true;
			t1.SetActive(false);
			t2.SetActive(true);
		}
		else{
			t1.SetActive(true);
			firstShow = true;
		}
	}

	// Update is called once per frame
	void Update () {
		ControlByMobile();
	}

	/// <summary>
	/// Keyboard version of the touch handling: the right arrow acknowledges the first prompt, the
	/// left arrow the second, and releasing them stops accelerating or braking.
	/// </summary>
	void ControlByKeyboard(){
		
		if (Input.GetKeyDown(KeyCode.LeftArrow))
		{
			if(secondShow)
				t2Done = true;
		}
		else if (Input.GetKeyDown(KeyCode.RightArrow))
		{
			if(firstShow)
				t1Done = true;
		}

		if(Input.GetKeyUp(KeyCode.LeftArrow))
		{
			BikeController.instance.stopBrake();
		}else if(Input.GetKeyUp(KeyCode.RightArrow))
		{
			BikeController.instance.stopAccelerate();
		}
	}
	

	void ControlByMobile(){
		if (Input.touchCount > 0) {
			
			if (Input.GetTouch (0).phase == TouchPhase.Began) { // Runs once, on first frame of touch
				// The left half acknowledges the second prompt; the right half only below
				// Screen.height/1.3 acknowledges the first, for example below about 1477 pixels on
				// a 1920-pixel screen, and a touch exactly at the middle matches neither.
				if (Input.GetTouch (0).position.x < Screen.width/2) {
					if(secondShow)
						t2Done = true;
				} else if (Input.GetTouch (0).position.x > Screen.width/2) {
					if(Input.GetTouch (0).position.y < Screen.height/1.3){ 
						if(firstShow)
							t1Done = true;
					}
				}
			} else if (Input.GetTouch (0).phase == TouchPhase.Ended) { // Runs once on last frame of touch
				if (Input.GetTouch (0).position.x < Screen.width/2) {
					BikeController.instance.stopBrake();
				} else if (Input.GetTouch (0).position.x > Screen.width/2) {
						
					if(Input.GetTouch (0).position.y < Screen.height/1.3){ 
						BikeController.instance.stopAccelerate();
					}
				}
			}
		}
	}
}
