/*
 * Shows the kill count beside a skull icon and pulses its font size on each AddEnemy call.
 */
using UnityEngine;

public class EnemyInfo : MonoBehaviour {
	int enemy = 0;
	int state = 0;
	float fontSize = 18;
	public Texture2D skull;
	void OnGUI() {
		// Scales drawing from a 480 by 800 layout to the actual screen.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 480f, Screen.height / 800f, 1f));
		GUI.DrawTexture(new Rect(270,150,45,45), skull);
	}

	void Start () {
	
	}
	
	void Update () {
		GetComponent<GUIText>().text = enemy + string.Empty;
		GetComponent<GUIText>().fontSize = (int)fontSize;
		// State 1 grows the size by 96 per second up to 36, then state 2 shrinks it back to 18;
		// each half lasts about 0.19 s.
		if (state == 1) {
			if (fontSize < 36) {
				fontSize += Time.deltaTime * 96;

			} else {
				fontSize = 36f;
				state = 2;
			}
		}
		if (state == 2) {
			if (fontSize > 18) {
				fontSize -= Time.deltaTime * 96;
				
			} else {
				fontSize = 18f;
				state = 0;
			}
		}

	}

	public void AddEnemy() {
		enemy ++;
		state = 1;
	}
}
