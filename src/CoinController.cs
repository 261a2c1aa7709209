/*
 * When something enters its trigger, the coin adds its value, parsed from the object's name, to
 * the game's coin total, then drifts upward and fades out.
 */
using UnityEngine;

public class CoinController : MonoBehaviour {
	private tk2dSprite mySprite;
	private int countTime;
	private Transform myTransform;
	
	
	//음영
	private bool isTrig = false;
	private int currentAlpha = 255;
	private int changeAlphaAmount = 50;
	
	void Start () {
		mySprite = GetComponent<tk2dSprite>();
		myTransform = GetComponent<Transform>();
		mySprite.color = new Color (1f, 1f, 1f, 1f);
	}
	void Update () {
		if(isTrig){
			myTransform.Translate(Vector3.up * 20 * Time.deltaTime);
		}
		
	}
	void OnTriggerEnter2D(Collider2D other){
		if(isTrig == false){
			isTrig = true;
			//돈 UPDATE
			GameController.instance.UpdateCoin(short.Parse(gameObject.name));
			InvokeRepeating("CoinInvisible", 0.1f, 0.05f);
		}
	}
	
	private void CoinInvisible()
	{
		// Alpha drops by 0.1 per call, every 0.05 seconds after a 0.1 second delay, so it falls
		// below zero around 0.6 seconds; it is then set to 0 and repeating stops.
		if (mySprite.color.a < 0) {
			mySprite.color = new Color(1, 1, 1, 0);
			CancelInvoke();
		}
		else {
			mySprite.color = new Color(1, 1, 1, mySprite.color.a - 0.1f);
		}
	}
}
