/*
 * Runs the shop screen. It keeps one of six bike objects visible according to the shared
 * MotoState.state_moto index (1 to 6), and each frame it slides a newly chosen bike toward x = 0
 * and rewrites the gold and dola labels. Every dfControl click comes through OnClick: browsing
 * clicks change state_moto, swap which bike is active and set check_back_next so Update knows
 * which way to slide; purchase clicks spend MotoState balances and set MotoState.buyMoto; the
 * other buttons save through LoadInfo and load another scene with AutoFade.
 */
using UnityEngine;

public class ShopControl : MonoBehaviour
{
	public GameObject moto1;
	public GameObject moto2;
	public GameObject moto3;
	public GameObject moto4;
	public GameObject moto5;
	public GameObject moto6;
	/// <summary>
	/// Slide direction for Update. 0 means no slide runs until the first browse click; 1 is set by
	/// bt_backxe, where the bike moves left from x = 5; 2 is set by bt_nextxe, where it moves right
	/// from x = -5. The value is never reset, so the show_moto guards are what stop the motion.
	/// </summary>
	int check_back_next=0;
	public GameObject hieuung_phaohoa;
	/// <summary>
	/// Shows only the bike whose number equals state_moto; a value outside 1 to 6 leaves every bike
	/// as the scene set it.
	/// </summary>
	void Start ()
	{
		if (MotoState.state_moto == 1) {
			moto1.SetActive (true);
			moto2.SetActive (false);
			moto3.SetActive (false);
			moto4.SetActive (false);
			moto5.SetActive (false);		
			moto6.SetActive (false);
		}
		if (MotoState.state_moto == 2) {
			moto1.SetActive (false);
			moto2.SetActive (true);
			moto3.SetActive (false);
			moto4.SetActive (false);
			moto5.SetActive (false);			
			moto6.SetActive (false);	
		}
		if (MotoState.state_moto == 3) {
			moto1.SetActive (false);
			moto2.SetActive (false);
			moto3.SetActive (true);
			moto4.SetActive (false);
			moto5.SetActive (false);	
			moto6.SetActive (false);		
		}
		if (MotoState.state_moto == 4) {
			moto1.SetActive (false);
			moto2.SetActive (false);
			moto3.SetActive (false);
			moto4.SetActive (true);
			moto5.SetActive (false);
			moto6.SetActive (false);			
		}
		if (MotoState.state_moto == 5) {
			moto1.SetActive (false);
			moto2.SetActive (false);
			moto3.SetActive (false);
			moto5.SetActive (true);
			moto4.SetActive (false);
			moto6.SetActive (false);	
		}
		if (MotoState.state_moto == 6) {
			moto1.SetActive (false);
			moto2.SetActive (false);
			moto3.SetActive (false);
			moto5.SetActive (false);
			moto4.SetActive (false);
			moto6.SetActive (true);	
		}
	}

	void Update ()
	{
		// Both labels are looked up by name and rewritten every frame, so a balance change from a
		// click appears on the next frame.
		GameObject.Find ("Sovang").GetComponent<dfLabel> ().Text = formatString (MotoState.gold);
		GameObject.Find ("Sotien").GetComponent<dfLabel> ().Text = formatString (MotoState.dola);
		// Only the selected bike moves; each call advances it by one frame's step.
		if (check_back_next == 1) {
			if (MotoState.state_moto == 1) {
				show_moto11 ();			
			}
			if (MotoState.state_moto == 2) {
				show_moto22 ();			
			}
			if (MotoState.state_moto == 3) {
				show_moto33 ();			
			}
			if (MotoState.state_moto == 4) {
				show_moto44 ();			
			}
			if (MotoState.state_moto == 5) {
				show_moto55 ();			
			}
			if (MotoState.state_moto == 6) {
				show_moto66 ();			
			}
		}
		if (check_back_next == 2) {
			if (MotoState.state_moto == 1) {
				show_moto1 ();			
			}
			if (MotoState.state_moto == 2) {
				show_moto2 ();			
			}
			if (MotoState.state_moto == 3) {
				show_moto3 ();			
			}
			if (MotoState.state_moto == 4) {
				show_moto4 ();			
			}
			if (MotoState.state_moto == 5) {
				show_moto5 ();			
			}
			if (MotoState.state_moto == 6) {
				show_moto6 ();			
			}
		}
	}

	/// <summary>
	/// Moves right at 10 units per second while x &lt;= 0 and forces y and z to 0. From x = -5 this
	/// takes about half a second, and it stops at the first position past 0 because the step is not
	/// clamped.
	/// </summary>
	void show_moto1 ()
	{
		if (moto1.transform.position.x <= 0) {
			moto1.transform.position = new Vector3 (moto1.transform.position.x + Time.deltaTime * 10, 0, 0);
		}
	}

	void show_moto2 ()
	{
		if (moto2.transform.position.x <= 0) {
			moto2.transform.position = new Vector3 (moto2.transform.position.x + Time.deltaTime * 10, 0, 0);
		}
	}

	void show_moto3 ()
	{
		if (moto3.transform.position.x <= 0) {
			moto3.transform.position = new Vector3 (moto3.transform.position.x + Time.deltaTime * 10, 0, 0);
		}
	} 

	void show_moto4 ()
	{
		if (moto4.transform.position.x <= 0) {
			moto4.transform.position = new Vector3 (moto4.transform.position.x + Time.deltaTime * 10, 0, 0);
		}
	}

	void show_moto5 ()
	{
		if (moto5.transform.position.x <= 0) {
			moto5.transform.position = new Vector3 (moto5.transform.position.x + Time.deltaTime * 10, 0, 0);
		}
	}

	void show_moto6 ()
	{
		if (moto6.transform.position.x <= 0) {
			moto6.transform.position = new Vector3 (moto6.transform.position.x + Time.deltaTime * 10, 0, 0);
		}
	}

	/// <summary>
	/// Mirror of show_moto1: moves left at 10 units per second while x &gt;= 0 and stops just below
	/// 0, about half a second after starting at x = 5.
	/// </summary>
	void show_moto11 ()
	{
		if (moto1.transform.position.x >= 0) {
			moto1.transform.position = new Vector3 (moto1.transform.position.x - Time.deltaTime * 10, 0, 0);
		}
	}

	void show_moto22 ()
	{
		if (moto2.transform.position.x >= 0) {
			moto2.transform.position = new Vector3 (moto2.transform.position.x - Time.deltaTime * 10, 0, 0);
		}
	}

	void show_moto33 ()
	{
		if (moto3.transform.position.x >= 0) {
			moto3.transform.position = new Vector3 (moto3.transform.position.x - Time.deltaTime * 10, 0, 0);
		}
	} 

	void show_moto44 ()
	{
		if (moto4.transform.position.x >= 0) {
			moto4.transform.position = new Vector3 (moto4.transform.position.x - Time.deltaTime * 10, 0, 0);
		}
	}

	void show_moto55 ()
	{
		if (moto5.transform.position.x >= 0) {
			moto5.transform.position = new Vector3 (moto5.transform.position.x - Time.deltaTime * 10, 0, 0);
		}
	}

	void show_moto66 ()
	{
		if (moto6.transform.position.x >= 0) {
			moto6.transform.position = new Vector3 (moto6.transform.position.x - Time.deltaTime * 10, 0, 0);
		}
	}

	/// <summary>
	/// Dispatches on the clicked control's name, which must match the GUI object names exactly.
	/// </summary>
	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent)
	{
		if (control.name == "FreeCoin") {
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
		}
		if (control.name == "Muatien") {
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
			// state_moto runs from 1, so subtracting 1 indexes the cost arrays from 0. Example:
			// dola 5000 and cost 3000 leave dola 2000, while dola 2999 skips the whole purchase.
			if (MotoState.dola >= MotoState.costMoneyMoto[MotoState.state_moto - 1]) {
				MotoState.dola -= MotoState.costMoneyMoto[MotoState.state_moto - 1];
				// Spawns a copy of hieuung_phaohoa at the prefab's own position, one unit lower in
				// z, with the prefab's rotation.
				Instantiate (hieuung_phaohoa, new Vector3(hieuung_phaohoa.transform.position.x,hieuung_phaohoa.transform.position.y,hieuung_phaohoa.transform.position.z-1), hieuung_phaohoa.transform.rotation);
				MotoState.buyMoto [MotoState.state_moto - 1] = true;
				// Hands the selected bike number to the InfoMotor on this object's parent after
				// buyMoto has changed.
				transform.parent.GetComponent<InfoMotor> ().GetInfo (MotoState.state_moto);
			} 
		}
		if (control.name == "Muavang") {
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
			// Same flow as Muatien, but spends MotoState.gold against costCoinMoto.
			if (MotoState.gold >= MotoState.costCoinMoto[MotoState.state_moto - 1]) {
				MotoState.gold -= MotoState.costCoinMoto[MotoState.state_moto - 1];
				Instantiate (hieuung_phaohoa, new Vector3(hieuung_phaohoa.transform.position.x,hieuung_phaohoa.transform.position.y,hieuung_phaohoa.transform.position.z-1), hieuung_phaohoa.transform.rotation);
				MotoState.buyMoto [MotoState.state_moto - 1] = true;
				transform.parent.GetComponent<InfoMotor> ().GetInfo (MotoState.state_moto);
			} 
		}
		// Plays no click sound, unlike the other buttons. It sets NameScreen before loading the
		// Loading scene and, like back and achievement, passes 1 to SaveInfo.
		if (control.name == "Bt_go") {
			Monotization.ShowAds();
			LoadInfo.SaveInfo(1);
			MotoState.NameScreen = "gameplay";
			AutoFade.LoadLevel ("Loading", 0.5f, 0.5f, Color.black);	
		}
		if (control.name == "Bt_back") {
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
			AutoFade.LoadLevel ("Menu", 0.5f, 0.5f, Color.black);	
			LoadInfo.SaveInfo(1);
		}
		if (control.name == "Bt_achievement") {
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
			MotoState.check_achievement_view = 2; //1 la tu trang menu 2 la tu trang shop
			AutoFade.LoadLevel ("Achievement", 0.5f, 0.5f, Color.black);	
			LoadInfo.SaveInfo(1);
		}
		if (control.name == "bt_backxe") {
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
			check_back_next = 1;
			// Steps to the previous bike, wrapping from 1 to 6. The old bike is hidden at once and
			// the new one is placed at x = 5 so Update slides it left.
			if (MotoState.state_moto == 1) {
				print ("Con cho Binh");
				MotoState.state_moto = 6;
				moto6.SetActive (true);
				moto1.SetActive (false);
				moto6.transform.position = new Vector3 (5, 0, 0);
			} else if (MotoState.state_moto == 2) {
				MotoState.state_moto = 1;
				moto1.SetActive (true);
				moto2.SetActive (false);
				moto1.transform.position = new Vector3 (5, 0, 0);
			} else if (MotoState.state_moto == 3) {
				MotoState.state_moto = 2;
				moto2.SetActive (true);
				moto3.SetActive (false);
				moto2.transform.position = new Vector3 (5, 0, 0);
			} else if (MotoState.state_moto == 4) {
				MotoState.state_moto = 3;
				moto3.SetActive (true);
				moto4.SetActive (false);
				moto3.transform.position = new Vector3 (5, 0, 0);
			} else if (MotoState.state_moto == 5) {
				MotoState.state_moto = 4;
				moto4.SetActive (true);
				moto5.SetActive (false);
				moto4.transform.position = new Vector3 (5, 0, 0);
			} else if (MotoState.state_moto == 6) {
				MotoState.state_moto = 5;
				moto5.SetActive (true);
				moto6.SetActive (false);
				moto5.transform.position = new Vector3 (5, 0, 0);
			} 
			// Here InfoMotor is found by the object name InfoMoto, whereas purchases use the
			// parent's component.
			GameObject.Find ("InfoMoto").GetComponent<InfoMotor> ().GetInfo (MotoState.state_moto);			
		}
		if (control.name == "bt_nextxe") {
			GameObject.Find("Camera").GetComponent<SoundClick>().play_click();
			check_back_next = 2;
			// Steps to the next bike, wrapping from 6 to 1. The new bike starts at x = -5 and
			// slides right.
			if (MotoState.state_moto == 1) {
				MotoState.state_moto = 2;
				moto2.SetActive (true);
				moto1.SetActive (false);
				moto2.transform.position = new Vector3 (-5, 0, 0);
			} else if (MotoState.state_moto == 2) {
				MotoState.state_moto = 3;
				moto3.SetActive (true);
				moto2.SetActive (false);
				moto3.transform.position = new Vector3 (-5, 0, 0);
			} else if (MotoState.state_moto == 3) {
				MotoState.state_moto = 4;
				moto4.SetActive (true);
				moto3.SetActive (false);
				moto4.transform.position = new Vector3 (-5, 0, 0);
			} else if (MotoState.state_moto == 4) {
				MotoState.state_moto = 5;
				moto5.SetActive (true);
				moto4.SetActive (false);
				moto5.transform.position = new Vector3 (-5, 0, 0);
			} else if (MotoState.state_moto == 5) {
				MotoState.state_moto = 6;
				moto6.SetActive (true);
				moto5.SetActive (false);
				moto6.transform.position = new Vector3 (-5, 0, 0);
			} else if (MotoState.state_moto == 6) {
				MotoState.state_moto = 1;
				moto1.SetActive (true);
				moto6.SetActive (false);
				moto1.transform.position = new Vector3 (-5, 0, 0);
			} 
			GameObject.Find ("InfoMoto").GetComponent<InfoMotor> ().GetInfo (MotoState.state_moto);
		}
	}

	//Dinh dang tien
	public string formatString (int numb)
	{
		string str = string.Empty + numb;
		string fstr = string.Empty;
		int numComma = 0;
		// Walks the digits from the right and adds a comma after every third one unless it is the
		// leftmost, which builds the text reversed. Example: 1234567 gives 765,432,1, while 123
		// gets no comma because the count 3 equals the length.
		for (int i = str.Length - 1; i >= 0; i--) {
			numComma++;
			if (numComma % 3 == 0 && numComma != str.Length) {
				fstr += str [i] + ",";
			} else {
				fstr += str [i];
			}
		}

		string finalstr = string.Empty;
		// Reverses the text back, so 765,432,1 becomes 1,234,567.
		for (int i = fstr.Length-1; i>=0; i--) {
			finalstr += fstr[i];
		}
		return finalstr;
	}
}
