using UnityEngine;

public class EffectTankFireControl : MonoBehaviour {
	private float time ;
	public float time_dell = 3;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Removes the effect once time_dell seconds have passed.
		time += Time.deltaTime;
		if (time >time_dell) {
			Destroy(this.gameObject);
				}
	}
}
