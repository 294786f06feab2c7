using UnityEngine;

using UnityEngine.Advertisements;  // Required for advertisement in unity


public class StartAppBackPlugin : MonoBehaviour{

	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.loadAd ();
	}
	
	// Update is called once per frame
	void Update () {

		// Escape is the Android back key. The app quits only when the StartApp plugin reports that
		// it did not handle the press.
		if (Input.GetKeyUp (KeyCode.Escape)) {
			if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name)) {
				exit();
			}
		}

	}
		void exit(){
		Application.Quit();
	}
}
