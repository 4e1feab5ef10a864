/*
 * Spins its object every frame by x, y and z degrees per second around the three axes.
 */
using UnityEngine;

public class QuayVatPham : MonoBehaviour {
	
	public int x;
	public int y;
	public int z;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.transform.Rotate (x * Time.deltaTime, y * Time.deltaTime, z * Time.deltaTime);
	}
}
