/*
 * Manages this object's child vehicles relative to the object named Motorcycle. Children are
 * activated once they are within `distanceSetactiveTrue` ahead and deactivated after the player
 * passes. When every child is more than 10 behind, each one is sent SetVitri to move it ahead. The
 * AudioSource plays while an active motorAI child has stayed close for 0.3 seconds.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class Quanlyxeco : MonoBehaviour {

	/// <summary>
	/// Seconds for which CheckWarning has been true without a break.
	/// </summary>
	float timeWarning;
	/// <summary>
	/// Counts the children more than 10 behind the player. It is zeroed at the end of every play
	/// frame.
	/// </summary>
	int demxe;

	public float distanceSetactiveTrue = 100;
	public int vitricong = 300;
	
	void Start () {
	}
	
	void Update () {
		if (CheckWarning ()) {
			timeWarning+=Time.deltaTime;
		} else {
			timeWarning = 0;
		}

		if (timeWarning >= 0.3f) {
			if(!GetComponent<AudioSource>().isPlaying) {
				GetComponent<AudioSource>().Play();
			}
		} else {
			GetComponent<AudioSource>().Pause();
		}

		if (GameOverScrip.state == GameOverScrip.GAME_PLAY) {
			for (int z = 0; z < transform.childCount; z++) {
                // A child activates when its z lies strictly between the player's z and that z
                // plus the distance. For example, with the player at 1000 and the default 100, a
                // child at 1050 activates and one at 1100 does not. Children tagged as dead are
                // skipped.
                if (GameObject.Find("Motorcycle").GetComponent<BikeControler>().transform.position.z + distanceSetactiveTrue > transform.GetChild (z).transform.position.z) { // dieu kien
					if (GameObject.Find("Motorcycle").GetComponent<BikeControler>().transform.position.z < transform.GetChild (z).transform.position.z) { // dieu kien
						if (transform.GetChild (z).gameObject.tag != "motorAIDead" && transform.GetChild (z).gameObject.tag != "enemyDead") {
							transform.GetChild (z).gameObject.SetActive (true);	
						}
					}
				}
				
				// Children not tagged motorAI are hidden 5 behind the player, and motorAI children
				// only 250 behind.
				if (GameObject.Find("Motorcycle").GetComponent<BikeControler>().transform.position.z > transform.GetChild (z).transform.position.z + 5) { // dieu kien
					if (transform.GetChild (z).gameObject.activeInHierarchy) { // vo hieu hoa xe dang chay
						if (transform.GetChild (z).gameObject.tag != "motorAI") {
							transform.GetChild(z).gameObject.SetActive(false);
						}
					}
				}
				
				if (GameObject.Find("Motorcycle").GetComponent<BikeControler>().transform.position.z > transform.GetChild (z).transform.position.z + 250) { // dieu kien
					
					if (transform.GetChild (z).gameObject.activeInHierarchy) { // vo hieu hoa xe dang chay
						
						if (transform.GetChild (z).gameObject.tag == "motorAI") {
							transform.GetChild(z).gameObject.SetActive(false);
						}
					}
				}
				
				if (GameObject.Find("Motorcycle").GetComponent<BikeControler>().transform.position.z > transform.GetChild (z).transform.position.z + 10) {
					demxe ++;
				}
			}
			
			// Each child is activated around the SetVitri call and then hidden again. With
			// `vitricong` 300 and the player at 2000.7, the offset is 2300.
			if (demxe == transform.childCount) { // tao lai xe
				for (int z = 0; z < transform.childCount; z++) {
					transform.GetChild (z).gameObject.SetActive (true);
                    // The offset is sent as the int that every SetVitri receiver takes.
                    transform.GetChild(z).gameObject.SendMessage("SetVitri", (int)(vitricong + GameObject.Find("Motorcycle").GetComponent<BikeControler>().transform.position.z));
                    transform.GetChild (z).gameObject.SetActive (false);
				}
			}

			demxe = 0;
		}
	}

	/// <summary>
	/// Returns true if any active motorAI child is within 3 of the player in z and within 2 in
	/// height.
	/// </summary>
	bool CheckWarning() {
		for (int z = 0; z < transform.childCount; z++) {
			if (transform.GetChild(z).gameObject.activeInHierarchy) {
				if (transform.GetChild (z).gameObject.tag == "motorAI") {
                    if (Mathf.Abs(GameObject.Find("Motorcycle").GetComponent<BikeControler>().transform.position.z - transform.GetChild (z).transform.position.z) < 3) { // dieu kien
                        if (Mathf.Abs(GameObject.Find("Motorcycle").GetComponent<BikeControler>().transform.position.y - transform.GetChild (z).transform.position.y) < 2) { // dieu kien		
							return true;
						}
					}
				}
			}
		}

		return false;
	}
}
