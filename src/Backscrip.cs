/*
 * Handles the Escape key for every scene, branching on the loaded scene name. In Menu it toggles a
 * quit panel or closes the settings or info view tracked by MenuControl.check_view. In Shop, ShowR
 * and Achievement it closes an open overlay when state or itemIAB shows one; otherwise it saves
 * and fades to another scene. In gameplay it toggles pause by flipping Time.timeScale and the
 * PauseScrip state together.
 */
using UnityEngine;

public class BackScrip : MonoBehaviour {

	public GameObject menu;
	public GameObject show;
	/// <summary>
	/// Nonzero while an overlay is open, so the next Escape closes it instead of leaving the scene.
	/// </summary>
	public int state;
	// Use this for initialization
	void Start () {}

	public void CloseMenu()
	{
		state = 0;
		menu.SetActive (false);
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if(Application.loadedLevelName == "Menu"){
				// These are separate ifs, but the view-0 branch never changes check_view, so only
				// one branch runs per press.
				if(MenuControl.check_view == 0){
					if(state == 0){
						state = 1;
						menu.SetActive(true);
						// ZOrder 7 raises the nen backdrop while the quit menu is open; 0 lowers
						// it again.
						GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 7;
					}else {
						GameObject.Find ("QuitView").GetComponent<QuitView> ().RandomState ();
						GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 0;
						CloseMenu();	
					}
				}
				if(MenuControl.check_view == 1){
					MenuControl.check_nut = true;
					MenuControl.check_view = 0;
					GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 0;
					// Puts the settings panel back at (-572, 109) when it is dismissed.
					GameObject.Find("Bg_setting").GetComponent<dfSprite>().RelativePosition = new Vector3 (-572, 109,0);
				}
				if(MenuControl.check_view == 2){
					MenuControl.check_nut = true;
					MenuControl.check_view = 0;
					GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 0;
					GameObject.Find("Bg_info").GetComponent<dfSprite>().RelativePosition = new Vector3 (-572, 109,0);
				}
			}
			if(Application.loadedLevelName == "Shop"){
				if(ButtonShowShop.itemIAB == 1)
				{
					ShopShowItem.hien = true;
					GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 0;
					ButtonShowShop.itemIAB = 0;
				}else if(ButtonShowShop.itemIAB == 2){
					ShopShowItem.hien = true;
					GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 0;
					// Close is skipped when state is 1, and state is cleared either way.
					if(state != 1)
					GameObject.Find("Close").GetComponent<ButtonShowShop>().Close();
					state = 0;
					ButtonShowShop.itemIAB = 0;
				}
				else if(ButtonShowShop.itemIAB == 0){
					// With no item open, Escape calls Close if ShopShowItem.hien is false;
					// otherwise it saves with 2 and loads Loading with NameScreen set to ShowR.
					if(!ShopShowItem.hien)
						GameObject.Find("Close").GetComponent<ButtonShowShop>().Close();
					else{						                  
						MotoState.NameScreen = "ShowR";
						AutoFade.LoadLevel("Loading",0.5f,0.5f,Color.black);
						LoadInfo.SaveInfo(2);
					}
				}
			}
			if(Application.loadedLevelName == "ShowR"){
				if(state == 0){
					LoadInfo.SaveInfo(1);
					AutoFade.LoadLevel("Menu",0.5f,0.5f,Color.black);
				}else {
					state = 0;
					show.SetActive(true);
					GameObject.Find("nen").SetActive(false);
					GameObject.Find("Camera2").GetComponent<Camera>().depth = 1;
				}
			}

			if(Application.loadedLevelName == "Achievement"){
				// Copies all 7 distance states back to MotoState before the save below.
				for(int i=0;i<7;i++)
				{
					MotoState.stateDistance[i] = AchievementScrip.stateDistance[i];
				}

				if(state == 0){
					LoadInfo.SaveInfo(3);
					// check_achievement_view picks the return scene: 1 Menu, 2 ShowR through
					// Loading, 3 Shop.
					if(MotoState.check_achievement_view == 2){
						MotoState.NameScreen = "ShowR";
						AutoFade.LoadLevel("Loading",0.5f,0.5f,Color.black);
					}
					if(MotoState.check_achievement_view == 1)
                        AutoFade.LoadLevel("Menu", 0.5f, 0.5f, Color.black);
					if(MotoState.check_achievement_view == 3)
						AutoFade.LoadLevel("Shop",0.5f,0.5f,Color.black);

				}else{
					state= 0;
					GameObject.Find("nen").SetActive(false);
				}
			}
			
			if(Application.loadedLevelName == "gameplay"){
				// Pausing works only during GAME_PLAY and not on first play; timeScale 0 and
				// PauseScrip state 1 are set together, and the else branch undoes both.
				if(Time.timeScale != 0 && GameOverScrip.state == GameOverScrip.GAME_PLAY && !MotoState.checkFirstPlay){
					Time.timeScale = 0;
					GameObject.Find("PauseControl").GetComponent<PauseScrip>().state = 1;
				}else if(Time.timeScale == 0 && GameOverScrip.state == GameOverScrip.GAME_PLAY && !MotoState.checkFirstPlay)
				{
					Time.timeScale = 1;
					GameObject.Find("PauseControl").GetComponent<PauseScrip>().state = 0;
				}
			}
		}
	}
}
