using UnityEngine;

public class VukhiControl : MonoBehaviour {
	/// <summary>
	/// state holds one of CAMTAY, SUNG or GAY; these values are shared statics read by other
	/// scripts.
	/// </summary>
	public static int state;
	public static int CAMTAY = 1, SUNG = 2, GAY = 3;
	public static int dansung;
	public static int sogay;
	public static bool Attack;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}
