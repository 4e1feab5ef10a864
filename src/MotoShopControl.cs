/*
 * Spins the showroom bike about its Y axis at 30 degrees per second.
 */
using UnityEngine;

public class MotoShopControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	


	}
	
	// Update is called once per frame
	void Update () {
	
		
	}
	void FixedUpdate(){
		transform.Rotate (new Vector3(0,30,0)*Time.deltaTime);
	}
}
