/*
 * Muatien and Muavang clicks both mark the current bike, MotoState.buyMoto[state_moto - 1], as
 * owned and refresh the parent's InfoMotor; no balance is checked or deducted here.
 */
using UnityEngine;

public class ShopButtonScrip : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void  OnClick ( dfControl  control ,   dfMouseEventArgs  mouseEvent  ){
		if(control.name == "Muatien"){
					MotoState.buyMoto[MotoState.state_moto - 1] = true;
					transform.parent.GetComponent<InfoMotor>().GetInfo(MotoState.state_moto);
				}
				

		if(control.name == "Muavang"){
					MotoState.buyMoto[MotoState.state_moto - 1] = true;
					transform.parent.GetComponent<InfoMotor>().GetInfo(MotoState.state_moto);
				}
	}
}
