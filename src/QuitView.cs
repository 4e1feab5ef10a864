/*
 * Quit screen that also promotes another game. Start builds the label style and picks one of four
 * banners at random. OnGUI draws the frame, banner and texts in a 480 by 800 layout scaled to the
 * screen. A click released inside the banner rectangle opens the store page that matches the
 * picked banner.
 */
using UnityEngine;

public class QuitView : MonoBehaviour {

	// Use this for initialization
	
	public Texture2D khungPause;
	public Font myFont;

	public Texture2D[] banner;
	private int state;
	private GUIStyle guiStyle;

	/// <summary>
	/// Same rectangle as the banner drawn in OnGUI, so clicks are tested against the visible
	/// banner.
	/// </summary>
	private Rect rect= new Rect(30,244,420,252);
	void Start () 
	{
		guiStyle = new GUIStyle();
		guiStyle.font = myFont;
		guiStyle.fontSize = 28;
		guiStyle.normal.textColor = Color.white;

		RandomState ();
	}

	void OnGUI()	
	{		
		GUI.depth = 2;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width/480.0f, Screen.height/800.0f, 1.0f));
		GUI.DrawTexture(new Rect(0,145,480,510),khungPause);
		GUI.DrawTexture (new Rect (30,244,420,252), banner[state]);
		GUI.Label (new Rect(50,205, 10, 10), "Maybe You Like It?!",guiStyle);
		GUI.Label (new Rect(125,495, 10, 10), "Quit Game?",guiStyle);
	}

	void Update () {
		if (Input.GetMouseButtonUp (0) && OverlapTester.pointInRectangle (rect,Input.mousePosition,800)) {
			switch(state)
			{
			case 0:
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game.promo1");
				break;
			case 1:
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game.promo2");
				break;
			case 2:
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game.promo3");
				break;
			case 3:
				Application.OpenURL ("https://play.google.com/store/apps/details?id=com.example.game.promo4");
				break;
			default:
				break;
			}

		}
		
	}
	
	public void RandomState() {
		
		// Random.Range(1, 100) returns 1..99, so the banners get weights of 30, 20, 35 and 14 out
		// of 99; for example, 42 falls to state 1.
		int random = Random.Range (1, 100);
		if (random <= 30) {
			state=0;
		}
		else if(random <= 50)
		{
			state=1;
		}
		else if(random <= 85)
		{
			state=2;
		}
		else 
		{
			state=3;
		}
	}
}
