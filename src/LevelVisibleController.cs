/*
 * Caches the object's Renderer on start and logs whether the object is active.
 */
using UnityEngine;

public class LevelVisibleController : MonoBehaviour {

	private Renderer myRender;

	// Use this for initialization
	void Start () {
		myRender = GetComponent<Renderer>();
		Debug.Log(gameObject.activeInHierarchy);
	}
	

}
