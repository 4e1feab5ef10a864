using UnityEngine;

/// <summary>
/// Swaps the texture every frame according to touch, which is set from outside this class.
/// </summary>
public class GunButton : MonoBehaviour {

	public Texture2D normalTexture;
	public Texture2D rollOverTexture;
	
	public bool touch = false;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!touch){
			GetComponent<GUITexture>().texture = normalTexture;
		}else{
			GetComponent<GUITexture>().texture = rollOverTexture;
		}
	}
}
