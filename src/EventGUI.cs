/*
 * Handles DFGUI control events by control name. The pause button plays a click, stops time, sets
 * the pause state and shows ads, while the gun and nitro buttons call the motorcycle's
 * BikeControler.
 */
using UnityEngine;

public class EventGUI : MonoBehaviour {
	public GameObject pauseView;
	
	public GameObject menuView;

	void Start () {
	
	}

	void Update () {
	
	}

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent) {
		if (control.name == "ButtonPause") {
			SoundClick soundClick = (SoundClick)GameObject.Find("Camera").GetComponent("SoundClick");
			soundClick.play_click();
			// PauseScrip.pauseState is set only when time is running during live play and this is
			// not the first play.
			if (Time.timeScale != 0 && GameOverScrip.state==GameOverScrip.GAME_PLAY && !MotoState.checkFirstPlay) {
				if(!BikeControler.check_ad_banner && !MotoState.checkFirstPlay){
					BikeControler.check_ad_banner = true;
				}
				Time.timeScale = 0;
				Debug.Log("Asdasdasdsaasdasdasdasdsadasdsadasasdasd");
				PauseScrip.pauseState=1;
			}
			// These lines run whatever the check above decided, so every press freezes time, sets
			// the pause control's state and shows ads.
			Time.timeScale = 0;
			PauseScrip pauseControlScrip = (PauseScrip)GameObject.Find("PauseControl").GetComponent("PauseScrip");
			pauseControlScrip.state = 1;
			Debug.Log("Show Addddddddddddddddddddddd");
				Monotization.ShowAds();
		}
	}

	/// <summary>
	/// Touch and mouse-down fire the same actions, so either input fires the gun or starts nitro.
	/// </summary>
	public void OnMultiTouch(dfControl control, dfTouchEventArgs touchData) {
		if (control.name == "ButtonGun") {
			((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).ButtonGun();
		}
		if (control.name == "ButtonNitro") {
			((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).DownNitro(true);

		}
	}

	public void OnMouseDown(dfControl control, dfMouseEventArgs mouseEvent) {
		if (control.name == "ButtonGun") {
			((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).ButtonGun();
		}
		if (control.name == "ButtonNitro") {
			((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).DownNitro(true);

		}
	}
	
	/// <summary>
	/// Releasing the nitro button passes false, which ends the nitro that the press started.
	/// </summary>
	public void OnMouseUp(dfControl control, dfMouseEventArgs mouseEvent) {
		if (control.name == "ButtonNitro") {
			((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).DownNitro(false);
			
		}
	}
}
