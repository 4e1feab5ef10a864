using UnityEngine;

/// <summary>
/// Enemy car that drives forward at speed, swings between x_gioihan_trai and x_gioihan_phai, and
/// flips its direction once each time a ray finds a "slope" ahead.
/// </summary>
public class TaxiScrip : MonoBehaviour {


	public float speed=30;
	
	public Transform wheelBL;
	public Transform wheelBR;
	public Transform wheelNL;
	public Transform wheelNR;
	public GameObject explosion;

	public Vector3 center;
	public float x_gioihan_trai;
	public float x_gioihan_phai;
	public float velocity_x=20;
	
	private bool left;
	
	private bool move;
	
	private float time;
	

	public Transform centerCheck;

	public Transform leftCheck;
	public Transform rightCheck;
	public GameObject denphai;
	public GameObject dentrai;
	
	private bool batden;
	
	private bool checkSlope;
	
	private float timeToThink;
	
	private Vector3 vitridatxe;

	void Start () {
		
		denphai.SetActive (false);
		
		dentrai.SetActive (false);
		
		vitridatxe = transform.position;
		
		move =true;
		
		// A car spawned left of race_center starts heading right (+x), and one spawned right of it
		// starts heading left.
		if(this.transform.position.x<BikeControler.race_center) {
			left = true;
		} else {
			left = false;
		}
	}
	
	/// <summary>
	/// Places the car z units ahead of where it stood in Start, keeping x and y, and tags it
	/// "enemy".
	/// </summary>
	void SetVitri(int z){
		this.transform.position = new Vector3(vitridatxe.x,vitridatxe.y,vitridatxe.z+z);
		this.gameObject.tag = "enemy";
	}
	
	private float thoigiantatbatden = 0.1f;
	
	private bool dennhapnhay;
	
	// Update is called once per frame
	void Update () {
	
		if(batden){
			// The first toggle comes after 0.1s and later toggles every 0.5s, so a lit signal
			// blinks with a 1s period.
			thoigiantatbatden -= Time.deltaTime;
			
			if(thoigiantatbatden <= 0){
				thoigiantatbatden = 0.5f;
				
				if(!dennhapnhay){
					dennhapnhay = true;
				}else{
					dennhapnhay = false;
				}
			}
			
			if(dennhapnhay){
				// left means the car is heading toward +x, so the right signal blinks.
				if(left){
					dentrai.SetActive(false);
					denphai.SetActive(true);
				}else{
					dentrai.SetActive(true);
					denphai.SetActive (false);
				}
			}else{
				dentrai.SetActive(false);
				denphai.SetActive(false);
			}
			
		}else{
			dentrai.SetActive(false);
			denphai.SetActive(false);
		}

		// Six-second cycle: the signals come on at 4.5s, and at 6s the timer resets and the car
		// starts moving again.
		time+=Time.deltaTime;
		if(time>=4.5)
		{
			batden=true;
		}
		if(time>=6)
		{
			time=0;
			move=true;
			
		}
		
		// While stopped, the signals stay off until 4.5s, which warns that the car is about to
		// pull out.
		if(!move&&time<4.5f){
			batden = false;
		}
		
		if(move){
			batden = true;
		}
		
		
	}
	
	public int hp = 50;

	void FixedUpdate(){
		// Below y = -3 the car has fallen off the road and counts as destroyed, just as when it is
		// shot down.
		if(this.transform.position.y<-3){
			Vector3 explosionposition = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z);
			Instantiate(explosion,explosionposition,transform.rotation);
			((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).oto_no();
			Destroy(this.gameObject);
		}
		
		// Spin scales with forward speed. At velocity.z 30 and a 0.02s step, each rear wheel turns
		// 30*1000*0.02 = 600 degrees.
		wheelBL.Rotate(GetComponent<Rigidbody>().velocity.z * 1000* Time.deltaTime,0,0);
		wheelBR.Rotate(GetComponent<Rigidbody>().velocity.z * 1000* Time.deltaTime,0,0);
		wheelNL.Rotate(GetComponent<Rigidbody>().velocity.z * 1000* Time.deltaTime,180,0);
		wheelNR.Rotate(GetComponent<Rigidbody>().velocity.z * 1000* Time.deltaTime,0,0);

		// This runs before the move check, so a slope found this step can restart a stopped car on
		// the same step.
		CheckSlope();
		
		
		if(!move){
			// A stopped car keeps driving forward and keeps gravity, and only its sideways motion
			// is zeroed.
			GetComponent<Rigidbody>().velocity = new Vector3(0,GetComponent<Rigidbody>().velocity.y,speed);
			
			Quaternion slopeRotation = Quaternion.Euler (0f,0f,0);
			transform.rotation = Quaternion.Slerp(transform.rotation,slopeRotation,Time.deltaTime*5f);
			wheelNL.rotation = Quaternion.Slerp(transform.rotation,slopeRotation,Time.deltaTime*5f);
			wheelNR.rotation = Quaternion.Slerp(transform.rotation,slopeRotation,Time.deltaTime*5f);
		}else{
			
			MoveHorizontal();
		}
		
		if(!move){
			//Nếu đang dừng thì không thể chạy qua xe bên cạnh
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezeRotation;
		}else{
			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
		}
	}
	//Di chuyển ngang
	void MoveHorizontal(){
		//Kiểm tra vị trí nếu out 1 trong 2 khu vực thì tùy vào tọa độ của Enemy mà sẽ cho dừng lại hoặc đi chuyển
		//phòng trường hợp kẹt dốc bị thối xe lại
		if(this.transform.position.x>x_gioihan_phai){
			// Past a limit the car snaps back onto it, stops, and is set to head the other way
			// when it next moves.
			left = false;
			move = false;
			this.transform.position = new Vector3(x_gioihan_phai,this.transform.position.y,this.transform.position.z);
		}
		
		if(this.transform.position.x<x_gioihan_trai){
			left = true;
			move = false;
			this.transform.position = new Vector3(x_gioihan_trai,this.transform.position.y,this.transform.position.z);
		}
		
		//Thực hiện di chuyển bên phải, nếu giấc dốc leo lên mà bị move đã bị khóa do lý do nào đó thì di chuyển sang trái
		
		if(left == true){
			if(this.transform.position.x < x_gioihan_phai){
				//Thay đổi góc xoay của xe khi di chuyển
				Quaternion bodyRotation = Quaternion.Euler (0f,5f,0); 
				transform.rotation = Quaternion.Slerp(transform.rotation,bodyRotation,Time.deltaTime*5f);
				Quaternion wheelRotation = Quaternion.Euler (0f,-20f,0f);
				wheelNL.rotation = Quaternion.Slerp(transform.rotation,wheelRotation,Time.deltaTime*5f);
				wheelNR.rotation = Quaternion.Slerp(transform.rotation,wheelRotation,Time.deltaTime*5f);
				//Thực hiện di chuyển
				GetComponent<Rigidbody>().velocity = new Vector3(velocity_x,GetComponent<Rigidbody>().velocity.y,speed);
				
			}else if(!checkSlope){
				// Landing exactly on the limit without a slope stops the car there. During a slope
				// reversal it keeps its sideways velocity instead of stopping.
				left = false;
				move = false;
				this.transform.position = new Vector3(x_gioihan_phai,this.transform.position.y,this.transform.position.z);
			}else{
				GetComponent<Rigidbody>().velocity = new Vector3(velocity_x,GetComponent<Rigidbody>().velocity.y,speed);
			
			
			Quaternion slopeRotation = Quaternion.Euler (0f,0f,0);
			transform.rotation = Quaternion.Slerp(transform.rotation,slopeRotation,Time.deltaTime*5f);
			}
		}else{
			//Thực hiện di chuyển bên trái, nếu giấc dốc leo lên mà bị move đã bị khóa do lý do nào đó thì di chuyển sang phải
			if(this.transform.position.x > x_gioihan_trai){
				//Thay đổi góc xoay
				Quaternion bodyRotation = Quaternion.Euler (0f,-5f,0f);
				transform.rotation = Quaternion.Slerp(transform.rotation,bodyRotation,Time.deltaTime*5f);
				Quaternion wheelRotation = Quaternion.Euler (0f,20f,0f);
				wheelNL.rotation = Quaternion.Slerp(transform.rotation,wheelRotation,Time.deltaTime*5f);
				wheelNR.rotation = Quaternion.Slerp(transform.rotation,wheelRotation,Time.deltaTime*5f);
				//Thực hiện di chuyển
				GetComponent<Rigidbody>().velocity = new Vector3(-velocity_x,GetComponent<Rigidbody>().velocity.y,speed);
			}else if(!checkSlope){
				left = true;
				move = false;
				this.transform.position = new Vector3(x_gioihan_trai,this.transform.position.y,this.transform.position.z);
			}else{
				
				GetComponent<Rigidbody>().velocity = new Vector3(velocity_x,GetComponent<Rigidbody>().velocity.y,speed);
			
			
			Quaternion slopeRotation = Quaternion.Euler (0f,0f,0);
			transform.rotation = Quaternion.Slerp(transform.rotation,slopeRotation,Time.deltaTime*5f);
			}
		}
	}

	void OnTriggerEnter(Collider hit){
		if(hit.gameObject.tag == "bullet"){
			Vector3 explosionposition = new Vector3(this.transform.position.x,this.transform.position.y,this.transform.position.z);
			Destroy(hit.gameObject);
			
			// state_hotWeapon is used 1-based, so it must be at least 1 to index damesung.
			hp = hp - MotoState.damesung[MotoState.state_hotWeapon-1];
			if(hp>0){
				// The hit effect is parented to the car so that it travels with it.
				GameObject ob = Instantiate(hieuungno, explosionposition, transform.rotation);
				ob.transform.parent = this.gameObject.transform;
			}else{
				Instantiate(explosion,explosionposition,transform.rotation);
				((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).oto_no();
				((CoinInfo)GameObject.Find("CoinInfo").GetComponent("CoinInfo")).AddHit();
				Destroy(this.gameObject);
			}
		}
	}
	
	public GameObject hieuungno;
	
	
	
	
	private void CheckSlope(){
		
		RaycastHit hit;
		
		// The rays are tried left, center and right, and the first one that hits any collider ends
		// the check, even if that collider is not a slope.
		if(Physics.Raycast(leftCheck.position,transform.forward,out hit,100)){
			if(hit.collider.gameObject.tag == "slope"){
				
				move = true;
				
				// checkSlope latches so that one ramp reverses the car only once. It clears 0.2s
				// after all three rays stop hitting anything.
				if(!checkSlope){
					
					timeToThink = 0.2f;
					
					if(left){
						left = false;
					}else{
						left = true;
					}
					checkSlope = true;
				}
				
			}
		}else if(Physics.Raycast(centerCheck.position,transform.forward,out hit,100)){
			
			if(hit.collider.gameObject.tag=="slope"){
				
				move = true;
				
				if(!checkSlope){
					
					timeToThink = 0.2f;
					
					if(left){
						left = false;
					}else{
						left = true;
					}
					checkSlope = true;
				}
				
			}
		}else if(Physics.Raycast(rightCheck.position,transform.forward,out hit, 100)){
			
			if(hit.collider.gameObject.tag=="slope"){
				//Nếu xe đi đến mock dốc trên mặt đất, thì cho move = true, nếu di chuyển để tránh nhầm lẫn do một vài
				//tình huống xấu xảy ra. Buộc xe sang trái dán colider vào xe phải thì dc chuyển sang phải
				move = true;
				//Xe vấp phải dốc, đổi ngược chiều di chuyển
				if(!checkSlope){
					
					timeToThink = 0.2f;
					
					if(left){
						left = false;
					}else{
						left = true;
					}
					checkSlope = true;
				}
				
			}
		}else if(timeToThink>0){
			//Thinking
			timeToThink -= Time.deltaTime;
			
			if(timeToThink<=0){
				timeToThink = 0f;
				checkSlope = false;
			}
		}
		
	}
	
	void OnCollisionEnter(Collision collision){
		
		if(collision.gameObject.tag == "slope"){
			// After this contact the car passes through the ramp instead of riding it.
			Physics.IgnoreCollision(collision.gameObject.GetComponent<Collider>(),GetComponent<Collider>());
		}
		
	}
	
	public void Reset()
	{
		// The car is removed once it is less than 50 units ahead of the motorcycle in z, or
		// anywhere behind it.
		if(transform.position.z-50<((BikeControler)GameObject.Find("Motorcycle").GetComponent("BikeControler")).transform.position.z)
		{
			Destroy(this.gameObject);
		}
	}
}
