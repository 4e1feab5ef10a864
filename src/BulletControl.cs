using UnityEngine;

public class BulletControl : MonoBehaviour {
	private float z;
	public GameObject efBullet;
	public float timex;
	// Use this for initialization
	void Start () {
		z = transform.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		timex += Time.deltaTime;
		// Moves forward at 300 units per second, so over its 0.6 s life it travels about 180
		// units.
		z+= Time.deltaTime*300;
		transform.position = new Vector3(transform.position.x, transform.position.y, z);
		// On expiry the impact effect is spawned at the bullet's final position before the bullet
		// is destroyed.
		if (timex > 0.6f) {
			Instantiate(efBullet, transform.position, transform.rotation);
			timex = 0;
			Destroy(this.gameObject);
		}
	}
}
