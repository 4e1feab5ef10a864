/*
 * Draws one immediate-mode GUI button in a fixed 480x800 layout and acts on a click according to
 * nameButton. The menu, pause and game-over choices change the scene, the time scale or the pause
 * state. MUSIC and SOUND flip MotoState.check_sound and check_vibrate and save them. Start picks
 * the first face from saved state, Update shows the pressed texture when the mouse goes down
 * inside rect, and OnGUI draws the button and handles the click.
 */
using UnityEngine;
 
public class MyCustomButtonVer5 : MonoBehaviour
{
	public Texture2D normalTexture;
	public Texture2D rollOverTexture;
	public string nameButton;
	public string textView;
	public int fontSize = 18; 
	private Texture2D texture;
	private GUIStyle guiStyle;
	public Font font;
	public Color32 color;
	public Rect rect,padding;
	/// <summary>
	/// Holds the on/off state for the MUSIC and SOUND toggles. normalTexture and rollOverTexture
	/// are swapped each time it flips, so normalTexture shows the current state.
	/// </summary>
	private bool use = true;
	public bool useImage;
	public Texture2D imageButton;
	private string textButton;
	private Texture2D trunggian;



	
    void OnGUI()
	{
		GUI.depth = 1;
		// Scales the 480x800 layout to the real screen: on a 1080x1920 screen the factors are 2.25
		// and 2.4, so a 100x50 rect is drawn 225 by 120 pixels.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, new Vector3(Screen.width/480.0f,Screen.height/800.0f,1.0f));
				if (GUI.Button(rect, normalTexture)) 
				{

					switch (nameButton)
					{
											//MAN HINH MENU
						case "NOMENU":
							GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 0;
							GameObject.Find("Back").GetComponent<BackScrip>().CloseMenu();				
							GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
							break;
						case "YESMENU":
							Application.Quit();
							break;
						case "RESUME":
							GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
							BikeControler.check_ad_banner = false;
							Time.timeScale= 1;
							GameObject.Find("PauseControl").GetComponent<PauseScrip>().state = 0;
							break;
						case "MENU":
							GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
							GameObject.Find("PauseControl").GetComponent<PauseScrip>().state = 2;
							break;
						case "NO":
							GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
							GameObject.Find("PauseControl").GetComponent<PauseScrip>().state = 1;
							break;
						case "YES":
						GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
						// Time.timeScale carries over between scene loads in Unity, so it is reset
						// to 1 before fading to another scene.
						Time.timeScale= 1;
						AutoFade.LoadLevel("Menu",0.5f,0.5f,Color.black);
						LoadInfo.SaveInfo(4);						
						break;
						case "RESTART1":
						GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
						Time.timeScale= 1;
						AutoFade.LoadLevel("gameplay",0.5f,0.5f,Color.black);
						LoadInfo.SaveInfo(4);

						break;	
						case "MAINMENU":
						GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
						AutoFade.LoadLevel("Menu",0.5f,0.5f,Color.black);
							break;
									
						case "SHOP":
						GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
						
						AutoFade.LoadLevel("Shop",0.5f,0.5f,Color.black);
						LoadInfo.SaveInfo(4);
						break;
						case "MENUPLAY":
						GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
						AutoFade.LoadLevel("ShowR",0.5f,0.5f,Color.black);
						break;

						case "AGAIN":
						GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
						
						// As with Bt_play in MenuControl, the next scene's name is stored in
						// MotoState and the fade goes through the Loading scene.
						MotoState.NameScreen = "gameplay";
						AutoFade.LoadLevel("Loading",0.5f,0.5f,Color.black);
						LoadInfo.SaveInfo(4);
						break;
						

											//MAN HINH OPTION
						case "MUSIC":
						GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
						// Start sets use from the saved sound flag, so the first click turns sound
						// off if it was on and swaps the textures to match.
						if (use ==true)
						{
							use =false;
							MotoState.check_sound = false;	
							trunggian = normalTexture;
							normalTexture = rollOverTexture;
							rollOverTexture = trunggian;
						}
						else
						{
							use =true;
							MotoState.check_sound = true;

							trunggian = normalTexture;
							normalTexture = rollOverTexture;
							rollOverTexture = trunggian;

							//check lai lieu point co check sound ko
							if(MotoState.check_sound == true){
								GameObject.Find("Camera").GetComponent<SoundClick>().play_nen();
							}
						}
						
						
						// The toggle is saved right after it changes, the same as bt_sound in
						// MenuControl.
						LoadInfo.SaveInfo(5);
							break;

						case "SOUND":
						GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
						if (use ==true)
						{
							use =false;
							MotoState.check_vibrate = false;	
							trunggian = normalTexture;
							normalTexture = rollOverTexture;
							rollOverTexture = trunggian;
						}
						else
						{
							use =true;
							MotoState.check_vibrate = true;

							trunggian = normalTexture;
							normalTexture = rollOverTexture;
							rollOverTexture = trunggian;
						}
							LoadInfo.SaveInfo(5);
							break;

						case "FB":
						GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
						FbLogger.ShareAapp();
							break;

						default:
							break;
					}
					
				}
		}
	
	void Start ()
	{
		if(gameObject.name == "MusicButton"){
			use = MotoState.check_sound;
			}
		if(gameObject.name == "SoundButton"){
			use  = MotoState.check_vibrate;
			}
				
		// A button whose saved state is off starts with its two textures swapped, so it first
		// shows the off face. Buttons with other names keep use true and get no swap.
		if (!use)
		{
			trunggian = normalTexture;
			normalTexture = rollOverTexture;
			rollOverTexture = trunggian;
			
		}
		texture = normalTexture;
		guiStyle = new GUIStyle(); 
		if (!useImage)
		{		
			textButton = nameButton;
			guiStyle.font = font;
			guiStyle.fontSize = fontSize;
			guiStyle.normal.textColor = color;
		}
		guiStyle.normal.background = texture;
		// padding packs the four GUIStyle paddings into a Rect: x is left, y is right, width is
		// top and height is bottom.
		guiStyle.padding.left = (int)padding.x;
		guiStyle.padding.right = (int)padding.y;
		guiStyle.padding.top = (int)padding.width;
		guiStyle.padding.bottom = (int)padding.height;
	}


	void Update()
	{

				if ((Input.GetMouseButtonDown(0))&& (OverlapTester.pointInRectangle(rect, Input.mousePosition, 800)))
				{	

				
				texture = rollOverTexture;
				guiStyle.normal.background = texture;
				// A press moves the top padding down by 3 pixels from its stored value.
				guiStyle.padding.top = (int)padding.width + 3;
				


				
					switch (nameButton)
					{
						case "PAUSE":
							break;						
						default:
							break;
					}
				}

						
		}

		


}
