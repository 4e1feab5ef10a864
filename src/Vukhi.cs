/*
 * Shows the equipped weapons. Every frame it activates exactly one of the four cold weapon models
 * and one of the four gun models, chosen by MotoState.state_coldWeapon and state_hotWeapon, and
 * hides the others. Cold weapons map 1 to gay, 2 to ruu, 3 to bua and 4 to kiem; guns map 1 to 4
 * onto sung1 to sung4. A value outside 1..4 leaves the models as the previous frame set them.
 */
using UnityEngine;

public class Vukhi : MonoBehaviour {
	
	// Use this for initialization
	public GameObject gay;
	public GameObject bua;
	public GameObject ruu;
	public GameObject kiem;
	public GameObject sung1,sung2,sung3,sung4;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (MotoState.state_coldWeapon == 1) {
			gay.SetActive (true);
			ruu.SetActive (false);
			bua.SetActive (false);
			kiem.SetActive (false);
		}
		if (MotoState.state_coldWeapon == 2) {
			gay.SetActive (false);
			ruu.SetActive (true);
			bua.SetActive (false);
			kiem.SetActive (false);
		}
		if (MotoState.state_coldWeapon == 3) {
			gay.SetActive (false);
			ruu.SetActive (false);
			bua.SetActive (true);
			kiem.SetActive (false);
		}
		if (MotoState.state_coldWeapon == 4) {
			gay.SetActive (false);
			ruu.SetActive (false);
			bua.SetActive (false);
			kiem.SetActive (true);
		}
		
		if (MotoState.state_hotWeapon == 1) {
			
			sung1.SetActive(true);
			sung2.SetActive(false);
			sung3.SetActive(false);
			sung4.SetActive(false);
		}
		if (MotoState.state_hotWeapon == 2) {
			
			sung1.SetActive(false);
			sung2.SetActive(true);
			sung3.SetActive(false);
			sung4.SetActive(false);
		}
		if (MotoState.state_hotWeapon == 3) {
			
			sung1.SetActive(false);
			sung2.SetActive(false);
			sung3.SetActive(true);
			sung4.SetActive(false);
		}
		if (MotoState.state_hotWeapon == 4) {
			
			sung1.SetActive(false);
			sung2.SetActive(false);
			sung3.SetActive(false);
			sung4.SetActive(true);
		}
		
	}
}
