/*
 * Preloads a StartApp ad at start. On Escape, StartApp handles the key first, and the app quits
 * only when it returns false.
 */
using UnityEngine;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartApp.StartAppWrapper.loadAd();

	}
	
	// Update is called once per frame
	void Update () {
		
		if (Input.GetKeyUp(KeyCode.Escape))
			if (!StartApp.StartAppWrapper.onBackPressed(gameObject.name))
				exit();
	}

	private void exit() {
		//quit
		Application.Quit();
	}
}
