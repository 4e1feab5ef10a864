/*
 * The red overlay on the "Blood" sprite. SetBlood shows it at full opacity when an enemy's blow
 * lands, and Update fades it out over one second.
 */
using UnityEngine;

public class BloodScrip : MonoBehaviour {

	void Start () {
		GetComponent<dfSprite>().Opacity = 0;
	}

	// Update is called once per frame
	void Update () {
		if (GetComponent<dfSprite>().Opacity > 0) {
			GetComponent<dfSprite>().Opacity = Mathf.Max(0, GetComponent<dfSprite>().Opacity - Time.deltaTime);
		}
	}

	public void SetBlood () {
		GetComponent<dfSprite>().Opacity = 1;
	}
}
