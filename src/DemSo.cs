/*
 * Draws a 3, 2, 1 countdown centred on a 480 by 800 virtual screen, one digit per second of time.
 * Once time drops below zero it switches GAME_READY to GAME_PLAY.
 */
using UnityEngine;

public class DemSo : MonoBehaviour {

	public Texture2D so1,so2,so3;
	private bool direction = false;
	private float time = 3;
	private float scale = 1;
	void OnGUI () {
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 480f, Screen.height / 800f, 1));
		
		if (time > 2) {
			GUI.DrawTexture (new Rect (240 - so3.width / 2 * scale, 400 - so3.height / 2 * scale, so3.width * scale, so3.height * scale), so3);
		} else if (time > 1) {
			GUI.DrawTexture (new Rect (240 - so2.width / 2 * scale, 400 - so2.height / 2 * scale, so2.width * scale, so2.height * scale), so2);
		} else if (time > 0) {
			GUI.DrawTexture (new Rect (240 - so1.width / 2 * scale, 400 - so1.height / 2 * scale, so1.width * scale, so1.height * scale), so1);
		}
		
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (time >= 0) {
			if (!direction) {
				scale -= Time.deltaTime;
			} else {
				scale += Time.deltaTime;
			}
			// In the first half of each second the digit shrinks, and in the second half it grows
			// back, for example scale 1 to 0.5 and back to 1. direction is set after scaling, so
			// it lags one frame.
			if ((time < 3 && time >= 2.5)
			    || (time <2 && time >=1.5)
			    || (time <1 && time >=0.5)) {
				direction = false;
			} else {
				direction = true;
			}
			time -=Time.deltaTime;
		}
		else if (GameOverScrip.state == GameOverScrip.GAME_READY){
			GameOverScrip.state = GameOverScrip.GAME_PLAY;
		}
	}
}
