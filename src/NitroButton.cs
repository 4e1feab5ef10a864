using UnityEngine;

/// <summary>
/// Same pattern as GunButton: touch selects the rolled-over texture.
/// </summary>
public class NitroButton : MonoBehaviour {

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
