/*
 * Runs a pursuing vehicle as a timer-driven state machine, using the integer `state` and the
 * shared timer `time`, and measures everything against the player's vehicle `moto`. Update picks
 * the forward speed `currentSpeed` and moves between states: trailing the player (0), stopped (1),
 * catching up (2, 3), pacing alongside (4), overshooting (6), and a final state (5) that sets
 * GAME_CATCH after 2.5 seconds. FixedUpdate turns `currentSpeed`, `left` and the contact flags
 * from CheckFriction into rigidbody velocity, constraints and tilt. Every state reads `moto`, so
 * Start must resolve it first.
 */
using UnityEngine;

[RequireComponent(typeof(AudioSource))]
public class PoliceScrip : MonoBehaviour {
	/// <summary>
	/// The player vehicle picked in Start. Its BikeControler position and rigidbody z velocity
	/// drive every speed and transition below.
	/// </summary>
	private GameObject moto;
	/// <summary>
	/// Both are spun about local X at 1000 degrees per second in FixedUpdate, during play and while
	/// ready.
	/// </summary>
	public Transform WN, WB;
	public float speed = 80;
	/// <summary>
	/// Written into Rigidbody.centerOfMass in Start.
	/// </summary>
	public Vector3 v_center;
	/// <summary>
	/// The side to steer toward in states 4 and 6. True means move toward -x via Left. It is set on
	/// entering states 3 and 4: true when `body` has a greater x than the player.
	/// </summary>
	bool left = true;

	/// <summary>
	/// Ray origins for CheckFriction and ViewToAttack. `body` also supplies the x and z used in the
	/// proximity tests.
	/// </summary>
	public Transform body, head, tail;
	// VARIBLE
	public GameObject nhanvat,gayL,gayR; // cay gay cua npc

	/// <summary>
	/// Update tests the states in source order, so a change can run a later block in the same
	/// frame. For example, 2→3, 0→1 and 6→4 each run the new state at once, while 4→6 waits until
	/// the next frame.
	/// </summary>
	int state;
	/// <summary>
	/// `time` counts seconds in the current state. It is not reset on 4→6, 6→4, or when state 1 is
	/// forced, so those states share one count.
	/// </summary>
	float currentSpeed,time;
	/// <summary>
	/// CheckFriction sets these each frame. While a flag is true, FixedUpdate will not steer toward
	/// that side.
	/// </summary>
	bool friction_left, friction_right; // ma sat khi xe tiem can
	/// <summary>
	/// Played once on entering state 3 or 4, but only when MotoState.check_sound is true.
	/// </summary>
	public AudioClip coi;

	/// <summary>
	/// Repeats the right-hand animation once a second, in state 0 and while the game is ready.
	/// </summary>
	float timedanh;
	/// <summary>
	/// Grows in FixedUpdate outside play and ready, so that the applied z velocity ramps down to
	/// zero.
	/// </summary>
	float reduce_velocity;

	public GameObject moto1, moto2, moto3, moto4, moto5, moto6;
	
	// Use this for initialization
	void Start () {
		// Index 1 uses the scene object named Motorcycle, and the other indices come from the
		// fields set in the inspector. Any value outside 1..6 leaves `moto` unassigned.
		moto1 = GameObject.Find ("Motorcycle");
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
		gayR.SetActive (true);
		gayL.SetActive (false);
		
		state = 0;
		GetComponent<Rigidbody>().centerOfMass = v_center;
		time = 0;


	}

	// Update is called once per frame
	void Update () {
		// Snaps the height back when it goes above 2.6. A second check at the end of Update does
		// the same above 5.
		if (transform.position.y > 2.6f) {
			transform.position= new Vector3(transform.position.x,2.486883f, transform.position.z);
		}
		// Runs in every game state, so FixedUpdate always sees contact flags from the current
		// frame.
		CheckFriction ();
		if ((GameOverScrip.state != GameOverScrip.GAME_READY) && (GameOverScrip.state != GameOverScrip.GAME_OVER)) { // trang thai game khac ready & game over

			// While this flag is set, the state is forced to 1 every frame, so the vehicle stays
			// stopped. Because `time` is not reset here, entering from state 3 with time 5 leaves
			// state 1 after three more seconds once the flag clears.
			if (moto.GetComponent<BikeControler> ().sudungkhien) { // kiem tra ng choi co kich khien ko
				state = 1;
			}
		
			// STATE 0
			if (state == 0) {
				// xe choi luon di truoc 1 quang
				currentSpeed = (moto.GetComponent<BikeControler> ().GetComponent<Rigidbody> ().velocity.z + 0.5f);
				if (currentSpeed > 65) {// 65
					currentSpeed = 65;
				}
			
				time += Time.deltaTime;
				// After three seconds the state moves to 1, and the state 1 block below runs in
				// this same frame with time at 0.
				if (time > 3) { // 3
					time = 0;
					state = 1;
				}
			
				timedanh += Time.deltaTime;
				if (timedanh > 1) {
					timedanh = 0;
					nhanvat.GetComponent<Animation> ().wrapMode = WrapMode.Clamp;
					gayR.SetActive (true);
					nhanvat.GetComponent<Animation> ().CrossFade ("danhgayphai"); // hoat hinh danh` xe
				}
			
			}

			// STATE 1
			if (state == 1) {
				// ngồi 8s
				nhanvat.GetComponent<Animation> ().wrapMode = WrapMode.Loop;
				nhanvat.GetComponent<Animation> ().CrossFade ("ngoi"); // hoat hinh ngoi
				gayR.SetActive (false);
				currentSpeed = 0;
			
				time += Time.deltaTime;
				if (time > 8) {
					time = 0;
					state = 2;
				}
			}
		
			// STATE 2
			if (state == 2) {
				// The vehicle cruises at 40. After eight seconds it jumps to x 78, no further than
				// 60 behind the player. For example, with the player at z 500, a z of 400 becomes
				// 440 and a z of 470 is kept.
				time += Time.deltaTime;
				currentSpeed = 40;
				if (time > 8) {// 8
					state = 3;
					time = 0;
				
					if (transform.position.z < moto.GetComponent<BikeControler>().transform.position.z - 60) {
						transform.position = new Vector3 (78, transform.position.y, moto.GetComponent<BikeControler>().transform.position.z - 60);
					} else {
						transform.position = new Vector3 (78, transform.position.y, transform.position.z);
					}
				}
			
				// Reaching within 2.5 behind the player, or any point ahead of them, starts the
				// chase at state 3. The side is chosen and the clip plays.
				if (transform.position.z + 2.5f >= moto.GetComponent<BikeControler>().transform.position.z) { // dieu kien
					state = 3;
					if (body.transform.position.x > moto.GetComponent<BikeControler>().transform.position.x) {
						left = true;
					} else {
						left = false;
					}
					time = 0;
				
					if (MotoState.check_sound) {
						GetComponent<AudioSource>().PlayOneShot (coi);
					}
				}
			}
		
			// STATE 3
			if (state == 3) {
				// The vehicle speeds up to 90. It falls back to state 2 if it is more than 100
				// behind, and moves to state 4 once it is within 5.
				time += Time.deltaTime;
				currentSpeed = 90;
				if (transform.position.z + 100 < moto.GetComponent<BikeControler> ().transform.position.z) {
					state= 2;
					time = 0;
				}
				if (transform.position.z + 5 >= moto.GetComponent<BikeControler>().transform.position.z) { // dieu kien
					state = 4;
					if (body.transform.position.x > moto.GetComponent<BikeControler>().transform.position.x) {
						left = true;
					} else {
						left = false;
					}
					time = 0;
				
					if (MotoState.check_sound) {
						GetComponent<AudioSource>().PlayOneShot (coi);
					}
				}
			}
		
			// STATE 6
			if (state == 6) {// not catch
				// Entered from state 4 when the vehicle is more than 5 ahead. It slows to 30 so
				// the player passes, and goes back to state 4 once it is more than 5 behind.
				time += Time.deltaTime;
				currentSpeed = 30;
				if (transform.position.z + 5 < moto.GetComponent<BikeControler>().transform.position.z) { // dieu kien
					state = 4;
					if (body.transform.position.x > moto.GetComponent<BikeControler>().transform.position.x) {
						left = true;
					} else {
						left = false;
					}

					if (MotoState.check_sound) {
						GetComponent<AudioSource>().PlayOneShot (coi);
					}
				}
			
				// The side is picked by comparing x with the player's x minus 3. For example, with
				// the player at 80, an x of 78 is greater than 77, so gayL and "danhgaytrai" are
				// used.
				if (time>4) {
					transform.rotation = Quaternion.Euler( 0f, 0f, 0f);
					
					nhanvat.GetComponent<Animation> ().wrapMode = WrapMode.Clamp;
					if (transform.position.x > moto.GetComponent<BikeControler>().transform.position.x - 3) {
						gayL.SetActive (true);
						nhanvat.GetComponent<Animation> ().CrossFade ("danhgaytrai"); // hoat hinh
					} else {
						gayR.SetActive (true);
						nhanvat.GetComponent<Animation> ().CrossFade ("danhgayphai"); // hoat hinh
					}
					time = 0;
					state = 5;
				}
			}
		
			// STATE 4
			if (state == 4) {
				// `time` grows only while the object named Motorcycle is below height 3 and `body`
				// is within 5 of the player in z.
				if (GameObject.Find("Motorcycle").transform.position.y < 3) {
					if (Mathf.Abs(body.transform.position.z - moto.GetComponent<BikeControler>().transform.position.z) < 5) {
						time +=Time.deltaTime;
					}
				}

				// The vehicle matches the player's z velocity minus 1, but uses 80 when that
				// reaches 80 or when it is more than 5 behind. A player at 60 gives 59, and a
				// player at 90 gives 80.
				currentSpeed = moto.GetComponent<BikeControler> ().GetComponent<Rigidbody> ().velocity.z - 1;
				if (currentSpeed >= 80 ||  (transform.position.z + 5 < moto.GetComponent<BikeControler> ().transform.position.z)) {
					currentSpeed = 80;
				}
				if (transform.position.z - 5 > GameObject.Find("Motorcycle").transform.position.z) {
					state = 6;
				}
				// After four close seconds, the move to state 5 also needs the player still below
				// 3, and `body` within 5 in z and within 3 in x.
				if (time>4) {
					if (Mathf.Abs(body.transform.position.z - moto.GetComponent<BikeControler>().transform.position.z) < 5) { 
						if (moto.GetComponent<BikeControler> ().transform.position.y < 3) {
							if (Mathf.Abs(body.transform.position.x- moto.GetComponent<BikeControler>().transform.position.x) < 3) {
								transform.rotation = Quaternion.Euler( 0f, 0f, 0f);
								
								nhanvat.GetComponent<Animation> ().wrapMode = WrapMode.Clamp;
								
								
								if (transform.position.x > moto.GetComponent<BikeControler>().transform.position.x - 3) {
									gayL.SetActive (true);
									nhanvat.GetComponent<Animation> ().CrossFade ("danhgaytrai"); // hoat hinh
								} else {
									gayR.SetActive (true);
									nhanvat.GetComponent<Animation> ().CrossFade ("danhgayphai"); // hoat hinh
								}
								
								time = 0;
								state = 5;
							}
						}
					}
				}
				// Falling more than 10 behind restarts the approach from state 2.
				if (transform.position.z + 10 < moto.GetComponent<BikeControler> ().transform.position.z) {
					state = 2;
					time = 0;
				}
			}
		
			// STATE 5
			if (state == 5) {
				// Once 2.5 seconds pass, GAME_CATCH is written again on every later frame.
				time += Time.deltaTime;
				if (time > 2.5f) {
					GameOverScrip.state = GameOverScrip.GAME_CATCH;
				}
			}
		
		}
		else if (GameOverScrip.state == GameOverScrip.GAME_READY) {
			// While ready, `currentSpeed` is zeroed on every frame except those that retrigger the
			// animation. FixedUpdate applies z 21 in this state anyway.
			timedanh += Time.deltaTime;
			if (timedanh > 1) {
				timedanh = 0;
				nhanvat.GetComponent<Animation> ().wrapMode = WrapMode.Clamp;
				gayR.SetActive (true);
				nhanvat.GetComponent<Animation> ().CrossFade ("danhgayphai"); // hoat hinh danh` xe
			} else {
				currentSpeed = 0;
			}
		}

		if (transform.position.y > 5) {
			transform.position= new Vector3(transform.position.x,2.486743f, transform.position.z);
		}
	}

	/// <summary>
	/// Only rotation is frozen, so x can move. The vehicle tilts toward yaw -9 and roll 10 while
	/// sliding at x -12, keeping its current y and z set to `currentSpeed`. Right mirrors this with
	/// +12.
	/// </summary>
	void Left() {
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
		Quaternion target = Quaternion.Euler(transform.eulerAngles.x,-9,10);
		transform.rotation = Quaternion.Slerp(transform.rotation,target, Time.deltaTime * 5f);
		GetComponent<Rigidbody> ().velocity = new Vector3(-12, GetComponent<Rigidbody> ().velocity.y, currentSpeed);
	}
	
	void Right() {
		GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeRotation;
		Quaternion target = Quaternion.Euler(transform.eulerAngles.x,9,-10);
		transform.rotation = Quaternion.Slerp(transform.rotation,target, Time.deltaTime * 5f);
		GetComponent<Rigidbody> ().velocity = new Vector3(12, GetComponent<Rigidbody> ().velocity.y, currentSpeed);
	}

	/// <summary>
	/// During play, sideways movement happens only in states 4 and 6, and only with the player
	/// below height 3. The first branch can call Left, and the else-if branch is entered only in
	/// state 4 with `body` left of the player. If both contact flags are set, or the chosen side is
	/// blocked, the vehicle freezes x and y, straightens up, and drives straight at `currentSpeed`.
	/// </summary>
	void FixedUpdate () {
		if (GameOverScrip.state == GameOverScrip.GAME_PLAY) {
			WN.Rotate (1000 * Time.deltaTime, 0, 0);
			WB.Rotate (1000 * Time.deltaTime, 0, 0);
			
			if ((state == 2) || (state == 3) || (((state == 4) || (state == 6)) && (moto.GetComponent<BikeControler>().transform.position.y < 3) && body.transform.position.x > moto.GetComponent<BikeControler>().transform.position.x)) {
				if ((state == 4) || (state == 6)) {
					if (!friction_left || !friction_right) {
						if (left && !friction_left) {
							Left();
						} else {
							GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
							GetComponent<Rigidbody> ().velocity = new Vector3(0, GetComponent<Rigidbody> ().velocity.y, currentSpeed);
							Quaternion target = Quaternion.Euler(0f,0,0);
							transform.rotation = Quaternion.Slerp(transform.rotation,target, Time.deltaTime * 5f);
						}
					} else {
						GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
						GetComponent<Rigidbody> ().velocity = new Vector3(0, GetComponent<Rigidbody> ().velocity.y, currentSpeed);
						Quaternion target = Quaternion.Euler(0f,0,0);
						transform.rotation = Quaternion.Slerp(transform.rotation,target, Time.deltaTime * 5f);
					}

				} else {
					GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
					GetComponent<Rigidbody> ().velocity = new Vector3(0, GetComponent<Rigidbody> ().velocity.y, currentSpeed);
					Quaternion target = Quaternion.Euler(0f,0,0);
					transform.rotation = Quaternion.Slerp(transform.rotation,target, Time.deltaTime * 5f);
				}
			
			} else if ((state == 2) || (state ==3) || ((state == 4) && (moto.GetComponent<BikeControler>().transform.position.y < 3) && body.transform.position.x < moto.GetComponent<BikeControler>().transform.position.x)) {
				if ((state == 4) || (state == 6)) {
					if (!friction_left || !friction_right) {
						if (!left && !friction_right) {
							Right();
						} else {
							GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
							GetComponent<Rigidbody> ().velocity = new Vector3(0, GetComponent<Rigidbody> ().velocity.y, currentSpeed);
							Quaternion target = Quaternion.Euler(0f,0,0);
							transform.rotation = Quaternion.Slerp(transform.rotation,target, Time.deltaTime * 5f);
						}
					} else {
						GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
						GetComponent<Rigidbody> ().velocity = new Vector3(0, GetComponent<Rigidbody> ().velocity.y, currentSpeed);
						Quaternion target = Quaternion.Euler(0f,0,0);
						transform.rotation = Quaternion.Slerp(transform.rotation,target, Time.deltaTime * 5f);
					}
				} else {
					GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
					GetComponent<Rigidbody> ().velocity = new Vector3(0, GetComponent<Rigidbody> ().velocity.y, currentSpeed);
					Quaternion target = Quaternion.Euler(0f,0,0);
					transform.rotation = Quaternion.Slerp(transform.rotation,target, Time.deltaTime * 5f);
				}
			
			} else {
				GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
				GetComponent<Rigidbody> ().velocity = new Vector3(0, GetComponent<Rigidbody> ().velocity.y, currentSpeed);
				Quaternion target = Quaternion.Euler(0f,0,0);
				transform.rotation = Quaternion.Slerp(transform.rotation,target, Time.deltaTime * 5f);
			}
		} else if (GameOverScrip.state == GameOverScrip.GAME_READY) {
			WN.Rotate (1000 * Time.deltaTime, 0, 0);
			WB.Rotate (1000 * Time.deltaTime, 0, 0);
			GetComponent<Rigidbody> ().velocity = new Vector3(0, GetComponent<Rigidbody> ().velocity.y, 21);
		} else {
			// `reduce_velocity` climbs by `currentSpeed`/2 per second until it reaches
			// `currentSpeed`, and the applied z is their difference. With 80 it takes about two
			// seconds to reach 0. After that, `currentSpeed` is pinned to `reduce_velocity`, so
			// the difference stays 0.
			if (currentSpeed > reduce_velocity) {
				reduce_velocity += Time.deltaTime * (currentSpeed/2);
			} else {
				currentSpeed = reduce_velocity;
			}
			
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
			GetComponent<Rigidbody> ().velocity = new Vector3(0, GetComponent<Rigidbody> ().velocity.y, currentSpeed - reduce_velocity);
			Quaternion target = Quaternion.Euler(0f,0,0);
			transform.rotation = Quaternion.Slerp(transform.rotation,target, Time.deltaTime * 5f);
		}
	}

    /// <summary>
    /// After the first contact with a slope, an enemy, or an enabled motorAI collider, collisions
    /// between that pair are ignored.
    /// </summary>
    void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "slope")
        {
            Physics.IgnoreCollision(collision.gameObject.GetComponent<Collider>(), GetComponent<Collider>());
        }
        if (collision.gameObject.tag == "enemy")
        {
            Physics.IgnoreCollision(collision.gameObject.GetComponent<Collider>(), GetComponent<Collider>());
        }
        if ((collision.gameObject.tag == "motorAI") && (collision.gameObject.GetComponent<Collider>().enabled))
            {
                Physics.IgnoreCollision(collision.gameObject.GetComponent<Collider>(), GetComponent<Collider>());
            }
     }

	/// <summary>
	/// Rays are tried head, body, tail to +x, then the same to -x. A later ray is cast only if
	/// every earlier one missed. A first hit with a different tag returns false without trying the
	/// rest, and a hit on +x sets `left` to false.
	/// </summary>
	bool ViewToAttack(float distance, string name) {
		RaycastHit hit;
		if (Physics.Raycast (head.position, new Vector3 (1, 0, 0), out hit, distance)) {
			if (hit.collider.gameObject.tag == name) {
				left = false;
				return true;
			}
		} else {
			if (Physics.Raycast (body.position, new Vector3 (1, 0, 0), out hit, distance)) {
				if (hit.collider.gameObject.tag == name) {
					left = false;
					return true;
				}
			} else {
				if (Physics.Raycast (tail.position, new Vector3 (1, 0, 0), out hit, distance)) {
					if (hit.collider.gameObject.tag == name) {
						left = false;
						return true;
					}
				} else {
					if (Physics.Raycast (head.position, new Vector3 (-1, 0, 0), out hit, distance)) {
						if (hit.collider.gameObject.tag == name) {
							left = true;
							return true;
						}
					} else {
						if (Physics.Raycast (body.position, new Vector3 (-1, 0, 0), out hit, distance)) {
							if (hit.collider.gameObject.tag == name) {
								left = true;
								return true;
							}
						} else {
							if (Physics.Raycast (tail.position, new Vector3 (-1, 0, 0), out hit, distance)) {
								if (hit.collider.gameObject.tag == name) {
									left = true;
									return true;
								}
							}
						}
					}
				}
			}
		}

		return false;
	}

	/// <summary>
	/// Uses the same chained rays at 1.5 units on each side. A flag becomes true on a "moto" hit
	/// and false only when all three rays on that side miss. A hit on any other tag leaves the flag
	/// unchanged.
	/// </summary>
	void CheckFriction() {
		RaycastHit hit;
		if (Physics.Raycast (head.position, new Vector3 (-1, 0, 0), out hit, 1.5f)) {
            if(hit.collider.gameObject.tag == "moto") {
				friction_left = true;
			}
		} else {
			if (Physics.Raycast (body.position, new Vector3 (-1, 0, 0), out hit, 1.5f)) {
                if(hit.collider.gameObject.tag == "moto") {
					friction_left = true;
				}
			} else {
                if(Physics.Raycast (tail.position, new Vector3(-1, 0, 0), out hit, 1.5f)) {
                    if(hit.collider.gameObject.tag == "moto")
                    {
						friction_left = true;
					}
				} else {
					friction_left = false;
                }
			}

		}

		if (Physics.Raycast (head.position, new Vector3 (1, 0, 0), out hit, 1.5f)) {
            if(hit.collider.gameObject.tag == "moto") {
				friction_right = true;
			}
		} else {
			if (Physics.Raycast (body.position, new Vector3 (1, 0, 0), out hit, 1.5f)) {
                if(hit.collider.gameObject.tag == "moto") {
					friction_right = true;
				}
			} else {
                if(Physics.Raycast (tail.position, new Vector3(1, 0, 0), out hit, 1.5f)) {
                    if(hit.collider.gameObject.tag == "moto")
                    {
						friction_right = true;
					}
				} else {
					friction_right = false;
                }
			}
            
        }
	}

		/// <summary>
		/// Puts the vehicle back in state 1, at x 78 and 60 behind the player. `time` is kept.
		/// </summary>
		public void Reset() {
			state = 1;
        transform.position = new Vector3(78, transform.position.y, moto.GetComponent<BikeControler>().transform.position.z - 60);
		}
}
