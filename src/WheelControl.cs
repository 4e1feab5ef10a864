using UnityEngine;

public class WheelControl : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins 10000 degrees per second about the local x axis.
		transform.Rotate(10000*Time.deltaTime,0,0);
	}
}
