/*
 * On each enable, gives the object's Rigidbody2D a new random launch velocity; also exposes calls
 * that set or clear an acceleration flag.
 */
using UnityEngine;

public class RocksScript : MonoBehaviour {

	private Transform myTransform;
	private Rigidbody2D rockRigidbody;
	private bool accelerate;

	void OnEnable(){
		int negativeX = Random.Range(-10,-20);
		// The integer overload excludes the maximum, so the vertical speed is 15 to 19.
		int positiveY = Random.Range(15,20);
		rockRigidbody = GetComponent<Rigidbody2D>();
		rockRigidbody.velocity = new Vector2(negativeX,positiveY);
	}
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
			
	}

	public void doAccelerate(){
		accelerate = true;
	}

	public void stopAccelerate(){
		accelerate = false;
	}

}
