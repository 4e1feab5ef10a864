/*
 * Flickers the mesh colour's alpha at random. It starts with a value from 0 to 0.99 held for 0.1
 * to 0.2 s, then switches to values from 0 to 1.98 every 0.005 to 0.01 s, which is shorter than
 * most frames.
 */
using UnityEngine;

public class WinCutter : MonoBehaviour {
	public MeshRenderer meshRenderer;
	private float time = 0;
	private float countTimeToChange = 2;

	// Use this for initialization
	void Start () {
		countTimeToChange = Random.Range(1f, 2f)/10.0f;
		float randAlpha = Random.Range(0, 100)/100.0f;
		Color newColor = new Color(1, 1, 1, randAlpha);
		meshRenderer.material.color = newColor;
	}
	
	// Update is called once per frame
	void Update () {
		time += Time.deltaTime;
		if(time >= countTimeToChange)
		{
			time = 0;		

			float ralpha = Random.Range(0, 100)/50.0f;
			Color newColor = new Color(1, 1, 1, ralpha);
			meshRenderer.material.color = newColor;
			countTimeToChange = Random.Range(1f, 2f)/200.0f;
		}
	}
}
