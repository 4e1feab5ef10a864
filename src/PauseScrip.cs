/*
 * Drives the pause screens from the public state field every frame. 1 shows the pause view and
 * hides myGUI; 0 hides both menus and shows myGUI; 2 swaps the pause view for the menu view; 3
 * only clears the shared pauseState.
 */
using UnityEngine;

public class PauseScrip : MonoBehaviour {

	// Use this for initialization
	
	public static int pauseState = 0;
	
	public Texture2D pause;
	public Texture2D textQuitGame;
	
	public GameObject pauseView;
	public GameObject menuView;
	public GameObject myGUI;
	public int state;
	
	void OnGUI()
	{
		GUI.depth = 2;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/480.0f, Screen.height/800.0f, 1.0f));
	}
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
		if (state == 1) {
			pauseState = 1;
			menuView.SetActive(false);
			pauseView.SetActive(true);
			
			myGUI.SetActive(false);
		}
		if(state == 0)
		{
			pauseState = 0;
			menuView.SetActive(false);
			pauseView.SetActive(false);
			
			myGUI.SetActive(true);
		}
		
		if(state == 2)
		{
			pauseState = 0;
			pauseView.SetActive(false);
			menuView.SetActive(true);
		}
		
		if (state == 3) {
			pauseState = 0;
		}
	}
}
