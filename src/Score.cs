/*
 * Keeps a frame-based score for the selected bike and shows it in the "Diem" label, combined with
 * coins and hits from CoinInfo. While the tap-to-play object is active, the label shows 0.
 * Otherwise score rises every frame unless the game is paused, caught or over. Once the game is
 * caught or over, the combined value replaces MotoState.highScore when it is larger.
 */
using UnityEngine;

public class Score : MonoBehaviour {

	GameObject moto;
	public GameObject moto1,moto2,moto3,moto4,moto5,moto6;
	float vitridau, vitrisau;
	public int score = 0;
	public GameObject taptoPlay;

	// Use this for initialization
	void Start () {
		if (MotoState.state_moto == 1) {
			moto = moto1;
		}
		if (MotoState.state_moto == 2) {
			moto = moto2;
		}
		if (MotoState.state_moto == 3) {
			moto = moto3;
		}
		if (MotoState.state_moto == 4) {
			moto = moto4;
		}
		if (MotoState.state_moto == 5) {
			moto = moto5;
		}
		if (MotoState.state_moto == 6) {
			moto = moto6;
		}
		vitridau = moto.GetComponent<Transform> ().transform.position.z;
	}

	// Update is called once per frame
	void Update () {
		vitrisau = moto.GetComponent<Transform> ().transform.position.z;
		if (score > MotoState.distance && !MotoState.checkFirstPlay && GameOverScrip.state != GameOverScrip.GAME_GUIDe) {
			MotoState.distance = score;
		}
		if (taptoPlay.activeSelf) {
			GameObject.Find("Diem").GetComponent<dfLabel>().Text = "0";
		}
		if (!taptoPlay.activeSelf) {
			if(	PauseScrip.pauseState == 1 
				|| GameOverScrip.state == GameOverScrip.GAME_CATCH
				|| GameOverScrip.state == GameOverScrip.GAME_OVER ){
			}else score++;
			Debug.Log ("Pause State: " + PauseScrip.pauseState);
			// Shows (score + coin*100 + hit*100) * 50; 200 frames, 3 coins and 1 hit give
			// (200+300+100)*50 = 30000, shown as 30,000.
			GameObject.Find("Diem").GetComponent<dfLabel>().Text = formatString( ( score + GameObject.Find("CoinInfo").GetComponent<CoinInfo>().coin * 100 + GameObject.Find("CoinInfo").GetComponent<CoinInfo>().hit*100) * 50 );

		}

		if (GameOverScrip.state == GameOverScrip.GAME_CATCH
			|| GameOverScrip.state == GameOverScrip.GAME_OVER) {
			  // Uses the same formula as the label, so the saved high score matches what was
			  // shown.
			  if (MotoState.highScore < (score + GameObject.Find("CoinInfo").GetComponent<CoinInfo>().coin * 100 + GameObject.Find("CoinInfo").GetComponent<CoinInfo>().hit*100) * 50) {	
				MotoState.highScore = (score + GameObject.Find("CoinInfo").GetComponent<CoinInfo>().coin * 100 + GameObject.Find("CoinInfo").GetComponent<CoinInfo>().hit*100) * 50;	
			  }
		}
	}

	/// <summary>
	/// Builds the digits reversed from the right, adding a comma after every third digit unless it
	/// is the last one, then reverses again. For 1234567 the reversed string is "765,432,1", giving
	/// "1,234,567"; for 123456 no leading comma appears, giving "123,456".
	/// </summary>
	public string formatString (int numb)
	{
		string label = "" + numb;
		string addStr = string.Empty;
		int count = 0;
		for (int i = label.Length - 1; i >= 0; i--) {
			count += 1;
			if (count % 3 == 0 && count != label.Length) {
				addStr += label [i] + ",";
			} else {
				addStr += label [i];
			}
		}

		string resultStr = string.Empty;
		for (int i = addStr.Length - 1; i >= 0; i--) {
			resultStr += addStr [i];
		}

		return resultStr;
	}
}
