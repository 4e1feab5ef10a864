/*
 * Drives the nitro gauge sprite for the selected bike through a small state machine in stateNitro.
 * AddNitro jumps to state 3, which waits 0.1 s, adds 30 or 20 nitro to the bike's BikeControler
 * and freezes the displayed value. State 4 then raises the displayed fill toward the real value
 * and resets to state 0.
 */
using UnityEngine;

public class NitroBot : MonoBehaviour {

	public Texture2D nitrotrang;
	bool kiemtratang = false;
	float percent = 100, perView;
	float scale;
	GameObject moto;
	public GameObject moto1,moto2,moto3,moto4,moto5,moto6;
	float x, y;
	bool dungnitrodo = false;
	float startX, startY;
	Vector2 velocity;
	float timeNitro;
	int stateNitro = 0;
	dfSprite nitro;
	int statetest = 0;

	void OnGUI()
	{
		// Scales GUI coordinates from a 480x800 reference layout to the current screen, so the
		// Rect below is in reference units.
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width/480f, Screen.height/800f, 1));
		if(stateNitro == 3)GUI.DrawTexture (new Rect (420, 70, 52, 120),nitrotrang);
	}

	// Use this for initialization
	void Start () {
		nitro = GameObject.Find ("nitro").GetComponent<dfSprite> ();
		// Picks the bike object matching MotoState.state_moto, 1 to 6.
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
	}
	
	// Update is called once per frame
	void Update () {
		percent = moto.GetComponent<BikeControler> ().nitroPercent;
		// While kiemtratang is set, perView is frozen so the gauge can climb from the old value
		// instead of jumping.
		if (!kiemtratang) {
			perView = percent;
		}
		// Full nitro fills 80 percent of the sprite; perView 50 of c_nitroPercent 100 gives 0.4.
		nitro.FillAmount = perView / moto.GetComponent<BikeControler> ().c_nitroPercent * 0.8f;
		if (stateNitro == 1) {
			if(scale < 1){
				scale += Time.deltaTime*5;
			}else{
				scale = 1f;
				stateNitro = 2;
				velocity = new Vector2 (445-startX, 130-startY);
			}
		}
		if (stateNitro == 2) {
			if(x < 445){
				x = x + velocity.x * Time.deltaTime;
				y = y + velocity.y * Time.deltaTime;
				scale -= Time.deltaTime*0.7f;
			}else{
				stateNitro = 3;
				scale = 0;
			}
		}
		if (stateNitro == 3) {
			if(timeNitro < 0.1f){
				timeNitro += Time.deltaTime;
			}else{
				if(dungnitrodo){
					moto.GetComponent<BikeControler>().AddNitro(30);
				}else {
					moto.GetComponent<BikeControler>().AddNitro(20);
				}
				stateNitro = 4;
                kiemtratang = true;
			}
		}
		if (stateNitro == 4) {
			// timeNitro is not reset after state 3, so this counts on from about 0.1 and waits
			// roughly another 0.1 s.
			if ( timeNitro < 0.2f){
				timeNitro += Time.deltaTime;
			}else{

				if(perView < percent){
					// Rises 100 units per second; the else branch clamps it to percent once it
					// catches up.
					perView += Time.deltaTime*100;
				}else {
					perView = percent;
					stateNitro = 0;
					kiemtratang = false;
					timeNitro = 0;
				}

			}
		}
	}

	public void AddNitro(bool check)
	{
        stateNitro = 3;
        statetest = 3;
		MotoState.nitro++;
		// dungnitrodo picks the larger 30 refill when Update reaches state 3.
		dungnitrodo = check;
	}
}
