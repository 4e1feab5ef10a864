/*
 * Runs a timed offer to revive the bike after a crash, paid in MotoState.dola. Once
 * GameOverScrip.state is GAME_OVER or GAME_CATCH, timeSave drains from 4 seconds while the
 * parent's "Time" sprite fills at timeSave/4; at zero the parent panel moves to (-400, 100).
 * Paying restores play, resets the bike and the traffic clones, and multiplies the cost.
 */
using UnityEngine;

public class SaveMe : MonoBehaviour {

	 bool die;
	float timeSave = 4f;
	int cost = 10;

	public int hesonhan = 2;
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		if(GameOverScrip.state == GameOverScrip.GAME_OVER || GameOverScrip.state == GameOverScrip.GAME_CATCH)
			die = true;

		if(die){
			if(timeSave >0f ){
				timeSave -= Time.deltaTime;
			}else{
				timeSave = 0f;
				gameObject.transform.parent.GetComponent< dfPanel >().RelativePosition =  new Vector2(-400, 100);
			}
		}

		GameObject.Find("Cost").GetComponentInChildren<dfLabel>().Text = cost+string.Empty;

		foreach(Transform tf in gameObject.transform.parent.transform){
			if(tf.name == "Time"){
				tf.GetComponent< dfSprite >().FillAmount = timeSave/4;
			}
		}
	}

	public void OnClick(dfControl control, dfMouseEventArgs mouseEvent){
	
		if(control.name == "ButtonSave"){

			if(MotoState.dola >= cost){
				MotoState.dola -= cost;
				GameOverScrip.state = GameOverScrip.GAME_PLAY;
                
                GameObject.Find("Motorcycle").GetComponent<BikeControler>().Reset();
                GameObject.Find("CoinInfo").GetComponent<CoinInfo>().checkSave = false;
                transform.parent.gameObject.SetActive(false);
				die = false;
				timeSave = 4f;
				// With hesonhan at 2 the cost doubles on each revive: 10, 20, 40.
				cost *= hesonhan;

                foreach(GameObject gO in FindObjectsOfType(typeof(GameObject))){
					if(gO.name  == "Container(Clone)"){
						gO.GetComponent<TankScrip>().Reset();
					}
					if(gO.name == "Taxi(Clone)"){
						gO.GetComponent<TaxiScrip>().Reset();
					}
					if(gO.name == "Humer(Clone)"){
						gO.GetComponent<TaxiScrip>().Reset();
					}
				}

			}
		}
	}
}
