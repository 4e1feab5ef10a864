/*
 * Places the chase camera around the chosen bike model. Start shows the model matching
 * MotoState.state_moto and keeps it in moto. Each physics step then reads the bike's getTangToc
 * and GameOverScrip.state. While the game is ready it runs a two-stage orbit intro; during play it
 * eases the camera behind the bike, and Bonus switches to an overhead orbit. position_x and
 * position_y are refreshed last, so each step uses the previous step's values.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour {
	private GameObject moto;
	private float position_x;
	private float position_y;
	private bool isIncreaseDistance = false;
	private float target = 0;
	private float timeBonus;
	private int bonus;
	private float time = 0;
	private float roX,roY,roZ,goc = 0;
	public GameObject moto1,moto2,moto3,moto4,moto5,moto6;
	private bool check=false;
	private float kc = 5, td =5;
	private int state = 3;
	private int start = 1;
	// Use this for initialization
	void Start () {
		// Each branch activates one model and hides the other five; state_moto must be 1 to 6 for
		// moto to be set.
		if (MotoState.state_moto == 1) {
			moto1.SetActive(true);
			moto2.SetActive(false);
			moto3.SetActive(false);
			moto4.SetActive(false);
			moto5.SetActive(false);
			moto6.SetActive(false);
			moto = moto1;
			
		}
		if (MotoState.state_moto == 2) {
			moto1.SetActive(false);
			moto2.SetActive(true);
			moto3.SetActive(false);
			moto5.SetActive(false);
			moto6.SetActive(false);
			moto4.SetActive(false);
			moto = moto2;
		}
		
		if (MotoState.state_moto == 3) {
			moto1.SetActive(false);
			moto2.SetActive(false);
			moto3.SetActive(true);
			moto5.SetActive(false);
			moto6.SetActive(false);
			moto4.SetActive(false);
			moto = moto3;
		}
		
		if (MotoState.state_moto == 4) {
			moto1.SetActive(false);
			moto2.SetActive(false);
			moto3.SetActive(false);
			moto5.SetActive(false);
			moto6.SetActive(false);
			moto4.SetActive(true);
			moto = moto4;
		}
		
		if (MotoState.state_moto == 5) {
			moto1.SetActive(false);
			moto2.SetActive(false);
			moto3.SetActive(false);
			moto4.SetActive(false);
			moto6.SetActive(false);
			moto5.SetActive(true);
			moto = moto5;
		}
		
		if (MotoState.state_moto == 6) {
			moto1.SetActive(false);
			moto2.SetActive(false);
			moto3.SetActive(false);
			moto4.SetActive(false);
			moto6.SetActive(true);
			moto5.SetActive(false);
			moto = moto6;
		}
		roX = transform.rotation.x;roY = transform.rotation.y;roZ = transform.rotation.z;
		
	}
	
	// Update is called once per frame
	void Update () {
	}
	void FixedUpdate()
	{
		if (GameOverScrip.state != GameOverScrip.GAME_OVER) {
			// getTangToc of 1 starts pulling the camera back, 3 or 0 stops it, and any other value
			// keeps the last choice.
			if (GameObject.Find ("Motorcycle").GetComponent<BikeControler> ().getTangToc () == 1) {
				isIncreaseDistance = true;
			} else {
				if (GameObject.Find ("Motorcycle").GetComponent<BikeControler> ().getTangToc () == 3
				    || GameObject.Find ("Motorcycle").GetComponent<BikeControler> ().getTangToc () == 0) {
					isIncreaseDistance = false;
				}
			}
		}
		
		
		
		// target ramps between 0 and 4 at 3 units per second, about 1.3 s each way. Because the
		// flag is cleared at 4, target hovers just under 4 while getTangToc stays 1.
		if (target >= 4) {
			isIncreaseDistance = false;
		}
		if (isIncreaseDistance) {
			if (target < 4) {
				target += Time.deltaTime*3;
			} else {
				target =4;
			}
		} else {
			if (target > 0) {
				target -= Time.deltaTime*3;
			} else {
				target = 0;
			}
		}
		if (GameOverScrip.state == GameOverScrip.GAME_READY) {
			time +=Time.deltaTime;
			if (start == 1) {
				// The angle is in radians, as Mathf.Cos and Mathf.Sin take, on a circle of radius
				// 18. This stage lasts 2 s, then time is reset so stage 2 starts from goc.
				float angle = 60;
				float r = 18;
				
				float tmp_x = r * Mathf.Cos(angle) + position_x+3;
				float tmp_z = r * Mathf.Sin(angle) + moto.transform.position.z;
				transform.position = new Vector3 (tmp_x, position_y, tmp_z);
				
				transform.LookAt(moto.transform.position);
				goc = angle;
				
				
				if (time > 2 ) { start = 2; time = 0; }
			} else if (start == 2) {
				// x and z advance at 0.4 and 0.55 rad per second, so the path is not a circle.
				// After 3 s start becomes 3, and the intro stops moving the camera.
				float angle =0.4f * time + goc;
				float r = 18;
				
				float tmp_x = r * Mathf.Cos(angle) + position_x+3;
				float tmp_z = r * Mathf.Sin(0.55f * time + goc) + moto.transform.position.z;
				transform.position = new Vector3 (tmp_x, position_y, tmp_z);
				transform.LookAt(moto.transform.position);
				
				if (time >= 3) {
					start = 3;
				}
			}
		}
		
		if (GameOverScrip.state == GameOverScrip.GAME_PLAY || GameOverScrip.state == GameOverScrip.GAME_CATCH) {
			
			if (bonus == 0) {
				
				// Vector3.Lerp clamps its factor to 1. At a 0.02 s step, 10 * deltaTime is 0.2,
				// which closes a fifth of the gap toward 5 + target behind the bike.
				transform.position = Vector3.Lerp (transform.position, new Vector3 (position_x, position_y, moto.transform.position.z - 5 - target), 10 * Time.deltaTime);
				timeBonus += Time.deltaTime;
			} else if (bonus == 2) {
				time += Time.deltaTime;
				float x = Mathf.Sin (0.6f * time) + position_x;
				float z = Mathf.Cos (0.6f * time) + moto.transform.position.z - 4.5f - target;
				transform.position = new Vector3 (x, position_y + 11, z);
				transform.LookAt (moto.transform.position + new Vector3 (0, 0, 2));
			} else if (bonus ==1) {
				print ("10");
				// td climbs from 5 to 65 and kc from 5 to 15, both in 4 s. At a 0.02 s step td *
				// deltaTime reaches 1.3, which Lerp clamps, so the camera snaps to kc + target
				// behind.
				if (td < 65) {
					print ("11");
					td += Time.deltaTime * 60 / 4;
				} else {
					td = 65;
					print ("12");
				}
				if (kc < 15) {
					kc += Time.deltaTime * 10 / 4;
				} else {
					kc = 15;
				}
				
				transform.position = Vector3.Lerp (transform.position, new Vector3 (position_x, position_y, (moto.transform.position.z - kc - target)), td * Time.deltaTime);
			}
		}
		
		// The camera follows the bike sideways only within 7.3 of race_center and holds its last x
		// beyond that.
		if (moto.transform.position.x < (BikeControler.race_center + 7.3f)) {
			if (moto.transform.position.x > (BikeControler.race_center - 7.3f)) {
				position_x = moto.transform.position.x;
			}
		}
		if (moto.transform.position.y < 30) {
			position_y = moto.transform.position.y + 6.5f;
		}
		
	}

	public void Bonus(bool set){
		if (set) {
			bonus = 2;
			roX = transform.rotation.x;roY = transform.rotation.y;roZ = transform.rotation.z;
		} else {
			if (bonus != 1) {
				bonus = 0;
				kc = 5;
				td = 5;
			}
			// Each call slerps a fraction 5 * deltaTime toward this fixed rotation, so it settles
			// only over repeated calls. Mode 1 keeps its kc and td.
			Quaternion d = Quaternion.Euler(11.67505f,1.635321f,1.14599f);
			transform.rotation = Quaternion.Slerp (transform.rotation,d,Time.deltaTime*5f);
		}
	}
}
