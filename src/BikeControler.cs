/*
 * Drives the player's motorbike in a lane-bounded runner by writing the Rigidbody velocity
 * directly each physics step: the forward speed is speed_run plus a speed_bonus that nitro raises
 * and time decays, and the sideways speed comes from device tilt. Update does the per-frame work:
 * the first-run guide steps, nitro recovery, landing detection by downward raycast, tilt leaning,
 * damage from scraping an edge, side raycasts against AI bikes, and the game-over and caught
 * sequences, all keyed on the shared GameOverScrip.state. Trigger and collision callbacks apply
 * pickups, damage and immediate game over. Weapon use runs as coroutines that spend the
 * VukhiControl counts and swap the held weapon.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/// <summary>
/// Every GetComponent&lt;AudioSource&gt;() call below relies on this attribute putting an
/// AudioSource on the object.
/// </summary>
[RequireComponent(typeof(AudioSource))]
public class BikeControler : MonoBehaviour
{
	public GameObject enemy1;
	public GameObject enemy2;
	public GameObject enemy3;
	public GameObject nhanvat;
	/// <summary>
	/// True while the nitro button is held; set by OnButtonDown/OnButtonUp and DownNitro, and
	/// copied into useNitro at the start of every Update.
	/// </summary>
	private bool down;

	//Speed attribute
	public float speed_bonus=0;
	/// <summary>
	/// speed_run is the base forward velocity and speed_bonus is added to it. The bonus reaches
	/// speed_acceleration under nitro, is forced to 50 while descending above y 3, is set to -20 by
	/// a bump and to -speed_run by Reset.
	/// </summary>
	public float speed_run=30;
	public float speed_hor=10;
	public float sloping_y=10;
	public float sloping_z=20;
	public float smooth=5;
	/// <summary>
	/// With these defaults nitro adds 30/2 = 15 to speed_bonus per second until it reaches 30, and
	/// decay removes 30/2 = 15 per second.
	/// </summary>
	public float speed_acceleration=30;
	public float time_to_acceleration=2;
	public float time_to_normal = 2;
	public Image SpeedSlider = null;

	/// <summary>
	/// Nitro phase: 1 raises speed_bonus and spends nitro, 2 only spends nitro, 3 decays
	/// speed_bonus and drops to 0 once the bonus is gone. ButtonNitro starts acceleration only from
	/// 0 or 3.
	/// </summary>
	private int tangtoc;

	/// <summary>
	/// When false, FixedUpdate uses a fixed forward speed of 20 and a negative bonus is not
	/// recovered. CheckFriction clears it and the deceleration timer sets it back.
	/// </summary>
	private bool recovery_velocity = true;

	//Race attribute
	public static float race_left = 61.5f;
	/// <summary>
	/// Lane bounds in world x. FixedUpdate clamps the position to them, and being within 0.4 of
	/// either one counts as scraping in Update.
	/// </summary>
	public static float race_right = 83; 
	public static float race_center = 72;
	
	/// <summary>
	/// Tilt input, set in FixedUpdate, kept in [-1, 1] with a dead zone inside ±0.2; it drives
	/// sideways velocity and the lean angles.
	/// </summary>
	public static float f_hor;
	/// <summary>
	/// Assigned to the Rigidbody centerOfMass in Start, which places the center of mass 2 units
	/// below the pivot.
	/// </summary>
	public Vector3 focus = new Vector3(0, -2f, 0);
	private bool isLand = true;
	private bool isSoar = true;
	/// <summary>
	/// Wheelie state: 0 none, 1 lifting the front for time_boc_dau seconds, 3 a single frame of
	/// Hadau, which sets it back to 0.
	/// </summary>
	private int bocdau = 0;
	public float sloping_x = -50.0f;
	public float c_time_bocdau = 1f;
	private float time_boc_dau = 0f;
	public GameObject taptostart;
	
	public Transform wheelN;
	public Transform wheelB;
	public GameObject bullet;
	public Transform psbullet;

    private float time_antien = 0f;
	public GameObject effect_cophai;
	public GameObject effect_cotrai;
    /// <summary>
    /// Set by the side raycasts in CheckFriction; FixedUpdate zeroes tilt toward the side that is
    /// touching, or in both directions when both flags are set.
    /// </summary>
    bool friction_left = false;
    bool friction_right = false;
    bool deceleration = false;
	float time_deceleration = 0;
    public Transform head;
    public Transform body;
    public Transform tail;
    public Transform left;
    public Transform right;

	public AudioClip sound_shot;
	public AudioClip sound_gay;
	public AudioClip sound_nguoidie;
	public AudioClip sound_netbo;
	public AudioClip sound_vavaovatcan;
	public AudioClip sound_nvchet;
	public AudioClip sound_xeno;
	public AudioClip sound_item;
	/// <summary>
	/// Makes the explosion sound play once per game over; Reset arms it again.
	/// </summary>
	bool check_xeno = true;

	public AudioClip nitro;
    /// <summary>
    /// Game-over slide: for thoigiantruot seconds the bike moves forward at 10, and nvchet gets an
    /// upward speed that starts at lucnguoinga and falls by 5 per second. For the first
    /// time_checklon seconds it also rises 5 per second more.
    /// </summary>
    private float thoigiantruot = 2f;
	private float lucnguoinga = 4f;
	private float time_checklon = 0.25f;
	private bool checklonvong;
	
    #region Nitro
	Vector3 v3_x=new Vector3(0,0,0);


    /// <summary>
    /// Current and maximum nitro. Acceleration spends 8 per second. On the ground it recovers 4 per
    /// second once time_recoveryNitro has run out since the last ButtonNitro call; in the air it
    /// recovers with no delay.
    /// </summary>
    public float nitroPercent = 100;
	public float c_nitroPercent=100;
	float spentNitro = 8;
	float recoveryNitro =4;
	float time_recoveryNitro = 2;

    #endregion
	//HP
	public float hp = 100;
	/// <summary>
	/// Maximum hp; Start may raise it by 15% and Reset restores hp to it.
	/// </summary>
	public float c_hp=100;

	//Gravity
	private bool chamdat = true;

	/// <summary>
	/// Extra vertical velocity added in FixedUpdate; it drops by 0.4 each second while descending
	/// and is set back to 0 on landing.
	/// </summary>
	private float gravity=0;

    public GameObject sung;
    public GameObject gaytrai;
    public GameObject gayphai;
	/// <summary>
	/// True during a stick swing or kick. Update advances time_dapgay at half speed, so the 0.3
	/// threshold means 0.6 real seconds on the right and 0.2 means 0.4 on the left.
	/// </summary>
	private bool check_dapgay = false;
    private float time_dapgay=0;

    public GameObject hieuuungannitroxanh;
	public GameObject hieuungansung;
	public GameObject hieuuungannitrodo;
	public Transform positionEffectNitro;

    /// <summary>
    /// Side of the nearest AI bike found by the 5-unit raycasts: true for right, false for left. It
    /// chooses which hand holds the stick and which strike animation plays.
    /// </summary>
    [SerializeField]
	private bool check_ben_Ai;

    const int GAME_READY = 0;
	const int GAME_PLAY = 1;
	const int GAME_OVER = 2;

    #region attack
    /// <summary>
    /// IsAttacked sets the flag and damage; OnTriggerStay applies them while the bike is inside an
    /// enemy attack zone.
    /// </summary>
    private bool isAttacked=false;
	private int dameEnemy = 0;
	private float timeCheckAttacked=0;
	private float timeAttack=0;
	#endregion

    /// <summary>
    /// Guards the one-time steps of the death and caught sequences; Reset clears it.
    /// </summary>
    private bool dongtacchet;
	private float timeCheckFreeze=0;
    public GameObject nvchet;
    public GameObject nvsong;
    public GameObject hieuung_chayxe;
    public GameObject hieuungnoxe;
    public AudioClip sound_oto_no;
	
	#region Game over
    /// <summary>
    /// Seconds since the game over or catch began. For game over it drives effects until 4, the
    /// explosion at 2, the panel at 6 and check_ad_banner at 7; for a catch the steps come at 1, 7,
    /// 8 and 9.
    /// </summary>
    private float timeShowGameOver = 0;
    public GameObject GameOver;
    public GameObject bg_bicanhsatbat;
	#endregion
    private float thoigiancosat;
	//status attack motor
	public bool attackMotor;
	public GameObject hieuungnitro;
    public GameObject hieuungkhoi;

	#region sử dụng item
	public GameObject hienthi;
	/// <summary>
	/// Last forward velocity written in play. During a catch it is used as the deceleration per
	/// second, so the bike comes to rest in about one second.
	/// </summary>
	private float reduce_velocity;
	/// <summary>
	/// Seconds of shield left while sudungkhien is true; Update counts it down and the shield
	/// blocks damage in OnTriggerStay.
	/// </summary>
	public float thoigianbaove=0;
	public bool sudungkhien;
	public GameObject hieuung_baove;
    public GameObject chetObject;
	#endregion

	//state
	private float yCheckFirstWhenFly = 0;
	/// <summary>
	/// Two height samples from successive airborne frames; comparing them tells StateInFly whether
	/// the bike is rising or falling. A value of 0 means no sample has been taken yet.
	/// </summary>
	private float yCheckSecondWhenFly = 0;
	/// <summary>
	/// Counts landings; while it is above 0, FixedUpdate drops the current vertical velocity from
	/// the velocity it writes, and the count clears after 0.3 seconds.
	/// </summary>
	private int countBounce = 0;
	private float timeCountBounce = 0;

	//value vector
	private Vector3 force;

	//checkanitem
	private bool anitem;
	
	//guide
	public static int stateGuide;
	private float timeGuide;
	public static bool check_ad_banner;
	private bool useNitro;

	// Use this for initialization
	void Start()
	{
        // Resets the per-run flags and hides the effects and panels of the game-over and caught
        // sequences.
        check_xeno = true;
		check_ad_banner = false;
        hieuungnitro.SetActive(false);
        hieuungkhoi.SetActive(true);
        hienthi.SetActive(false);
        bg_bicanhsatbat.SetActive(false);
        hieuung_chayxe.SetActive(false);
        hieuungnoxe.SetActive(false);
        nhanvat.GetComponent<Animation>().CrossFade("ngoi");
        gaytrai.SetActive(false);
        gayphai.SetActive(false);
        // Starts the bike on the lane center, keeping its height and forward position.
        transform.position = new Vector3(race_center, transform.position.y, transform.position.z);
		GetComponent<Rigidbody>().centerOfMass = focus;

		f_hor=0;
		check_ben_Ai = true;
		nvchet.SetActive(false);
		if (MotoState.check_sound)
		{
			GetComponent<AudioSource>().PlayOneShot(sound_netbo);
		}
		GameOverScrip.state = GameOverScrip.GAME_READY;
		// Each bought bonus applies only outside the first play and is consumed. The cast
		// truncates first, so a cap of 100 becomes 115, and 100.9 also becomes 115.
		if (MotoState.itemNitro && !MotoState.checkFirstPlay)
		{
			c_nitroPercent = (int)c_nitroPercent *1.15f;
			MotoState.itemNitro = false;

		}
		if (MotoState.itemBlood && !MotoState.checkFirstPlay)
		{
			c_hp = (int)c_hp*1.15f;
			MotoState.itemBlood = false;
		}
		// Fill hp and nitro only after the possible 15% boosts, so a run starts full.
		hp = c_hp;
		nitroPercent = c_nitroPercent;
		VukhiControl.state = VukhiControl.SUNG;
		hienthi.SetActive(true);
		// The weapon level values are indexed from 1, so level 1 reads the first entry of each
		// load table.
		VukhiControl.dansung = MotoState.soluongdan[MotoState.state_hotWeapon - 1];
		VukhiControl.sogay = MotoState.soluonggay[MotoState.state_coldWeapon - 1];
		// HUD children are found by name: "hinhanh" holds the weapon icon and "soluong" the count
		// label.
		foreach (Transform child in hienthi.transform)
		{
			if (child.name == "hinhanh")
			{
				child.GetComponent<dfSprite>().SpriteName = "13798200-bullet-icon";
				child.GetComponent<dfSprite>().Size = new Vector3(19, 51, 0);
			}
			if (child.name == "soluong")
			{
				child.GetComponent<dfLabel>().Text = "x" + VukhiControl.dansung;
			}
		}
        nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Once;
        sung.SetActive(true);

	}
	public void OnButtonDown()
    {
        down = true;
	}

	public void OnButtonUp()
	{
		down = false;
	}

	// Update is called once per frame
	void Update()
	{
		// A bonus of 35 fills the speed bar halfway; 70 fills it.
		SpeedSlider.fillAmount = speed_bonus / 70;
		if (down )
		{
			checkSoundNitro = true;
			useNitro = true;
		}
		// Releasing nitro moves the phase to 3, so the bonus starts to decay in the next physics
		// step.
		if (!down)
		{
			checkSoundNitro = false;
			useNitro = false;
			tangtoc = 3;
		}
		// First-run tutorial: stateGuide moves 0 to 1 after 1 second and stops time, 1 to 2 on the
		// first nitro press, 2 to 3 after 2 seconds, 3 to 4 and 4 to 5 after 4 more each, stopping
		// time again for the gun press; 6 is set by ButtonGun.
		if (GameOverScrip.state == GameOverScrip.GAME_PLAY && MotoState.checkFirstPlay)
		{
            if (useNitro)
            {
                ButtonNitro();
            }
			if(stateGuide == 0)
			{
				
				timeGuide += Time.deltaTime;
				if (timeGuide >= 1)
				{		
					timeGuide = 0;
					stateGuide = 1;
					// Time stops and the body becomes kinematic so the bike holds still until the
					// first nitro press, where ButtonNitro undoes both.
					Time.timeScale = 0;
					GetComponent<Rigidbody>().isKinematic = true;
					
		
				}
				
			}
			if (stateGuide == 2)
			{
				taptostart.SetActive(false);
				timeGuide += Time.deltaTime;
				if (timeGuide >= 2)
				{
					timeGuide = 0;
					stateGuide = 3;
				}

			}
			if (stateGuide == 3)
			{
				taptostart.SetActive(false);
				timeGuide += Time.deltaTime;
				if (timeGuide >= 4)
				{
					timeGuide = 0;
					stateGuide = 4;

				}
				
				
			}
			if (stateGuide == 4)
			{
				taptostart.SetActive(false);
				timeGuide += Time.deltaTime;
				if (timeGuide >= 4)
				{
					timeGuide = 0;
					stateGuide = 5;
					// Time stops again until the gun button is pressed; ButtonGun restores the
					// time scale and moves the guide to step 6.
					Time.timeScale = 0;
				}
			}
			if (stateGuide == 6)
			{
				taptostart.SetActive(false);
				GameObject.Find("Guide").GetComponent<dfLabel>().Text = "Good job!\nLet's play!";
				timeGuide += Time.deltaTime;
				if(timeGuide >= 2)
				{
					// Ends the guide: the first-play flag is cleared and saved, and the loading
					// scene is faded in.
					GameOverScrip.state = GameOverScrip.GAME_GUIDe;
					MotoState.checkFirstPlay = false;
					ES2.Save(MotoState.checkFirstPlay, "checkfirstplay?encrypt=true&password=PLACEHOLDER_PASSWORD");
                    MotoState.NameScreen = "gameplay";
                    AutoFade.LoadLevel("Loading",0.5f,0.5f,Color.black);
				}
				
			}
		}

        // When the swing or kick timer runs out, the rider goes back to the idle pose for the
        // current weapon and the stick moves to the hand on the side of the last known AI bike.
        if (check_dapgay)
        {
            if (check_ben_Ai)
            {
                time_dapgay += Time.deltaTime*0.5f;
                if (time_dapgay > 0.3f)
                {
                    time_dapgay = 0;
                    check_dapgay = false;
                    nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Loop;
                    if (VukhiControl.state == VukhiControl.CAMTAY)
                    {
                        nhanvat.GetComponent<Animation>().CrossFade("ngoi");
                    }
                    if (VukhiControl.state == VukhiControl.CAMTAY)
                    {
                        nhanvat.GetComponent<Animation>().CrossFade("ngoi");
                    }
                    if (VukhiControl.state == VukhiControl.GAY)
                    {
                        nhanvat.GetComponent<Animation>().CrossFade("camgayphai");
                        gayphai.SetActive(true);
                        gaytrai.SetActive(false);
                    }
                }
            }
            else
            {
                time_dapgay += Time.deltaTime*0.5f;
                if (time_dapgay > 0.2f)
                {
                    time_dapgay = 0;
                    check_dapgay = false;
                    nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Loop;
                    if (VukhiControl.state == VukhiControl.CAMTAY)
                    {
                        nhanvat.GetComponent<Animation>().CrossFade("ngoi");
                    }
                    else
                    {
                        nhanvat.GetComponent<Animation>().CrossFade("camgaytrai");
                    }
                    gayphai.SetActive(false);
                    if (VukhiControl.state == VukhiControl.GAY)
                    {
                        gaytrai.SetActive(true);
                    }
                }
            }
        }
        
		
		// Gameplay runs only in the play state while time is running, so pauses and the frozen
		// guide steps skip all of it.
		if ((GameOverScrip.state == GameOverScrip.GAME_PLAY) && (Time.timeScale != 0))
		{
            if (useNitro)
            {
                ButtonNitro();
            }
            //Sử dụng khiên
            if (sudungkhien)
            {
                if (thoigianbaove > 0)
                {
                    thoigianbaove -= Time.deltaTime;
                    hieuung_baove.SetActive(true);
                }

                else
                {
                    thoigianbaove = 0;
                    sudungkhien = false;
                    hieuung_baove.SetActive(false);
                }
            }
			
            //Tao hiệu ứng chạy nhanh
            if (!isLand&&!isSoar&&stateBonus==1)
            {
                GameObject.Find("Camera").GetComponent<CameraControl>().Bonus(true);


            }
            if (isLand)
            {
                
                stateBonus = 0;
                GameObject.Find("Camera").GetComponent<CameraControl>().Bonus(false);
            }

			// Engine pitch follows speed: with speed_run 30 and a bonus of 30, the pitch is (30 +
			// 15) / 30 = 1.5.
			GetComponent<AudioSource>().pitch = (speed_run + speed_bonus / 2) / speed_run;

			#region Cac trang thai khi nhan vat bay

			// isLand is read above before it is updated here, so the camera checks use the value
			// from the previous frame.
			isLand = CheckLand();
			// After a slope hit, timeCheckFreeze keeps Y unfrozen for 0.3 seconds so the bike can
			// ride up before the ground branch locks it again.
			if (timeCheckFreeze > 0)
			{
				timeCheckFreeze -= Time.deltaTime;
			}
			if (isLand && (timeCheckFreeze <= 0))
			{

				// On plain road a bike at 1.8 or higher is snapped down to 1.64; slopes and
				// bridges keep their height.
				if (chamdat)
				{

					if (transform.position.y >= 1.8f)
					{
						transform.position = new Vector3(transform.position.x, 1.64f, transform.position.z);

					}

				}

				// On the ground Y is frozen so the bike stays on the surface; in the air only
				// rotation is frozen and the bike can move up and down.
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;

				
			}
			if (!isLand)
			{
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;


			}

			if (!isLand)
			{
				if (nitroPercent < c_nitroPercent)
				{
					nitroPercent += Time.deltaTime * recoveryNitro;
				}
				// In the air steering and lean are cut to 30%, and nitro recovers without the
				// ground delay.
				giamtockhitrenko = 0.3f;
				StateInFly();
			}
			else
			{
				giamtockhitrenko = 1;
				gravity = 0;
			}
			#endregion

			if (deceleration)
			{
				time_deceleration -= Time.deltaTime;
				if (time_deceleration <= 0)
				{
					deceleration = false;
					recovery_velocity = true;
				}
			}
			// Wheels spin in proportion to forward speed: at 30 each wheel turns 30 × 50 = 1500
			// degrees per second.
			wheelN.Rotate(GetComponent<Rigidbody>().velocity.z * 50 * Time.deltaTime, 0, 0);
			wheelB.Rotate(GetComponent<Rigidbody>().velocity.z * 50 * Time.deltaTime, 0, 0);

			// A wheelie lifts the front for c_time_bocdau seconds, then state 3 runs Hadau once.
			if (bocdau == 1)
			{
				Bocdau();
				if (time_boc_dau > 0)
				{
					time_boc_dau -= Time.deltaTime;
				}
				else
				{
					bocdau = 3;
				}

			}
			if (bocdau == 3)
			{
				Hadau();
			}
			// Releasing the touch or leaving the ground stops acceleration.
			if (Input.GetMouseButtonUp(0) || isLand == false)
			{
				tangtoc = 3;
			}

			#region Goc quay

			// The lean target scales with tilt: on the ground f_hor 1 gives a yaw of 10 and a roll
			// of -20, and in the air both are cut to 30%.
			if (f_hor < -0.2f)
			{
				Quaternion target = Quaternion.Euler(transform.rotation.x, sloping_y * f_hor * giamtockhitrenko, -1.0f * sloping_z * f_hor * giamtockhitrenko);
				transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);

			}


			else if (f_hor > 0.2f)
			{
				Quaternion target = Quaternion.Euler(transform.rotation.x, sloping_y * f_hor * giamtockhitrenko, -1.0f * sloping_z * f_hor * giamtockhitrenko);
				transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);
			}

			else if (isLand)
			{
				Quaternion target = Quaternion.Euler(transform.rotation.x, 0, 0);
				transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * smooth);
			}
			#endregion

			#region Check đụng gì

			if (time_antien > 0)
			{
				time_antien -= Time.deltaTime;
			}
			// Scraping the right edge on the ground costs 10 hp per second for the first 2 seconds
			// and 30 after that, so 3 seconds costs 20 + 30 = 50. The first play takes no damage.
			if ((transform.position.x > race_right - 0.4f) && (isLand))
			{
				effect_cophai.gameObject.SetActive(true);
				thoigiancosat += Time.deltaTime;
				if (!MotoState.checkFirstPlay)
				{
					if (thoigiancosat < 2)
					{
						hp -= (Time.deltaTime * 10f);
					}
					else
					{
						hp -= (Time.deltaTime * 30f);
					}
				}
				if (hp <= 0)
				{
					hp = 0;
					GetComponent<AudioSource>().pitch = 1;
					if (MotoState.check_sound)
					{
						GetComponent<AudioSource>().PlayOneShot(sound_nvchet);
					}
					GameOverScrip.state = GameOverScrip.GAME_OVER;
				}
				// Scraping also stops acceleration.
				tangtoc = 3;
			}
			else
			{
				effect_cophai.gameObject.SetActive(false);


			}
			// The left edge works the same way and shares the same scrape timer.
			if ((transform.position.x < race_left + 0.4f) && (isLand))
			{
				effect_cotrai.gameObject.SetActive(true);
				thoigiancosat += Time.deltaTime;
				if (!MotoState.checkFirstPlay)
				{
					if (thoigiancosat < 2)
					{
						hp -= (Time.deltaTime * 10f);
					}
					else
					{
						hp -= (Time.deltaTime * 30f);
					}
				}
				if (hp <= 0)
				{
					hp = 0;
					GetComponent<AudioSource>().pitch = 1;
					if (MotoState.check_sound)
					{
						GetComponent<AudioSource>().PlayOneShot(sound_nvchet);
					}
					GameOverScrip.state = GameOverScrip.GAME_OVER;
				}
				tangtoc = 3;

			}
			else
			{
				effect_cotrai.gameObject.SetActive(false);
			}
			// The scrape timer restarts only when neither scrape effect is on; CheckFriction can
			// also turn these effects on.
			if (!effect_cophai.activeInHierarchy && !effect_cotrai.activeInHierarchy)
			{
				thoigiancosat = 0;
			}

			#endregion

            CheckFriction();

			// Ground recovery waits out time_recoveryNitro, which each ButtonNitro call resets to
			// 2, so nitro refills only 2 seconds after the last press.
			if (tangtoc == 0 || tangtoc == 3)
			{
				if (nitroPercent < c_nitroPercent)
				{
					
					if (time_recoveryNitro>0)
					{
						time_recoveryNitro -= Time.deltaTime;
					}
					else
					{
						nitroPercent += Time.deltaTime * recoveryNitro;
					}
				}
			}

			// Falling below y -2 ends the run.
			if (transform.position.y < -2f)
			{
				GetComponent<AudioSource>().pitch = 1;
				if (MotoState.check_sound)
				{
					GetComponent<AudioSource>().PlayOneShot(sound_nvchet);
				}
				GameOverScrip.state = GameOverScrip.GAME_OVER;
			}
        }

        #region Game Over

        // The game-over sequence runs every frame whatever the time scale and plays out on the
        // timeline kept in timeShowGameOver.
        if (GameOverScrip.state == GameOverScrip.GAME_OVER)
        {
            hieuungnitro.SetActive(false);
            hieuungkhoi.SetActive(false);
            hieuung_baove.SetActive(false);
            timeShowGameOver += Time.deltaTime;

            if (timeShowGameOver <= 4)
            {

                hieuung_chayxe.SetActive(true);
            }

            if (timeShowGameOver > 2f && hieuungnoxe != null)
            {
                
                hieuungnoxe.SetActive(true);
            }
            if (timeShowGameOver >= 6)
            {
                GameOver.SetActive(true);


            }
            if (timeShowGameOver >= 2f && check_xeno && MotoState.check_sound)
            {
                GetComponent<AudioSource>().PlayOneShot(sound_xeno);
                check_xeno = false;
            }
			if (timeShowGameOver >= 7)
			{
				if (!check_ad_banner)
				{
					check_ad_banner = true;
				}
			}
            tangtoc = 0;
            // Only the last constraint assignment lasts. Freezing rotation affects only physics,
            // so the direct Slerp toward a toppled pose still turns the bike.
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;

            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;

            Quaternion target2 = Quaternion.Euler(transform.rotation.x, -60, 90);
            transform.rotation = Quaternion.Slerp(transform.rotation, target2, Time.deltaTime * smooth);
            GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation;
            // Done once: the dead rider is unparented so it can be flung on its own, and the live
            // rider is hidden.
            if (!dongtacchet)
            {
                dongtacchet = true;
                nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Once;
                nvchet.SetActive(true);
                nvchet.transform.parent = null;

                nvsong.SetActive(false);
				hp = 0;
            }

        }
        #endregion
		
		
		if(GameOverScrip.state == GameOverScrip.GAME_READY)
			{
				// Before play starts the wheels spin from the fixed start velocity set in
				// FixedUpdate.
				wheelN.Rotate(GetComponent<Rigidbody>().velocity.z * 50 * Time.deltaTime, 0, 0);
				wheelB.Rotate(GetComponent<Rigidbody>().velocity.z * 50 * Time.deltaTime, 0, 0);
			}
         
		#region Catch Player

		
		
		// Caught sequence: after 1 second the bike is frozen in place and the caught animation
		// plays, then the caught background shows at 7 and the panel at 8.
		if (GameOverScrip.state == GameOverScrip.GAME_CATCH)
		{
			hieuung_baove.SetActive(false);
			effect_cophai.gameObject.SetActive(false);
			effect_cotrai.gameObject.SetActive(false);
			if (timeShowGameOver >= 1f)
			{
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
				nhanvat.GetComponent<Animation>().CrossFade("bat");
				nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Once;
			}
			
			timeShowGameOver += Time.deltaTime;
			if (timeShowGameOver >= 7)
			{
				bg_bicanhsatbat.SetActive(true);
			}
			if (timeShowGameOver >= 8)
			{
				GameOver.SetActive(true);
			}
			if (timeShowGameOver >= 9)
			{

				if (!check_ad_banner)
				{
					check_ad_banner = true;
				}
			}

			// Forward speed falls by reduce_velocity each second with x and y held at 0, and the
			// bike turns level quickly.
			if (GetComponent<Rigidbody>().velocity.z > 0)
			{
				GetComponent<Rigidbody>().constraints = (RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePositionX);
				GetComponent<Rigidbody>().velocity = new Vector3(0, 0, GetComponent<Rigidbody>().velocity.z - reduce_velocity * Time.deltaTime);
			}
			else
			{
				GetComponent<Rigidbody>().velocity = new Vector3(0, 0, GetComponent<Rigidbody>().velocity.z);
			}
			if (!dongtacchet)
			{
				dongtacchet = true;
				// The engine sound stops once at the start of a catch.
				GetComponent<AudioSource>().Stop();

			}
			
			Quaternion target = Quaternion.Euler(0, 0, 0);
			transform.rotation = Quaternion.Slerp(transform.rotation, target, Time.deltaTime * 15f);
		}
		#endregion
	}

	/// <summary>
	/// Outside the first play the button always works; during it, it works only at guide step 5 or
	/// 6, and it moves the guide on to step 6.
	/// </summary>
	public void ButtonGun()
	{
		if (!MotoState.checkFirstPlay || (MotoState.checkFirstPlay && (stateGuide == 5|| stateGuide == 6)))
		{
			if (MotoState.checkFirstPlay)
			{
				if (stateGuide == 5 || stateGuide == 6)
				{
					stateGuide = 6;
					
					// Moves the guide hand sprite to a fixed position and clears the guide text as
					// play resumes.
					GameObject.Find("BanTay").GetComponent<dfSprite>().RelativePosition = new Vector2(-100, 680);
					Time.timeScale = 1;
					GameObject.Find("Guide").GetComponent<dfLabel>().Text = string.Empty;
				}
			
			}
			
					
			// The weapon used depends on VukhiControl.state. Only the kick waits for a running
			// swing to finish; the gun and stick start a new coroutine on every press.
			if ((GameOverScrip.state == GameOverScrip.GAME_PLAY) && (Time.timeScale != 0))
			{
				
				if (VukhiControl.state == VukhiControl.SUNG)
				{

					StartCoroutine(Attack());
				}
				if (VukhiControl.state == VukhiControl.GAY)
				{
					StartCoroutine(dapgay());
				}
                if (VukhiControl.state == VukhiControl.CAMTAY&&!check_dapgay)
                {
                    StartCoroutine(Kick());
                }

            }


		}
	}

	/// <summary>
	/// Each call restarts the 2-second ground recovery delay. At guide step 1 it also unfreezes
	/// time and the body and moves the guide to step 2.
	/// </summary>
	public void ButtonNitro()
	{
        time_recoveryNitro = 2;
		if (stateGuide == 1 && MotoState.checkFirstPlay)
		{
			
			Debug.Log("TimeScale 1");
			GetComponent<Rigidbody>().isKinematic = false;
			Time.timeScale = 1;
			timeGuide = 0;
			stateGuide = 2;
		}

		//Tăng tốc độ
		if ((GameOverScrip.state == GameOverScrip.GAME_PLAY) && (Time.timeScale != 0) && isLand && !deceleration)
		{


			// Acceleration starts only from phase 0 or 3 with nitro left and more than 0.4 from
			// both edges. Once phase 1 is set, later calls skip this block while the button is
			// held.
			if ((tangtoc == 0 || tangtoc == 3))
			{
				if (nitroPercent > 0)
				{
					if ((transform.position.x < race_right - 0.4f))
					{
						if ((transform.position.x > race_left + 0.4f))
						{
							tangtoc = 1;

							// The nitro sound and wheelie need more than 5 nitro; checkSoundNitro
							// is cleared so the sound plays once per start.
							if (nitroPercent > 5)
							{
								
								if (MotoState.check_sound && checkSoundNitro)
								{

									GetComponent<AudioSource>().PlayOneShot(nitro);
									checkSoundNitro = false;
								}

								if (bocdau == 0)
								{
									bocdau = 1;
									time_boc_dau = c_time_bocdau;
								}
							}

						}
					}


				}
				
			}

		}

	}
    
	void FixedUpdate()
	{
		#region Check Attack
		// Clears the strike flag when the 0.2-second window set by the strike coroutines runs out.
		if (timeAttack > 0)
		{
			
				timeAttack -= Time.deltaTime;
				if (timeAttack <= 0)
				{
					VukhiControl.Attack = false;
				}
			
			
		}

		#endregion

		if (GameOverScrip.state == GameOverScrip.GAME_READY)
		{
			// Before play the bike rolls forward at a fixed 20.
			force = new Vector3(0, gravity, 20);
			GetComponent<Rigidbody>().velocity = force;
		}


		if (GameOverScrip.state == GameOverScrip.GAME_PLAY)
		{

			// Just after a landing, the bounce counter holds for 0.3 seconds and then clears.
			if (countBounce > 0)
			{
				timeCountBounce += Time.deltaTime;

				if (timeCountBounce >= 0.3f)
				{
					timeCountBounce = 0;
					countBounce = 0;	
				}
				
			}

			//giam toc đồ tu tu
			if (recovery_velocity)
			{
				
				// A negative bonus from a bump recovers at 10 per second, so -20 returns to 0 in 2
				// seconds once recovery_velocity is true again.
				if (speed_bonus < 0)
				{
					speed_bonus += Time.deltaTime *10;
					
					if (speed_bonus >= 0)
					{
						speed_bonus = 0;
					}

				}
			}

			// Acceleration adds 15 per second up to 30, spending 8 nitro per second, so a full
			// ramp costs about 16 nitro.
			if (tangtoc == 1)
			{
				if (speed_bonus < speed_acceleration)
				{
					nitroPercent -= Time.deltaTime * spentNitro;
					speed_bonus += (speed_acceleration / time_to_acceleration) * Time.deltaTime;
                    hieuungnitro.SetActive(true);
                    hieuungkhoi.SetActive(false);

				}
				else
				{
					speed_bonus = speed_acceleration;
				}

			}

			if (tangtoc == 2)
			{
				nitroPercent -= Time.deltaTime * spentNitro;
			}
			// Running out of nitro forces the decay phase.
			if (nitroPercent <= 0)
			{
				nitroPercent = 0;
				tangtoc = 3;
			}
			// Decay removes 15 per second. The phase returns to 0 once the bonus is not positive,
			// which can leave it slightly below 0 until recovery brings it back.
			if (tangtoc == 3)
			{
                hieuungnitro.SetActive(false);
                hieuungkhoi.SetActive(true);
                if (speed_bonus > 0)
				{
					speed_bonus -=(speed_acceleration/time_to_normal) * Time.deltaTime;
				}
				if ((speed_bonus>0)&&(Time.timeScale!=0))
				{
					
				}
				else
				{
					tangtoc = 0;
				}
			}

			// Tilt is scaled by 2.4, so an x tilt of 0.25 gives 0.6 and any tilt past about 0.42
			// reaches the clamp at 1.
			f_hor = Input.acceleration.x * 2.4f;

			#region Giảm độ nhạy phản hồi

			if ((f_hor < 0 && friction_left) || (f_hor > 0 && friction_right) || (friction_left && friction_right))
			{
				f_hor = 0;
			}
			// Dead zone: tilt giving less than 0.2 either way is ignored.
			if (f_hor > -0.2f && f_hor < 0.2f)
			{
				f_hor = 0;
			}
			
			if (f_hor > 1f)
			{
				f_hor = 1f;
			}
			if (f_hor < -1f)
			{
				f_hor = -1f;
			}

			#endregion

			


			//di chuyển nhân vật				
			if (countBounce == 0)
			{
				// For example, on the ground with f_hor 0.5 and speed_hor 10 the sideways velocity
				// is 5, and the forward velocity is 30 plus the bonus, or a fixed 20 while slowed
				// by a bump.
				if (recovery_velocity)
				{
					force = new Vector3(speed_hor * f_hor * giamtockhitrenko, GetComponent<Rigidbody>().velocity.y + gravity, speed_run + speed_bonus);
				}
				else
				{
					force = new Vector3(speed_hor * f_hor * giamtockhitrenko, GetComponent<Rigidbody>().velocity.y + gravity, 20);
				}
			}		
			else
			if (recovery_velocity)
				{
					force = new Vector3(speed_hor * f_hor * giamtockhitrenko, gravity, speed_run + speed_bonus);
				}
				else
				{
					force = new Vector3(speed_hor * f_hor * giamtockhitrenko, gravity, 20);
				}
			GetComponent<Rigidbody>().velocity = force;
			reduce_velocity = GetComponent<Rigidbody>().velocity.z;


			// Near an edge the tilt is zeroed after the velocity has been written, so this affects
			// the lean in Update until the next physics step reads tilt again.
			if (transform.position.x >= race_right - 0.1f || transform.position.x <= race_left + 0.1f)
			{
				f_hor = 0;
			}

			#region Cách ly người xe bằng cứng

			// Hard clamps keep the bike inside the lane and below a height of 43.
			if (transform.position.x > race_right)
			{
				transform.position = new Vector3(race_right, transform.position.y, transform.position.z);
			}

			if (transform.position.x < race_left)
			{
				transform.position = new Vector3(race_left, transform.position.y, transform.position.z);
			}
			if (transform.position.y > 43)
			{
				transform.position = new Vector3(transform.position.x, 43, transform.position.z);
			}
			#endregion

			
		}
		
		if (GameOverScrip.state == GameOverScrip.GAME_OVER)

		{
			// For 2 seconds after game over the bike slides forward at 10 while the dead rider
			// arcs away ahead of it.
			if (thoigiantruot > 0)
			{

				thoigiantruot -= Time.deltaTime;
			
				force = new Vector3(0, 0, 10);
				GetComponent<Rigidbody>().velocity = force;

				nvchet.transform.position += new Vector3(0, 0, 4 * Time.deltaTime);

                // For the first 0.25 seconds the rider gets extra lift and is held upright.
                if (!checklonvong)
                {
                    if (time_checklon > 0)
                    {
                        time_checklon -= Time.deltaTime;
                    }
                    else
                    {
                        checklonvong = true;
                    }
                    Quaternion target2 = Quaternion.Euler(0, 0, 0);

                    nvchet.transform.position += new Vector3(0, 5 * Time.deltaTime, 0);

                    nvchet.transform.rotation = target2;
                }
				

				// The rider's upward speed starts at 4 and falls by 5 per second, so it rises for
				// 0.8 seconds and then falls.
				nvchet.transform.position += new Vector3(0, lucnguoinga * Time.deltaTime, 0);
				lucnguoinga -= Time.deltaTime * 5;
			
			
	
			}
			else
			{
				// Once the slide ends the bike's position is frozen.
				GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition;
			}

		}
	}

	/// <summary>
	/// Scale for steering and lean: 1 on the ground, 0.3 in the air.
	/// </summary>
	float giamtockhitrenko = 1;
	/// <summary>
	/// Turns the pitch toward sloping_x (default -50) at 40% of the usual smoothing rate and blocks
	/// physics rotation while the wheelie lasts.
	/// </summary>
	void Bocdau()
	{
		Quaternion angles = Quaternion.Euler(sloping_x, transform.rotation.y, transform.rotation.z);
		transform.rotation = Quaternion.Slerp(transform.rotation, angles, Time.deltaTime * smooth * 0.4f);
		GetComponent<Rigidbody>().freezeRotation = true;
	}

	/// <summary>
	/// The Slerp rate is so small that the rotation barely changes; what this does is set the
	/// wheelie state back to 0 so the next nitro start can lift the front again.
	/// </summary>
	void Hadau()
	{
		Quaternion angles = Quaternion.Euler(0, transform.rotation.y, transform.rotation.z);
		transform.rotation = Quaternion.Slerp(transform.rotation, angles, Time.deltaTime * smooth * 0.00001f);
		bocdau = 0;
	}

	

    
    
    //Check collision
	void OnTriggerStay(Collider hit)
	{
		// IsAttacked sets timeCheckAttacked to 0, so the damage lands on the next stay callback
		// and clearing isAttacked applies it once per attack. The shield blocks it.
		if (hit.gameObject.tag == "phamvidichtancong")
		{
			if (isAttacked && !sudungkhien)
			{
				if (timeCheckAttacked > 0)
				{
					timeCheckAttacked -= Time.deltaTime;
				}
				else
				{
					isAttacked = false;
					GameObject.Find("Blood").GetComponent<BloodScrip>().SetBlood();
					hp -= dameEnemy;
				
					if (hp <= 0)
					{
						hp = 0f;
						GameOverScrip.state = GameOverScrip.GAME_OVER;				
					}
				}
			}
		}

       

      
    }




	void OnTriggerExit(Collider hit)
	{
		// Leaving the attack zone cancels any pending hit.
		if (hit.gameObject.tag == "phamvidichtancong")
		{
			isAttacked = false;
		}

        // Weapon pickups are removed when the bike leaves them, which also allows the next pickup.
        if (hit.gameObject.tag == "sung")
        {
            anitem = false;
            Destroy(hit.gameObject);
        }

        if (hit.gameObject.tag == "gay")
        {
            anitem = false;
            Destroy(hit.gameObject);
		}


	}

	void OnTriggerEnter(Collider other)
	{
		// Pickups and hazards are ignored once the game is over.
		if (GameOverScrip.state != GameOverScrip.GAME_OVER)
		{
			
			
			if (other.gameObject.tag == "dapmat")
			{
				if (MotoState.check_vibrate)
				{
					Handheld.Vibrate();
				}
				// Each hazard costs 30 hp, so 100 hp takes four hits (10 left after three); 115 hp
				// also takes four.
				hp = hp - 30;
				if (hp <= 0)
				{
					hp = 0;
					GetComponent<AudioSource>().pitch = 1;
					if (MotoState.check_sound)
					{
						GetComponent<AudioSource>().PlayOneShot(sound_nvchet);
					}
					GameOverScrip.state = GameOverScrip.GAME_OVER;
				}
				if (MotoState.check_sound)
				{

					GetComponent<AudioSource>().PlayOneShot(sound_vavaovatcan);
				}

			}
			if (other.gameObject.tag == "coin")
			{
				GameObject.Find("CoinInfo").GetComponent<CoinInfo>().AddCoin();
				if (MotoState.check_sound)
				{

					GetComponent<AudioSource>().PlayOneShot(sound_item);
				}
				Destroy(other.gameObject);
				// Nitro pickups go through the NitroBot component found by name; the pickup effect
				// is parented to the bike so it moves with it.
				time_antien = 0.8f;
			}

			if (other.gameObject.tag == "nitrodo")
			{
				GameObject.Find("nitro").GetComponent<NitroBot>().AddNitro(true);
				if (MotoState.check_sound)
				{

					GetComponent<AudioSource>().PlayOneShot(sound_item);
				}
				Quaternion target2 = Quaternion.Euler(0, 0, 0);
				GameObject b = Instantiate(hieuuungannitrodo, positionEffectNitro.position,target2) as GameObject;
				b.transform.parent = gameObject.transform;
				Destroy(other.gameObject);
				time_antien = 0.8f;

			}
			if (other.gameObject.tag == "nitroxanh")
			{
				GameObject.Find("nitro").GetComponent<NitroBot>().AddNitro(false);
				if (MotoState.check_sound)
				{

					GetComponent<AudioSource>().PlayOneShot(sound_item);
				}

				Quaternion target2 = Quaternion.Euler(0, 0, 0);
				GameObject b = Instantiate(hieuuungannitroxanh, positionEffectNitro.position, target2) as GameObject;
				b.transform.parent = gameObject.transform;
				Destroy(other.gameObject);
				time_antien = 0.8f;
			}
			if (other.gameObject.tag == "sung")
			{
                // anitem keeps one pickup from being handled more than once before OnTriggerExit
                // clears it. Ammo is added to the current count here, while Start sets it.
                if (!anitem)
                {
                    anitem = true;
                    Quaternion target2 = Quaternion.Euler(0, 0, 0);
                    GameObject b = Instantiate(hieuungansung, positionEffectNitro.position, target2) as GameObject;
                    b.transform.parent = gameObject.transform;
                    if (MotoState.check_sound)
                    {

                        GetComponent<AudioSource>().PlayOneShot(sound_item);
                    }
                    time_antien = 0.8f;
                    VukhiControl.state = VukhiControl.SUNG;
                    hienthi.SetActive(true);
                    VukhiControl.dansung += MotoState.soluongdan[MotoState.state_hotWeapon - 1];
                    foreach (Transform child in hienthi.transform)
                    {
                        if (child.name == "hinhanh")
                        {
                            child.GetComponent<dfSprite>().SpriteName = "13798200-bullet-icon";
                            child.GetComponent<dfSprite>().Size = new Vector3(19, 51, 0);
                        }
                        if (child.name == "soluong")
                        {
                            child.GetComponent<dfLabel>().Text = "x" + VukhiControl.dansung;
                        }
                    }
                    nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Once;
                    nhanvat.GetComponent<Animation>().CrossFade("bansung");
                    sung.SetActive(true);
                    gaytrai.SetActive(false);
                    gayphai.SetActive(false);
                }
			}
			if (other.gameObject.tag == "gay")
			{
                if (!anitem)
                {
                    // Picking up a stick hides the gun and puts the stick in the hand on the side
                    // of the last known AI bike.
                    anitem = true;
                    Quaternion target2 = Quaternion.Euler(0, 0, 0);
                    GameObject b = Instantiate(hieuungansung, positionEffectNitro.position, target2) as GameObject;
                    b.transform.parent = gameObject.transform;
                    sung.SetActive(false);
                    if (check_ben_Ai)
                    {
                        gayphai.SetActive(true);
                        gaytrai.SetActive(false);
                        nhanvat.GetComponent<Animation>().CrossFade("camgayphai");
                    }
                    else
                    {
                        gayphai.SetActive(false);
                        nhanvat.GetComponent<Animation>().CrossFade("camgaytrai");
                        gaytrai.SetActive(true);
                    }

                    if (MotoState.check_sound)
                    {

                        GetComponent<AudioSource>().PlayOneShot(sound_item);
                    }

                    time_antien = 0.8f;

                    VukhiControl.state = VukhiControl.GAY;
                    hienthi.SetActive(true);
                    VukhiControl.sogay += MotoState.soluonggay[MotoState.state_coldWeapon - 1];
                    foreach (Transform child in hienthi.transform)
                    {
                        if (child.name == "hinhanh")
                        {
                            child.GetComponent<dfSprite>().SpriteName = "icongay";
                            child.GetComponent<dfSprite>().Size = new Vector3(33, 62, 0);
                        }
                        if (child.name == "soluong")
                        {
                            child.GetComponent<dfLabel>().Text = "x" + VukhiControl.sogay;
                        }
                    }

                    nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Loop;
                }
			}



		}
	}




	//Check collision
	void OnCollisionEnter(Collision hit)
	{
        // Hitting an enemy ends the run unless the bike is at least 3 units above it; during a
        // catch it is ignored.
        if (hit.gameObject.tag == "enemyPolice" || hit.gameObject.tag == "enemy")
        {
            if ((transform.position.y - hit.transform.position.y) < 3)
            {
                if (GameOverScrip.state != GameOverScrip.GAME_CATCH)
                {
                    GetComponent<AudioSource>().pitch = 1;
					if (MotoState.check_sound)
					{

						GetComponent<AudioSource>().PlayOneShot(sound_nvchet);
					}
					GameOverScrip.state = GameOverScrip.GAME_OVER;
                }

            }
        }

		// A barrier costs 30 hp and removes the nitro phase and all speed bonus at once.
		if (hit.gameObject.tag == "barrier")
		{
			if (MotoState.check_vibrate)
			{
				Handheld.Vibrate();
			}
			hp = hp - 30;
			if (hp <= 0)
			{
				hp = 0;
				GetComponent<AudioSource>().pitch = 1;
				if (MotoState.check_sound)
				{

					GetComponent<AudioSource>().PlayOneShot(sound_nvchet);
				}
				GameOverScrip.state = GameOverScrip.GAME_OVER;
			}
			tangtoc = 0;
			speed_bonus = 0;
			if (MotoState.check_sound)
			{

				GetComponent<AudioSource>().PlayOneShot(sound_vavaovatcan);
			}
		}
		// Touching a slope leaves Y unfrozen for 0.3 seconds so Update does not lock the height
		// while the bike climbs.
		if (hit.gameObject.tag == "slope")
		{

			timeCheckFreeze = 0.3f;

			GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotation;
                        
		}

		
	}

    /// <summary>
    /// Fires one bullet and updates the count label, then after 0.3 seconds, if ammo has run out,
    /// switches to the stick when any are left and to bare hands otherwise.
    /// </summary>
    public IEnumerator Attack()
    {
        nhanvat.GetComponent<Animation>().CrossFade("bansung");
        nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Once;
        sung.SetActive(true);


		VukhiControl.dansung -= 1;
		foreach (Transform child in hienthi.transform)
		{

			if (child.name == "soluong")
			{
				child.GetComponent<dfLabel>().Text = "x" + VukhiControl.dansung;
			}
		}

		if (MotoState.check_sound)
			GetComponent<AudioSource>().PlayOneShot(sound_shot);
		Instantiate(bullet, psbullet.transform.position, bullet.transform.rotation);
		yield return new WaitForSeconds(0.3f);
		if (VukhiControl.dansung <= 0)
		{
			VukhiControl.dansung = 0;
			if (VukhiControl.sogay <= 0)
			{
				VukhiControl.sogay = 0;
				VukhiControl.state = VukhiControl.CAMTAY;

				hienthi.SetActive(false);
                sung.SetActive(false);
                nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Loop;
                nhanvat.GetComponent<Animation>().CrossFade("ngoi");
			}
			else
			{
                sung.SetActive(false);
                if (check_ben_Ai)
                {
                    gayphai.SetActive(true);
                    gaytrai.SetActive(false);
                    nhanvat.GetComponent<Animation>().CrossFade("camgayphai");
                }
                else
                {
                    gayphai.SetActive(false);
                    nhanvat.GetComponent<Animation>().CrossFade("camgaytrai");

                    gaytrai.SetActive(true);
                }
                time_antien = 0.8f;
                nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Loop;
                VukhiControl.state = VukhiControl.GAY;
                foreach (Transform child in hienthi.transform)
                {
                    if (child.name == "hinhanh")
                    {
                        child.GetComponent<dfSprite>().SpriteName = "icongay";
                        child.GetComponent<dfSprite>().Size = new Vector3(33, 62, 0);                   
                    }
                    if (child.name == "soluong")
                    {
                        child.GetComponent<dfLabel>().Text = "x" + VukhiControl.sogay;
                    }
                }
			}

		}		
	}



    
    /// <summary>
    /// Spends one stick and starts the swing on the side of the last known AI bike. After 0.3
    /// seconds the strike flag opens for 0.2 seconds, the window FixedUpdate closes.
    /// </summary>
    IEnumerator dapgay()
    {
		if(MotoState.check_sound)
        GetComponent<AudioSource>().PlayOneShot(sound_gay);
		
		

		VukhiControl.sogay -= 1;
		foreach (Transform child in hienthi.transform)
		{

			if (child.name == "soluong")
			{
				child.GetComponent<dfLabel>().Text = "x" + VukhiControl.sogay;
			}
		}


		check_dapgay = true;
		attackMotor = true;
		if (check_ben_Ai)
		{
			gayphai.SetActive(true);
			gaytrai.SetActive(false);
			nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Once;
			nhanvat.GetComponent<Animation>().CrossFade("danhgayphai");
		}
		else
		{
			gayphai.SetActive(false);
			gaytrai.SetActive(true);
			nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Once;
			nhanvat.GetComponent<Animation>().CrossFade("danhgaytrai");
		}
		yield return new WaitForSeconds(0.3f);
		VukhiControl.Attack = true;
		timeAttack = 0.2f;

        // With no sticks left the rider switches to bare hands when ammo is also out; otherwise it
        // switches to the gun and the ammo is set to a full load for the current weapon level.
        if (VukhiControl.sogay <= 0)
        {
			VukhiControl.sogay = 0;
            if (VukhiControl.dansung <= 0)
            {
                VukhiControl.dansung = 0;
				VukhiControl.state = VukhiControl.CAMTAY;

				hienthi.SetActive(false);
                gayphai.SetActive(false);
				gaytrai.SetActive(false);
                nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Loop;
				nhanvat.GetComponent<Animation>().CrossFade("ngoi");
            }
            else
            {
                time_antien = 0.8f;
                VukhiControl.state = VukhiControl.SUNG;
				hienthi.SetActive(true);
				VukhiControl.dansung = MotoState.soluongdan[MotoState.state_hotWeapon - 1];
				foreach(Transform child in hienthi.transform)
				{
					if (child.name == "hinhanh")
					{
						child.GetComponent<dfSprite>().SpriteName = "13798200-bullet-icon";
						child.GetComponent<dfSprite>().Size = new Vector3(19, 51, 0);
					}
					if (child.name == "soluong")
					{
						child.GetComponent<dfLabel>().Text = "x" + VukhiControl.dansung;
					}
				}
                sung.SetActive(true);
                gaytrai.SetActive(false);
                gayphai.SetActive(false);
                nhanvat.GetComponent<Animation>().CrossFade("camsung");
                nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Once;
            }
        }
    }
    #region Check friction
    /// <summary>
    /// Forward rays of length 1 from head, left and right find an AI bike ahead: the bonus drops to
    /// -20 and the speed stays at 20 for 1 second.
    /// </summary>
    void CheckFriction()
    {
        RaycastHit hit;
		if (Physics.Raycast(head.position, transform.forward, out hit, 1))
		{
			if (hit.collider.gameObject.tag == "motorAI")
			{
				recovery_velocity = false;
				deceleration = true;
				tangtoc = 0;
				speed_bonus = -20f;
				time_deceleration = 1f;
				hieuungnitro.SetActive(false);
			}

		}
		if (Physics.Raycast(left.position, transform.forward, out hit, 1))
		{
			if (hit.collider.gameObject.tag == "motorAI")
			{
				recovery_velocity = false;
				deceleration = true;
				tangtoc = 0;
				speed_bonus = -20f;
				time_deceleration = 1f;
				hieuungnitro.SetActive(false);
			}

		}
		if (Physics.Raycast(right.position, transform.forward, out hit, 1))
		{
			if (hit.collider.gameObject.tag == "motorAI")
			{
				recovery_velocity = false;
				deceleration = true;
				tangtoc = 0;
				speed_bonus = -20f;
				time_deceleration = 1f;
				hieuungnitro.SetActive(false);
			}

		}
        // Side checks try head, then body, then tail, and stop at the first ray that hits
        // anything; a flag is set only when that hit is an AI bike or police. Each flag clears
        // only when all three rays miss.
        if (Physics.Raycast(head.position, new Vector3(1, 0, 0), out hit, 1))
        {
            if (hit.collider.gameObject.tag == "motorAI")
            {
                effect_cophai.gameObject.SetActive(true);
                friction_right = true;
			
			}
            if (hit.collider.gameObject.tag == "police")
            {
                effect_cophai.gameObject.SetActive(true);
                friction_right = true;
			}

        }
		else
            if (Physics.Raycast(body.position, new Vector3(1, 0, 0), out hit, 1))
            {
                if (hit.collider.gameObject.tag == "motorAI")
                {
                    effect_cophai.gameObject.SetActive(true);
                    friction_right = true;
				
				}
                if (hit.collider.gameObject.tag == "police")
                {
                    effect_cophai.gameObject.SetActive(true);
                    friction_right = true;
				
				}

        }
		else if (Physics.Raycast(tail.position, new Vector3(1, 0, 0), out hit, 1))
            {
                if (hit.collider.gameObject.tag == "motorAI")
                {
                    effect_cophai.gameObject.SetActive(true);
                    friction_right = true;
				
				}
                if (hit.collider.gameObject.tag == "police")
                {
                    effect_cophai.gameObject.SetActive(true);
                    friction_right = true;
				
				}

        }
        else
        {
            friction_right = false;
        }

        if (Physics.Raycast(head.position, new Vector3(-1, 0, 0), out hit, 1))
        {
            if (hit.collider.gameObject.tag == "motorAI")
            {
                effect_cotrai.gameObject.SetActive(true);
                friction_left = true;
			}
			if (hit.collider.gameObject.tag == "police")
			{
				effect_cotrai.gameObject.SetActive(true);
				friction_left = true;
			}
		}
        else
		if (Physics.Raycast(body.position, new Vector3(-1, 0, 0), out hit, 1))
        {
            if (hit.collider.gameObject.tag == "motorAI")
            {
                effect_cotrai.gameObject.SetActive(true);
                friction_left = true;
			
			}
            if (hit.collider.gameObject.tag == "police")
            {
                effect_cotrai.gameObject.SetActive(true);
                friction_left = true;
			}
        }
        else
		if (Physics.Raycast(tail.position, new Vector3(-1, 0, 0), out hit, 1))
        {
            if (hit.collider.gameObject.tag == "motorAI")
            {
                effect_cotrai.gameObject.SetActive(true);
                friction_left = true;
			}
			if (hit.collider.gameObject.tag == "police")
			{
				effect_cotrai.gameObject.SetActive(true);
				friction_left = true;
			}

        }
        else
        {
            friction_left = false;
        }



		// The longer 5-unit rays find which side an AI bike is on; when they all miss, the
		// matching friction flag is cleared as well.
		if (Physics.Raycast(head.position, new Vector3(1, 0, 0), out hit, 5))
		{
			if (hit.collider.gameObject.tag == "motorAI")
			{
				check_ben_Ai = true;
			}

		}
		else
			if (Physics.Raycast(body.position, new Vector3(1, 0, 0), out hit, 5))
		{
			if (hit.collider.gameObject.tag == "motorAI")
			{
				check_ben_Ai = true;
			}
		}
		else if (Physics.Raycast(tail.position, new Vector3(1, 0, 0), out hit, 5))
		{
			if (hit.collider.gameObject.tag == "motorAI")
			{
				check_ben_Ai = true;
			}
		}
		else
		{
			friction_right = false;
		}

		if (Physics.Raycast(head.position, new Vector3(-1, 0, 0), out hit, 5))
		{
			if (hit.collider.gameObject.tag == "motorAI")
			{
				check_ben_Ai = false;
			}

		}
		else if (Physics.Raycast(body.position, new Vector3(-1, 0, 0), out hit, 5))
		{
			if (hit.collider.gameObject.tag == "motorAI")
			{
				check_ben_Ai = false;
			}
		}
		else if (Physics.Raycast(tail.position, new Vector3(-1, 0, 0), out hit, 5))
		{
			if (hit.collider.gameObject.tag == "motorAI")
			{
				check_ben_Ai = false;
			}
		}
		else
		{
			friction_left = false;
		}
	}
    #endregion


    #region Check Land
    /// <summary>
    /// A downward ray of 2.2 from the body counts road, slope or bridge as ground; chamdat records
    /// whether it was road. isLand still holds the previous frame here, so a landing from the air
    /// adds one bounce.
    /// </summary>
    bool CheckLand()
    {
        RaycastHit hit;

        if (Physics.Raycast(body.position, new Vector3(0, -1, 0), out hit, 2.2f))
        {
            if (hit.collider.gameObject.tag == "road" || hit.collider.gameObject.tag == "slope" || hit.collider.gameObject.tag == "bridge")
            {
                if (hit.collider.gameObject.tag == "road")
                {
                    chamdat = true;
                }
                else
                {
                    chamdat = false;
                }
				if(!isLand)
				{
					countBounce ++;
				}
				
                return true;
			}
        }
        else
        {
            return false;
        }

        return false;
    }
    #endregion
    #region stateInFly

    /// <summary>
    /// Compares the height in successive airborne frames: rising pitches the nose up toward -40 and
    /// a climb faster than 30 arms the camera bonus, while falling pitches toward 20, sets the
    /// bonus to 50 above y 3 and makes gravity stronger.
    /// </summary>
    void StateInFly()
    {
		
        if (yCheckFirstWhenFly == 0)
			{
				yCheckFirstWhenFly = transform.position.y;
			}
			else if(yCheckSecondWhenFly == 0)
		{
			yCheckSecondWhenFly = transform.position.y;
			if (yCheckSecondWhenFly > yCheckFirstWhenFly)
			{
                isSoar = true;
			}
			else if (yCheckSecondWhenFly < yCheckFirstWhenFly)
			{
                isSoar = false;
			}
				
        }
		
		else
		{
			yCheckFirstWhenFly = yCheckSecondWhenFly;
			yCheckSecondWhenFly = transform.position.y;
            if (yCheckSecondWhenFly > yCheckFirstWhenFly)
            {
                isSoar = true;
            }
            else if (yCheckSecondWhenFly < yCheckFirstWhenFly)
            {
                isSoar = false;
            }
        }
        
        if (isSoar)
        {
			
            if (GetComponent<Rigidbody>().velocity.y > 30)
            {

                stateBonus = 1;
				
			}
            
            Quaternion target2 = Quaternion.Euler(-40, transform.rotation.y, transform.rotation.z);
            transform.rotation = Quaternion.Slerp(transform.rotation, target2, Time.deltaTime * smooth * 0.6f);
        }
        else
        {
            
            if (transform.position.y > 3)
            {
                speed_bonus = 50;
            }

            gravity -= Time.deltaTime * 0.4f;

            Quaternion target2 = Quaternion.Euler(20, transform.rotation.y, transform.rotation.z);
            transform.rotation = Quaternion.Slerp(transform.rotation, target2, Time.deltaTime * smooth * 0.6f);
        }
    }
    #endregion

    /// <summary>
    /// Set to 1 by a climb faster than 30; landing sets it back to 0.
    /// </summary>
    int stateBonus=0;
	public int getTangToc()
	{
		return tangtoc;
	}

	/// <summary>
	/// Records a hit to apply in OnTriggerStay; a later call before then replaces the damage.
	/// </summary>
	public void IsAttacked(int dame)
	{
		isAttacked = true;
		dameEnemy = dame;
		timeCheckAttacked = 0;
	}

	#region Nitro
	/// <summary>
	/// Adds nitro up to the cap: 90 + 20 with a cap of 100 gives 100.
	/// </summary>
	public void AddNitro(int numb)
	{
		if (nitroPercent + numb > c_nitroPercent)
		{
			nitroPercent = c_nitroPercent;
		}
		else
		{
			nitroPercent += numb;
		}

	}

	/// <summary>
	/// Bare-hand strike: spends nothing, hides both sticks and opens the same 0.3-second delayed,
	/// 0.2-second strike window as the stick swing.
	/// </summary>
	IEnumerator Kick()
	{
        if(MotoState.check_sound)
            GetComponent<AudioSource>().PlayOneShot(sound_gay);



        check_dapgay = true;
        attackMotor = true;
        if (check_ben_Ai)
        {
			gayphai.SetActive(false);
			gaytrai.SetActive(false);
			nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Once;
			nhanvat.GetComponent<Animation>().CrossFade("dapphai");
        }
        else
        {
			gayphai.SetActive(false);
			gaytrai.SetActive(false);
			nhanvat.GetComponent<Animation>().wrapMode = WrapMode.Once;
			nhanvat.GetComponent<Animation>().CrossFade("daptrai");
        }
        yield return new WaitForSeconds(0.3f);
        VukhiControl.Attack = true;
        timeAttack = 0.2f;
    }
    #endregion
    
	public void oto_no()
    {
		if(MotoState.check_sound)
        GetComponent<AudioSource>().PlayOneShot(sound_oto_no);
        
    }
	/// <summary>
	/// Returns the last velocity written to the Rigidbody.
	/// </summary>
	public Vector3 GetForce()
	{
		return force;
	}

	
	
	/// <summary>
	/// Restarts the bike after a game over. The bonus is set to -speed_run, so forward speed starts
	/// at 0 and recovers at 10 per second, which takes 3 seconds with speed_run 30.
	/// </summary>
	public void Reset()
    {
        check_xeno = true;
        checklonvong = false;
        thoigiantruot = 2f;
        lucnguoinga = 4f;
        time_checklon = 0.25f;
        nhanvat.GetComponent<Animation>().Stop();
        hieuungnitro.SetActive(false);
        hieuungkhoi.SetActive(true);
        bg_bicanhsatbat.SetActive(false);
        hieuung_chayxe.SetActive(false);
        hieuungnoxe.SetActive(false);
        f_hor = 0;
        tangtoc = 0;
        speed_bonus = -speed_run;
        hp = c_hp;
        nitroPercent = c_nitroPercent;
        timeShowGameOver = 0;
        dongtacchet = false;

        // A bike that fell below y 0 is placed 100 units further ahead; otherwise it returns to
        // the lane center at height 1.6.
        if (transform.position.y > 0)
        {
            transform.position = new Vector3(race_center, 1.6f, transform.position.z);
        }
        else
        {
            transform.position = new Vector3(race_center, 1.6f, transform.position.z + 100);
        }


        Vector3 finalPos = new Vector3(race_center, transform.position.y + 6.5f, transform.position.z - 15);


        // Moves only part of the way toward a point 6.5 up and 15 back, a 5 × deltaTime fraction,
        // about 0.08 at 60 frames per second.
        transform.position = Vector3.Lerp(transform.position, finalPos, 5 * Time.deltaTime);


        hieuung_chayxe.SetActive(false);
        // The dead rider was unparented at game over, so a new one is made from chetObject and
        // attached to the rider again.
        Destroy(nvchet);
        nvchet = Instantiate(chetObject, new Vector3(0, 0, 0), Quaternion.Euler(0f, 0f, 0f)) as GameObject;
        nvchet.transform.parent = nhanvat.transform;
        nvchet.transform.localPosition = new Vector3(0.01681543f, 2.9633389f, 0.0113649f);
        nvchet.transform.localRotation = Quaternion.Euler(0f, 188.2788f, 0f);
        nvchet.SetActive(false);
		nvsong.SetActive(true);
        nvsong.transform.parent.localRotation = Quaternion.Euler(0, 0, 0);
        nvsong.transform.parent.localPosition = new Vector3(0.2795124f, -1.207538f, -0.6422979f);
        //sung
        sung.transform.localPosition = new Vector3(1.31457f, -4.371178f, -0.5496286f);
        sung.transform.localRotation = Quaternion.Euler(38.94184f, 353.4563f, 299.8703f);

        //gay trai
        gaytrai.transform.localPosition = new Vector3(1.32787f, 5.421763f, 6.987458f);
        gaytrai.transform.localRotation = Quaternion.Euler(38.94184f, 353.4563f, 299.8703f);

        //gay phai
        gayphai.transform.localPosition = new Vector3(12.29623f, 19.27298f, 35.39985f);
        gayphai.transform.localRotation = Quaternion.Euler(27.48526f, 353.3386f, 238.746f);
        // Weapon visuals and the idle pose are rebuilt from VukhiControl.state, with the stick
        // hand chosen from the last known AI side.
        if (VukhiControl.state == VukhiControl.SUNG)
        {
            sung.SetActive(true);
            gayphai.SetActive(false);
            gaytrai.SetActive(false);
        }
        else if (VukhiControl.state == VukhiControl.GAY)
        {
            if (check_ben_Ai)
            {
                nhanvat.GetComponent<Animation>().CrossFade("camgayphai");
                sung.SetActive(false);
                gayphai.SetActive(true);
                gaytrai.SetActive(false);
            }
            else
            {
                nhanvat.GetComponent<Animation>().CrossFade("camgaytrai");
				sung.SetActive(false);
				gayphai.SetActive(false);
				gaytrai.SetActive(true);
			}
        }
        else
        {
            nhanvat.GetComponent<Animation>().CrossFade("ngoi");
            sung.SetActive(false);
			gayphai.SetActive(false);
			gaytrai.SetActive(false);

		}
		

	}

    /// <summary>
    /// Sending the app to the background during play, outside the first play, stops time and opens
    /// the pause state.
    /// </summary>
    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
			
			if (Time.timeScale != 0 && GameOverScrip.state == GameOverScrip.GAME_PLAY)
			{
				if (!MotoState.checkFirstPlay)
				{
					Time.timeScale = 0;
					GameObject.Find("PauseControl").GetComponent<PauseScrip>().state = 1;
				}
			}

		}
    }

	/// <summary>
	/// True while held; ButtonNitro plays the nitro sound only when it is set and then clears it.
	/// </summary>
	bool checkSoundNitro;
	/// <summary>
	/// Sets the held state, the nitro request and the sound flag together in one call.
	/// </summary>
	public void DownNitro(bool value)
	{
		checkSoundNitro = value;
		useNitro = value;
		down = value;
	}
}
