using UnityEngine;

public class ItemControl : MonoBehaviour
{
		// Use this for initialization
		void Start ()
		{
	
		}
	
		// Update is called once per frame
		void Update ()
		{
				transform.Rotate (0, 0, 60 * Time.deltaTime);
				if (GameOverScrip.state != GameOverScrip.GAME_OVER)
				if (GameObject.Find ("Motorcycle").transform.position.z - transform.position.z > 30) {
						gameObject.SetActive(false);
				}
		}
}
