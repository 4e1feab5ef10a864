/*
 * Shield button during a run. A click on ImageShield while playing, unpaused and with no shield in
 * use spends one shield, sets the bike's sudungkhien flag and thoigianbaove to 5, and refreshes
 * the NumbShield count; at 0 shields the button hides itself.
 */
using UnityEngine;

public class Sudungkhien : MonoBehaviour {

	// Use this for initialization
	void Start () {
		GameObject.Find ("NumbShield").GetComponent<dfLabel>().Text =""+MotoState.soluongkhien;
	}
	
	// Update is called once per frame
	void Update () {
		if (MotoState.soluongkhien == 0) {
			gameObject.SetActive (false);
		}
	}
	
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if (control.name == "ImageShield" && GameOverScrip.state==GameOverScrip.GAME_PLAY &&  Time.timeScale == 1 && !((BikeControler)GameObject.Find ("Motorcycle").GetComponent ("BikeControler")).sudungkhien) {
			MotoState.soluongkhien -= 1;
			((BikeControler)GameObject.Find ("Motorcycle").GetComponent ("BikeControler")).sudungkhien = true;
			((BikeControler)GameObject.Find ("Motorcycle").GetComponent ("BikeControler")).thoigianbaove=5;
			GameObject.Find("NumbShield").GetComponent<dfLabel>().Text =""+MotoState.soluongkhien;
		}
	}
}
