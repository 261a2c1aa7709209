using UnityEngine;
using UnityEngine.UI;

public class StartSceneScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	
	}

	public void GotoSelectionScene(){
		// Loads by name, so the build settings must contain a scene with exactly this name.
		Application.LoadLevel("SelectionScene");
	}
}
