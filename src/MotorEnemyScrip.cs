/*
 * Drives an AI motorbike that rides forward along z, steers sideways around vehicles, strikes
 * objects tagged moto that ride beside it, and dies from bullets or melee hits. Each frame, Update
 * runs raycast checks: CheckFriction sets side-blocking flags, View and CheckThink choose a
 * steering side in left and set move, and ViewToAttack starts strikes. FixedUpdate then turns
 * move, left and the friction flags into a Rigidbody velocity and clamps x to the BikeControler
 * lane bounds. enemy_position and leftMotorAI are shared scratch values that the last raycast
 * method to find a target overwrites. A dead bike is pinned at y 2 for one second and then
 * destroyed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// PlayOneShot on the death sound relies on this AudioSource always being present.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class MotorEnemyScrip : MonoBehaviour
{
	public Transform wheelN;
	public Transform wheelB;

	/// <summary>
	/// Only ever assigned zero in this class, so when not steering the x velocity is zero.
	/// </summary>
	float move_speed;
	bool left =false;
	/// <summary>
	/// Set when a vehicle is within 1.5 units on that side. FixedUpdate will not steer toward a
	/// blocked side.
	/// </summary>
	bool friction_left = false;
	bool friction_right = false;

	public Transform head;
	public Transform body;
	public Transform tail;

	public Transform leftPosition;
	public Transform centerPosition;
	public Transform rightPosition;
	public GameObject explosion;
	
	public float speed = 40;
	public float c_move_speed = 10;
	/// <summary>
	/// Becomes the Rigidbody centre of mass in Start.
	/// </summary>
	public Vector3 focus = new Vector3(0, -2, 0); 
	public float velocity_x = 20;
	public float sloping_y = 9;
	public float sloping_z = 35;
	public float motorAI_wight = 0.75f;
	/// <summary>
	/// bonusSpeed ramps by speed_acceleration / time_acceleration per second. With 60 and 1.5 that
	/// is 40 per second, so it reaches 60 after 1.5 s.
	/// </summary>
	public float speed_acceleration= 60;
	public float time_acceleration=1.5f; //giây
	private Vector3 enemy_position;

	/// <summary>
	/// Seconds a steering move lasts. Update counts it down while move is true and then resets it
	/// to 1.
	/// </summary>
	float timeMove = 1;

	/// <summary>
	/// Two samples of enemy_position.x used by EvadeTaxiCross. Zero means not yet sampled, and View
	/// resets both when all its rays miss.
	/// </summary>
	float x_before;
	float x_after;

	/// <summary>
	/// Keeps isThinking true for 0.2 s after the forward rays stop hitting a vehicle.
	/// </summary>
	float time_thinking;
	private bool isThinking;
	private bool move = false;
	private bool isSaw = false;
	private bool evadeTaxiCross=false;
	private bool isAttack =false;
	private bool cut = false;
	private bool leftMotorAI = false;

	/// <summary>
	/// With bare-hand hits of 4, death takes three hits: 10, 6, 2, -2, because death needs hp below
	/// zero.
	/// </summary>
	int hp = 10;

	public GameObject warning;
	public GameObject gayL;
	public GameObject gayR;
	public GameObject nhanvat;
	/// <summary>
	/// Spawn position, used by SetVitri as the base for repositioning.
	/// </summary>
	private Vector3 vitridatxe;
	private GameObject mainTarget;
	private bool isDead = false;
	private Vector3 positionDead;
	private float timeDead = 0;
	private float bonusSpeed;
	public GameObject hieuungno;
	public AudioClip sound_DeadByStick;
	
	void Start ()
	{
		gayL.SetActive(false);
		gayR.SetActive(true);
		GetComponent<Rigidbody>().centerOfMass = focus;
		nhanvat.GetComponent<Animation>().CrossFade("ngoi");
		vitridatxe = transform.position;
		// Update and FixedUpdate read this object's position every frame, so it must exist in the
		// scene.
		mainTarget = GameObject.Find("ForPolice");
	}

	private bool once = true;
	/// <summary>
	/// Calls Think right away, then keeps once false for 3 s. Update therefore starts only one of
	/// these at a time, and Think is forced roughly every 3 s whatever the sensors report.
	/// </summary>
	IEnumerator waitForTrueNfalse(){
		Think();
		yield return new WaitForSeconds(3f);
		once = true;
	}

	void Update ()
	{
		if (once) {
			StartCoroutine(waitForTrueNfalse());
			once = false;
		}
		if(transform.position.y <-2)
		{
			Destroy(gameObject);
		}
		if (!isDead)
		{
			// Shows the warning when this bike is more than 5 units behind the target and not more
			// than 2 units below it. The speed raised here is never lowered again in this class.
			if (gameObject.transform.position.z +5 < mainTarget.transform.position.z){
				if(gameObject.transform.position.y+2 > mainTarget.transform.position.y){
					warning.SetActive(true);
					speed = 50;
				}
				else{
					warning.SetActive(false);
				}
			}
			else{
				warning.SetActive(false);
			}
			
			if(gameObject.transform.position.z -4 > mainTarget.transform.position.z){
				speed = 50;
			}
			
			// Wheel spin follows forward speed: at z velocity 50 the wheels turn 1000 degrees per
			// second.
			wheelN.Rotate(GetComponent<Rigidbody>().velocity.z * 20 * Time.deltaTime, 0, 0);
			wheelB.Rotate(GetComponent<Rigidbody>().velocity.z * 20 * Time.deltaTime, 0, 0);
			CheckFriction();
			// Order matters because each check can overwrite enemy_position and left. Thinking
			// about a vehicle ahead takes priority over evading one crossing from the side.
			evadeTaxiCross = View(1.5f,"enemy");
			CheckThink();
			if(isThinking) Think();
			else if(evadeTaxiCross) EvadeTaxiCross();
			// leftMotorAI tells which side the target is on, and the bike steers toward it. The
			// cut flag stays set until WaitForCut clears it, so only one strike is in progress at
			// a time.
			isAttack = ViewToAttack(10,"moto");
			if(isAttack && !evadeTaxiCross && !isThinking)
			{
				left = leftMotorAI;
				move = true;
				if(!cut && View(20,"moto")){
					cut = true;
					StartCoroutine(WaitForCut());
				}
			}
		
			// A steering move lasts one second, then the bike rides straight again.
			if (move && timeMove > 0)
			{
				timeMove -= Time.deltaTime;
				if (timeMove <= 0)
				{
					timeMove = 1;
					move = false;
				}
			}
		}
		else{
				
				// Death handling: the collider is turned off and rotation is frozen. The bike is
				// held at its death x and z with y 2 while timeDead counts down from 1 s, then it
				// is retagged and destroyed.
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				GetComponent<Rigidbody>().constraints = 
				RigidbodyConstraints.None;

				Quaternion specific = Quaternion.Euler(transform.rotation.x,-60,90);
				transform.rotation = Quaternion.Slerp(transform.rotation, specific, Time.deltaTime * 5);
				
				
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
				GetComponent<Collider>().enabled = false;
				transform.position = new Vector3(positionDead.x,2,positionDead.z);

				if(timeDead>0){
				timeDead -= Time.deltaTime;
				}
				else{
				gameObject.tag = "motorAIDead";
				Destroy(gameObject);
				}
			}
	}

	/// <summary>
	/// Revives the bike at its spawn point shifted z units along z. It restores the tag, the
	/// collider and an upright rotation with rotation frozen.
	/// </summary>
	void SetVitri(int z){
		isDead=false;
		transform.position = new Vector3(vitridatxe.x,vitridatxe.y,vitridatxe.z+z);
		gameObject.tag = "motorAI";
		
		GetComponent<Collider>().enabled = true;
		GetComponent<Rigidbody>().constraints = 
				RigidbodyConstraints.None;

				Quaternion specific = Quaternion.Euler(0,0,0);
				transform.rotation = specific;
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
	}

	/// <summary>
	/// After first contact with any of these tags, physics ignores collisions between the pair for
	/// good. This lets bikes overlap instead of pushing each other.
	/// </summary>
	void OnCollisionEnter(Collision collision){
		 if (collision.gameObject.tag == "barrier"){
			Physics.IgnoreCollision(collision.gameObject.GetComponent<Collider>(), GetComponent<Collider>());
		 }

		if (collision.gameObject.tag == "police" && GetComponent<Collider>().enabled){
			Physics.IgnoreCollision(collision.gameObject.GetComponent<Collider>(), GetComponent<Collider>());
		}

		if (collision.gameObject.tag == "moto" && GetComponent<Collider>().enabled){
			Physics.IgnoreCollision(collision.gameObject.GetComponent<Collider>(), GetComponent<Collider>());
		}

		if (collision.gameObject.tag == "motorAI" && GetComponent<Collider>().enabled&& collision.gameObject.GetComponent<Collider>().enabled){
			Physics.IgnoreCollision(collision.gameObject.GetComponent<Collider>(), GetComponent<Collider>());
		}

		if (collision.gameObject.tag == "barrier"){
			Physics.IgnoreCollision(collision.gameObject.GetComponent<Collider>(), GetComponent<Collider>());
		}
	}

	void FixedUpdate()
	{
		if (!isDead)
		{
			// The bonus ramps up only while the bike is behind the target and not attacking.
			// Otherwise it drops straight to zero.
			if (transform.position.z < mainTarget.transform.position.z && !isAttack)
			{
				if (bonusSpeed < speed_acceleration)
				{
					bonusSpeed += Time.deltaTime*speed_acceleration/time_acceleration;
				}
				else
				{
					bonusSpeed = speed_acceleration;
				}
			}
			else
			{
				bonusSpeed = 0;
			}

			if (!move)
			{
				// The y velocity loses 1 every physics step as extra downward pull. The rotation
				// eases back to zero yaw and roll.
				GetComponent<Rigidbody>().velocity = new Vector3(move_speed, GetComponent<Rigidbody>().velocity.y-1, speed + bonusSpeed);

				Quaternion specific = Quaternion.Euler(transform.eulerAngles.x, 0, 0);
				transform.rotation = Quaternion.Slerp(transform.rotation, specific, Time.deltaTime * 5);
			}
			else
			{
				// When the requested side is blocked by friction, the bike rides straight as if
				// not steering.
				if (left && !friction_left)
				{
					Left();
				}
				else
				{
					if (!left && !friction_right)
					{
						Right();
					}
					else
					{
						GetComponent<Rigidbody>().velocity = new Vector3(move_speed, GetComponent<Rigidbody>().velocity.y -1, speed + bonusSpeed);

						Quaternion specific = Quaternion.Euler(transform.eulerAngles.x, 0, 0);
						transform.rotation = Quaternion.Slerp(transform.rotation, specific, Time.deltaTime * 5);
					}
				}
			}

			// Touching a lane bound cancels the current move. The position is then clamped back
			// inside the bounds.
			if (transform.position.x >= BikeControler.race_right || transform.position.x <= BikeControler.race_left)
			{
				move_speed = 0;
				move = false;
			}

			if (transform.position.x > BikeControler.race_right)
			{
				transform.position = new Vector3(BikeControler.race_right, transform.position.y, transform.position.z);
			}

			if (transform.position.x < BikeControler.race_left)
			{
				transform.position = new Vector3(BikeControler.race_left, transform.position.y, transform.position.z);
			}
		}
	}
	
	void Right()
	{
		Quaternion specific = Quaternion.Euler(transform.rotation.x, sloping_y, -1 * sloping_z);
		transform.rotation = Quaternion.Slerp(transform.rotation, specific, Time.deltaTime * 0);

		// Unlike straight riding, steering keeps y velocity without the extra -1 pull.
		GetComponent<Rigidbody>().velocity = new Vector3(velocity_x, GetComponent<Rigidbody>().velocity.y, speed + bonusSpeed);
	}

	void Left()
	{
		Quaternion specific = Quaternion.Euler(transform.rotation.x, sloping_y * -1, sloping_z);
		transform.rotation = Quaternion.Slerp(transform.rotation, specific, Time.deltaTime * 0);
		
		GetComponent<Rigidbody>().velocity = new Vector3(-velocity_x, GetComponent<Rigidbody>().velocity.y, speed + bonusSpeed);
	}

	/// <summary>
	/// Casts 1.5-unit rays from head, body and tail on each side, and only the first ray that hits
	/// anything counts. A flag clears only when all three rays on that side miss. A hit on an
	/// untagged object leaves the flag as it was. A hit on a vehicle also cancels the current move.
	/// </summary>
	void CheckFriction()
	{
		RaycastHit hit;
		if (Physics.Raycast(head.position, new Vector3(1,0,0), out hit, 1.5f))
		{
			if (hit.collider.gameObject.tag == "moto" || hit.collider.gameObject.tag == "police"|| hit.collider.gameObject.tag == "motorAI")
			{
				friction_right = true;
				move = false;
			}
		}
		else if (Physics.Raycast(body.position, new Vector3(1, 0, 0), out hit, 1.5f))
		{
			if (hit.collider.gameObject.tag == "moto" || hit.collider.gameObject.tag == "police"|| hit.collider.gameObject.tag == "motorAI")
			{
				friction_right = true;
				move = false;
			}
		}
		else if (Physics.Raycast(tail.position, new Vector3(1, 0, 0), out hit, 1.5f))
		{
			if (hit.collider.gameObject.tag == "moto" || hit.collider.gameObject.tag == "police"|| hit.collider.gameObject.tag == "motorAI")
			{
				friction_right = true;
				move = false;
			}
		}
		else
		{
			friction_right = false;
		}

		if (Physics.Raycast(head.position, new Vector3(-1, 0, 0), out hit, 1.5f))
		{
			if (hit.collider.gameObject.tag == "moto" || hit.collider.gameObject.tag == "police"|| hit.collider.gameObject.tag == "motorAI")
			{
				friction_left = true;
				move = false;
			}
		}
		else if (Physics.Raycast(body.position, new Vector3(-1, 0, 0), out hit, 1.5f))
		{
			if (hit.collider.gameObject.tag == "moto" || hit.collider.gameObject.tag == "police"|| hit.collider.gameObject.tag == "motorAI")
			{
				friction_left = true;
				move = false;
			}
		}
		else if (Physics.Raycast(tail.position, new Vector3(-1, 0, 0), out hit, 1.5f))
		{
			if (hit.collider.gameObject.tag == "moto" || hit.collider.gameObject.tag == "police"|| hit.collider.gameObject.tag == "motorAI")
			{
				friction_left = true;
				move = false;
			}
		}
		else
		{
			friction_left = false;
		}
	}

	//Kiểm tra xem trước mặt motorAI có xe hay không
	void CheckThink()
	
	{
		// Three 10-unit forward rays, where the first ray that hits decides. A hit on enemy or
		// moto refreshes the 0.2 s hold and records the position. A hit on anything else changes
		// nothing.
		RaycastHit hit;
		if (Physics.Raycast(leftPosition.position, transform.forward, out hit, 10))
		{
			if (hit.collider.gameObject.tag == "enemy" || hit.collider.gameObject.tag == "moto")
			{
				isThinking = true;
				time_thinking = 0.2f;

				enemy_position = hit.collider.gameObject.transform.position;
			}
		}
		else if (Physics.Raycast(centerPosition.position, transform.forward, out hit, 10))
		{
			if (hit.collider.gameObject.tag == "enemy" || hit.collider.gameObject.tag == "moto")
			{
				isThinking = true;
				time_thinking = 0.2f;

				enemy_position = hit.collider.gameObject.transform.position;
			}
		}
		else if (Physics.Raycast(rightPosition.position, transform.forward, out hit, 10))
		{
			if (hit.collider.gameObject.tag == "enemy" || hit.collider.gameObject.tag == "moto")
			{
				isThinking = true;
				time_thinking = 0.2f;
				
				enemy_position = hit.collider.gameObject.transform.position;
			}
		}
		else
		{
			if (time_thinking > 0)
			{
				time_thinking -= Time.deltaTime;
			}
			else
			{
				isThinking = false;
			}
		}
	}

	//Motor bên phải
	bool ViewToAttack(float distance, string name){
		// The left ray is cast only when the right ray hits nothing, so any object on the right
		// hides a target on the left.
		RaycastHit hit;
		if (Physics.Raycast(body.position, new Vector3(1,0,0), out hit, distance))
		{
			if (hit.collider.gameObject.tag == name)
			{
				enemy_position = hit.collider.gameObject.transform.position;
				leftMotorAI = false;
				return true;
			}
		}
		// Motor bên trái
		else if (Physics.Raycast(body.position, new Vector3(-1, 0, 0), out hit, distance))
		{
			if (hit.collider.gameObject.tag == name)
			{
				enemy_position = hit.collider.gameObject.transform.position;
				leftMotorAI = true;
				return true;
			}
		}

		return false;
	}

	// Kiểm tra motor dang chạy ra trước mặt mình
	bool View(float distance, string name)
	{
		// Tries rays in this order: head right, body right, head left, body left. The first ray
		// that hits anything decides. A hit whose tag does not match returns false without
		// clearing the x samples.
		RaycastHit hit;
		if (Physics.Raycast(head.position, new Vector3(1, 0, 0), out hit, distance))
		{
			if (hit.collider.gameObject.tag == name)
			{
				enemy_position = hit.collider.gameObject.transform.position;
				leftMotorAI = false;
				return true;
			}
		}
		else if (Physics.Raycast(body.position, new Vector3(1,0,0), out hit, distance))
		{
			if (hit.collider.gameObject.tag == name)
			{
				enemy_position = hit.collider.gameObject.transform.position;
				leftMotorAI = false;
				return true;
			}
		}
		else if (Physics.Raycast(head.position, new Vector3(-1, 0, 0), out hit, distance))
		{
			if (hit.collider.gameObject.tag == name)
			{
				enemy_position = hit.collider.gameObject.transform.position;
				leftMotorAI = true;
				return true;
			}
		}
		else if (Physics.Raycast(body.position, new Vector3(-1, 0, 0), out hit, distance))
		{
			if (hit.collider.gameObject.tag == name)
			{
				enemy_position = hit.collider.gameObject.transform.position;
				leftMotorAI = true;
				return true;
			}
		}
		else
		{
			x_after = 0;
			x_before = 0;

			return false;
		}

		return false;
	}

	/// <summary>
	/// Picks the side away from enemy_position relative to race_center: x below centre means steer
	/// right (left false). View runs first and may replace enemy_position with a bike beside this
	/// one. If View sees a moto within 4 units, the choice is flipped, so x below centre then gives
	/// left true.
	/// </summary>
	void Think()
	{
		move = true;
		
		isSaw = View(4, "moto");

		if (enemy_position.x < BikeControler.race_center)
		{
			left = false;
		}
		else
		{
			left = true;
		}

		if (isSaw)
		{
			if (left)
			{
				left = false;
			}
			else
			{
				left = true;
			}
		}
	}
	/// <summary>
	/// Uses the reverse mapping: x below centre gives left true. The isSaw branch leaves left as it
	/// was.
	/// </summary>
	void ThinkOposite()
	{
		move = true;
		
		isSaw = View(4, "moto");

		if (enemy_position.x < BikeControler.race_center)
		{
			left = true;
		}
		else
		{
			left = false;
		}

		if (isSaw)
		{
			if (left)
			{
				left = true;
			}
			else
			{
				left = false;
			}
		}
	}
	
	/// <summary>
	/// The first call stores x_before, the second stores x_after, and later calls compare them.
	/// Example: before 1 and after 3 means the vehicle moves toward larger x, so left becomes
	/// false. Equal samples keep the previous left. Samples stay fixed until View clears them.
	/// </summary>
	void EvadeTaxiCross()
	{
		move = true;

		if (x_before == 0)
		{
			x_before = enemy_position.x;
		}
		else
		{
			if (x_after == 0)
			{
				x_after = enemy_position.x;
			}
			else
			{
				if (x_before != x_after)
				{
					if (x_after > x_before)
					{
						left = false;
					}
					else
					{
						left = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// The !isDead guard stops a second bullet from counting the same kill twice. The one-second
	/// timer then runs the death handling in Update.
	/// </summary>
	void OnTriggerEnter(Collider hit)
    {
		if (hit.gameObject.tag == "bullet" && !isDead)
		{
				Destroy(hit.gameObject);
				if (MotoState.check_sound){
					GetComponent<AudioSource>().PlayOneShot(sound_DeadByStick);
				}
				MotoState.kill++;
				((CoinInfo)GameObject.Find("CoinInfo").GetComponent("CoinInfo")).AddHit();
				
				Instantiate(explosion, transform.position, transform.rotation);
				
				positionDead = transform.position;
				isDead = true;
				
				timeDead = 1;
		}
    }

	void OnTriggerStay(Collider hit)
    {
        // Runs every physics step while the bike overlaps the attack zone. Clearing
        // VukhiControl.Attack makes one swing deal damage once.
        if (hit.gameObject.tag == "phamvitatancong" && VukhiControl.Attack && !isDead)
        {
			if (((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).attackMotor){
				positionDead = transform.position;
				VukhiControl.Attack = false;
				GameObject hieuung = Instantiate(hieuungno, transform.position, transform.rotation);
				hieuung.transform.parent = gameObject.transform;

				if (VukhiControl.state == VukhiControl.CAMTAY){
					hp = hp - 4;
				}else{
					// Weapon states start at 1, so state 1 reads damegay[0].
					hp = hp - MotoState.damegay[MotoState.state_coldWeapon-1];
				}
				
				if (hp < 0)
				{
					if (MotoState.check_sound){
						GetComponent<AudioSource>().PlayOneShot(sound_DeadByStick);
					}
					((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).attackMotor=false;
					isDead = true;
					MotoState.kill++;
					((CoinInfo)GameObject.Find("CoinInfo").GetComponent("CoinInfo")).AddHit();
					timeDead = 1;
				}
			}
        }
    }

	/// <summary>
	/// Shows the stick on the target's side and plays a one-shot swing. It damages the Motorcycle
	/// at once, then after 0.5 s returns to the looping "ngoi" animation and allows the next
	/// strike.
	/// </summary>
	IEnumerator WaitForCut()
	{
		if (!leftMotorAI)
		{
			gayL.SetActive(false);
			gayR.SetActive(true);
			nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Once;
			nhanvat.GetComponent<Animation>().CrossFade("danhgayphai");
		}
		else
		{
			gayR.SetActive(false);
			gayL.SetActive(true);
			nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Once;
			nhanvat.GetComponent<Animation>().CrossFade("danhgaytrai");
		}
		((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).IsAttacked(10);
		yield return new WaitForSeconds(0.5f);
		nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Loop;
		nhanvat.GetComponent<Animation>().CrossFade("ngoi");
		cut = false;
	}
	public void Reset() {
		// Destroys this bike when it is behind the Motorcycle object on z.
		if (transform.position.z < ((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).transform.position.z)
		{
			Destroy(gameObject);
		}
	}
}
