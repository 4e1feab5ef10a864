/*
 * Drives the main menu. Awake fixes a 480x800 full-screen resolution, and Start requests the start
 * ad and resets layering and fonts. Update repaints the sound and vibration buttons from MotoState
 * each frame, and OnClick reacts to Daikon Forge clicks by control name. The settings and info
 * panels share check_nut, check_view and the ZOrder of the nen backdrop, so only one panel opens
 * at a time and closing it restores all three.
 */
using UnityEngine;

public class MenuControl : MonoBehaviour  
{
	private dfTweenVector3 ef_dichuyen;
	/// <summary>
	/// Cleared while a settings or info panel is open, so Bt_setting and Bt_info are ignored until
	/// that panel's close button sets it back.
	/// </summary>
	public static bool check_nut = true;
	/// <summary>
	/// 0 when no panel is open, 1 for settings, 2 for info.
	/// </summary>
	public static int check_view;
	// Use this for initialization
 	void Awake ()
 	{
		Screen.SetResolution(480, 800, true);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;

	}

	void Start()
	{
		Monotization.LoadAds(PlacementTypes.start);
		GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 0;
		GameObject.Find("Ten").GetComponent<dfLabel>().Font.FontSize = 15;
		GameObject.Find("Thanhphan").GetComponent<dfLabel>().Font.FontSize = 25;
	}

	public void shareApp(){
		FbLogger.ShareAapp();
	}

	public void privacyPolicy(){
		FbLogger.PrivacyPolicy();
	}	


    // Update is called once per frame
    void Update () 
	{
		// Runs every frame, so a toggle flipped by another script shows the right sprite on the
		// next frame.
		if(MotoState.check_sound == true){
			GameObject.Find("bt_sound").GetComponent<dfSprite>().SpriteName = "nut-on";	
		}
		if(MotoState.check_sound == false){
			GameObject.Find("bt_sound").GetComponent<dfSprite>().SpriteName = "nut-off";		
		}
		if(MotoState.check_vibrate == true){
			GameObject.Find("bt_vibrate").GetComponent<dfSprite>().SpriteName = "nut-on";	
		}
		if(MotoState.check_vibrate == false){
			GameObject.Find("bt_vibrate").GetComponent<dfSprite>().SpriteName = "nut-off";		
		} 
	}


    public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
    {
		// Each check is a separate if on control.name, so a click runs only the branch whose name
		// matches.
		if(control.name == "Ads"){
		
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
		}

		if(control.name == "Bt_Achievement"){

			FbLogger.RateUS();
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
		}

		if(control.name == "Bt_play"){
			// The target scene name goes into MotoState before the fade to the Loading scene
			// starts.
			MotoState.NameScreen = "ShowR";
			AutoFade.LoadLevel("Loading",0.5f,0.5f,Color.black);
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
		}


		if(control.name == "Bt_moregame")
		{
			FbLogger.MoreApps();
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
		}

		if(control.name == "bt_sound"){
			
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
			MotoState.check_sound = !MotoState.check_sound;
			if(MotoState.check_sound == true){
				GameObject.Find("Camera").GetComponent<SoundClick>().play_nen();
			}

			LoadInfo.SaveInfo(5);
		}

		if(control.name == "bt_vibrate"){
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
			MotoState.check_vibrate = !MotoState.check_vibrate;
			if(MotoState.check_vibrate == true){
				Handheld.Vibrate();
			}
			LoadInfo.SaveInfo(5);
		}

		//BAT DAU CLICK MENU

			if(control.name == "Bt_setting" && check_nut == true){
			check_nut = false;
			check_view = 1;
			GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 1;
			GameObject.Find("Bg_setting").GetComponent<dfTweenVector3>().Play();
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
		}

		if(control.name == "bt_oksetting"){
			check_nut = true;
			check_view = 0;
			GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 0;
			GameObject.Find("Bg_setting").GetComponent<dfSprite>().RelativePosition = new Vector3(-572f,109f,0f);
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
		}


		//THONG TIN
		if(control.name == "Bt_info" && check_nut == true){
			check_nut = false;
			check_view = 2 ;
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();	
			GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 1;
			GameObject.Find("Bg_info").GetComponent<dfTweenVector3>().Play();
			GameObject.Find("Thanhphan").GetComponent<dfTweenVector3>().Play();
			GameObject.Find("Ten").GetComponent<dfTweenVector3>().Play();
			 
		} 

		if(control.name == "bt_close_info"){
		
			check_nut = true;	
			check_view = 0;
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
			GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 0;
			GameObject.Find("Bg_info").GetComponent<dfSprite>().RelativePosition = new Vector3(-572f,109f,0f);	
		}
	}


	
}
