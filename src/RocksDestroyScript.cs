/*
 * Deactivates its object one second after each enable; disabling cancels the pending call.
 */
using UnityEngine;

public class RocksDestroyScript : MonoBehaviour {

	void OnEnable(){
		Invoke("InvisibleOBJ",1.0F);
	}

	void InvisibleOBJ(){
		gameObject.SetActive(false);
	}

	void OnDisable(){
		CancelInvoke();
	}


}
