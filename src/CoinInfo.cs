/*
 * Counts the coins and hits of one run on the "CoinInfo" object. AddCoin adds a coin to the run,
 * to the coin achievements and to the gold the shop spends, and sends a CoinObject flying to the
 * counter; AddHit counts a destroyed enemy and pulses the kill counter. When the run ends, the
 * result is saved once; a continue clears checkSave so the next end saves again.
 */
using UnityEngine;
using System.Collections.Generic;

public class CoinInfo : MonoBehaviour {

	public int coin = 0;
	public int hit = 0;
	public bool checkSave = false;
	public Texture2D coinTexture;
	List<CoinObject> coinObjects = new List<CoinObject>();

	void OnGUI () {
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 480f, Screen.height / 800f, 1f));
		foreach (CoinObject coinObject in coinObjects) {
			GUI.DrawTexture(new Rect(coinObject.x, coinObject.y, coinTexture.width * coinObject.scale, coinTexture.height * coinObject.scale), coinTexture);
		}
	}

	// Update is called once per frame
	void Update () {
		// A coin that has reached the counter (state 2) is dropped.
		for (int i = coinObjects.Count - 1; i >= 0; i--) {
			coinObjects[i].Update(Time.deltaTime);
			if (coinObjects[i].GetState() == 2) {
				coinObjects.RemoveAt(i);
			}
		}

		if ((GameOverScrip.state == GameOverScrip.GAME_OVER || GameOverScrip.state == GameOverScrip.GAME_CATCH) && !checkSave) {
			checkSave = true;
			LoadInfo.SaveInfo(4);
		}
	}

	public void AddCoin () {
		coin++;
		MotoState.coin++;
		MotoState.gold++;
		coinObjects.Add(new CoinObject());
	}

	public void AddHit () {
		hit++;
		GetComponent<EnemyInfo>().AddEnemy();
	}
}
