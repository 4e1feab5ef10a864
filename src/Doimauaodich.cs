/*
 * Behaviour whose Start and Update are empty, so it does nothing.
 */
using UnityEngine;

public class Doimauaodich : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
