using UnityEngine;

public class CoinControl : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				// Spins 60 degrees per second about the vertical axis.
				transform.Rotate (0, 60 * Time.deltaTime, 0);
		}
}
