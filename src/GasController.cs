/*
 * On the first trigger contact, refills gas through GameController once, then moves the object
 * upward 20 units per second while fading its sprite's alpha by 0.1 every 0.05 seconds.
 */
using UnityEngine;

public class GasController : MonoBehaviour {

	private tk2dSprite mySprite;
	private int currentAlpha = 255;
	private int changeAlphaAmount = 50;
	private int countTime;
	private Transform myTransform;
	private bool isTrig;

	// Use this for initialization
	void Start () {
		mySprite = GetComponent<tk2dSprite>();
		myTransform = GetComponent<Transform>();
		mySprite.color = new Color(1,1,1,1);
	}
	
	// Update is called once per frame
	void Update () {
		if(isTrig)
		myTransform.Translate(Vector3.up * 20 * Time.deltaTime);
	}

	void OnTriggerEnter2D(Collider2D other){
		if(!isTrig){
			isTrig = true;
			GameController.instance.RefillGas();
			InvokeRepeating("GasStationInvisible",0.1f,0.05f);
		}
	}

	void GasStationInvisible(){
		// Once alpha has gone below zero it is pinned to exactly 0, and CancelInvoke ends the
		// repeating fade.
		if(mySprite.color.a < 0){
			mySprite.color = new Color(1,1,1,0);
			CancelInvoke();
		}else{
		mySprite.color = new Color(1,1,1,mySprite.color.a-0.1f);
		}
	}
}
