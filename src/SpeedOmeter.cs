/*
 * Drives the speedometer for the bike chosen by MotoState.state_moto (1 to 6). Start picks the
 * matching moto field and sets speedMax to its speed_run plus speed_acceleration. Update writes a
 * speed to the "met" label and sets rotAngle, which OnGUI applies as a rotation of GUI drawing
 * around (240, 800) in a 480 by 800 space scaled to the real screen.
 */
using UnityEngine;

public class SpeedOmeter : MonoBehaviour {

	Vector2 pivotPoint;
	GameObject gameOver;

	public GameObject moto1;
	public GameObject moto2;
	public GameObject moto3;
	public GameObject moto4;
	public GameObject moto5;
	public GameObject moto6;

 	GameObject moto;
	
	float speedNormal;
	float speedMax;

	float rotAngle=100f;
	dfLabel met;

	
	void Awake(){
		Screen.SetResolution (480, 800, true);
	}
	
	void OnGUI()
	{
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(Screen.width / 480f, Screen.height / 800f, 1f));
		
		pivotPoint = new Vector2(240,800);
		
        GUIUtility.RotateAroundPivot (rotAngle, pivotPoint);
		
	}


	// Use this for initialization
	void Start () {
		met = GameObject.Find("met").GetComponent<dfLabel>();
		gameOver = GameObject.Find("GameOver");

		if(MotoState.state_moto == 1){
			moto = moto1;
		}

		if(MotoState.state_moto == 2){
			moto = moto2;
		}

		if(MotoState.state_moto == 3){
			moto = moto3;
		}

		if(MotoState.state_moto == 4){
			moto = moto4;
		}

		if(MotoState.state_moto == 5){
			moto = moto5;
		}
		
		if(MotoState.state_moto == 6){
			moto = moto6;
		}

		
		// A state_moto outside 1 to 6 leaves moto null and this line throws.
		speedMax = moto.GetComponent<BikeControler>().speed_run + moto.GetComponent<BikeControler>().speed_acceleration;
	}
	
	// Update is called once per frame
	void Update () {
		
		int speed;
		if(moto.GetComponent<Rigidbody>().velocity.z+1 > moto.GetComponent<BikeControler>().GetForce().z){
			speed = (int)moto.GetComponent<Rigidbody>().velocity.z;
		}else{
			speed = (int)moto.GetComponent<BikeControler>().GetForce().z;
		}
		
		// This check overrides the one above whenever velocity.z is 230 or less, so the force
		// value can be shown only above 230.
		if(moto.GetComponent<Rigidbody>().velocity.z <= 230f){
			speed = (int)moto.GetComponent<Rigidbody>().velocity.z;
		}

		// The shown speed is 1.5 times the measured one, e.g. 100 shows as 150.
		met.Text = (int)(speed*1.5f)+string.Empty;

		if(GameOverScrip.state != GameOverScrip.GAME_OVER){
			// Reaching speedMax turns the needle 160 degrees; after game over it falls at 50
			// degrees a second until it stops at 0.
			rotAngle = moto.GetComponent<Rigidbody>().velocity.z/speedMax*160;
		}else{
			if(rotAngle >0f){
				rotAngle -= Time.deltaTime*50;
				if(rotAngle <=0)
					rotAngle = 0;
			}
		}

	}
}
