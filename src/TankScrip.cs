/*
 * Drives a vehicle forward at a constant z `speed`, adding x 7 while any forward ray within 30
 * sees a slope. Bullets reduce `hp` by MotoState.damesung for the current weapon. When hp reaches
 * zero or below, or the vehicle falls under y -2, it spawns `explosion`, calls oto_no on the
 * player's BikeControler and destroys itself. SetVitri, called by message, moves it relative to
 * where it started.
 */
using UnityEngine;

public class TankScrip : MonoBehaviour {

	// xe
	public Transform NR,NL,BR,BL;// bien nguoi lai
	public GameObject explosion;// khoi no
	public float speed = 30;
	
	public Vector3 v_center;
	public Transform centerCheck,leftCheck,rightCheck;// bien vat the
	
	int hp = 150;
	/// <summary>
	/// Captured in Start, so each SetVitri offsets from the start point instead of adding up. A
	/// start z of 50 with SetVitri(2300) gives 2350.
	/// </summary>
	Vector3 vitridatxe;
	public GameObject hieuungno;

	// Use this for initialization
	void Start () {
		GetComponent<Rigidbody>().centerOfMass = v_center;
		vitridatxe = transform.position;
	}
   void SetVitri(int z) { // set vi tri xuat hien cua xe -Called
        transform.position = new Vector3(vitridatxe.x, vitridatxe.y, vitridatxe.z + z);
        // Tagging it "enemy" lets the manager activate it again, since children tagged enemyDead
        // are skipped.
        gameObject.tag = "enemy";
   }
	void Update () {
		// Falling below -2 counts as destroyed, but without the hit credited on a kill.
		if (transform.position.y < -2) { 
			Vector3 explosionPos;
			explosionPos = new Vector3(transform.position.x, transform.position.y - 10, transform.position.z);
			Instantiate(explosion,explosionPos,transform.rotation);
			GameObject.Find("Motorcycle").GetComponent<BikeControler>().oto_no();
			Destroy (gameObject);
		}
	}

	void FixedUpdate () {

		NL.Rotate(1000 * Time.deltaTime, 0, 0);
		NR.Rotate(1000 * Time.deltaTime, 0, 0);
		BL.Rotate(1000 * Time.deltaTime, 0, 0);
		BR.Rotate(1000 * Time.deltaTime, 0, 0);

		if (!CheckSlope()) {
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
			GetComponent<Rigidbody> ().velocity = new Vector3(0, GetComponent<Rigidbody> ().velocity.y, speed);
		} else {
			
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
			GetComponent<Rigidbody> ().velocity = new Vector3(7, GetComponent<Rigidbody> ().velocity.y, speed);
		}			

	}

	
	void OnTriggerEnter(Collider hit) {
		if (hit.gameObject.tag == "bullet") {
			Vector3 explosionPos;
			explosionPos = new Vector3(transform.position.x, transform.position.y -10, transform.position.z);
			Destroy(hit.gameObject);

			// The current weapon indexes the table from 1, so weapon 1 uses damesung[0]. A
			// surviving tank gets the effect parented to it, so the effect follows it.
			hp = hp - MotoState.damesung[MotoState.state_hotWeapon - 1];
			
			if (hp > 0) {
				GameObject effect = Instantiate (hieuungno, explosionPos, transform.rotation) as GameObject;
				effect.transform.parent = gameObject.transform;
			} else {
				Instantiate(explosion,explosionPos,transform.rotation);
				GameObject.Find("Motorcycle").GetComponent<BikeControler>().oto_no();
				((CoinInfo)(GameObject.Find("CoinInfo").GetComponent("CoinInfo"))).AddHit ();
				Destroy (gameObject);
			}
		}
	}
	
	/// <summary>
	/// The rays are chained left, center, right. A later ray is cast only if the earlier ones hit
	/// nothing, and a first hit on any other tag gives false.
	/// </summary>
	bool CheckSlope() {
		RaycastHit hit;
		if (Physics.Raycast (leftCheck.position, transform.forward, out hit, 30)) {
            if(hit.collider.gameObject.tag == "slope") {
				return true;
			}		
		} else {
			if (Physics.Raycast (centerCheck.position, transform.forward, out hit, 30)) {
                if(hit.collider.gameObject.tag == "slope") {
					return true;
				}		
			} else {
				if (Physics.Raycast (rightCheck.position, transform.forward, out hit, 30)) {
					if(hit.collider.gameObject.tag == "slope") {
						return true;
                    }
            }
			}
		}
		return false;
	}

    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "slope")
        {
            Physics.IgnoreCollision(collision.gameObject.GetComponent<Collider>(), GetComponent<Collider>());
        }

    }


    /// <summary>
    /// The tank is destroyed if it is less than 50 ahead of the player.
    /// </summary>
    public void Reset() {
		if (transform.position.z - 50 < GameObject.Find("Motorcycle").GetComponent<BikeControler>().transform.position.z)
		{
			Destroy (gameObject);
		}
	}
}
