/*
 * Streams a looping road of four segments past the object this is on. Each Update keeps the
 * background ahead at z + 410 and moves any segment left 4800 behind forward by 16000. It also
 * spawns pickups at fixed distance steps. Then, from where the object sits relative to each
 * segment, it picks the background material, the race_vong marker, state_map and which segments
 * stay active.
 */
using UnityEngine;

public class MapControl : MonoBehaviour {
	public GameObject map1, map2, map3, map4;
	public GameObject nitrodo,nitroxanh,taxi,xebus,moto_enemy,inova,sung,gay ;
	private float x_coin,x_barrie ,x_nitro,x_sung,x_map1;
	/// <summary>
	/// Number of the segment whose window the object last entered; it sets the background height on
	/// the next frame.
	/// </summary>
	public static int state_map =1;
	public GameObject bg;
	public Material bg_rung,bg_thanhpho,bg_samac, bg_bien;
	public GameObject race_vong1,race_vong2,race_vong3,race_vong4;
	// Use this for initialization
	void Start () {
		// Outside the first play, the coin, nitro and sung thresholds start at -70, so each spawns
		// on the first Update, and the barrier threshold starts at 0.
		if (!MotoState.checkFirstPlay) {
			x_barrie = 0;
			x_coin = -70;
			x_nitro = -70;
			x_sung = -70;
			x_map1 = 0;
		}
			map1.SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
		// The background is not moved during GAME_CATCH or GAME_OVER. Its height is 65 above for
		// map 1, 40 for maps 2 and 4, and 20 for map 3.
		if (GameOverScrip.state != GameOverScrip.GAME_CATCH && GameOverScrip.state != GameOverScrip.GAME_OVER) {
				if (state_map == 1) {
						bg.transform.position = new Vector3 (bg.transform.position.x, transform.position.y + 65, transform.position.z + 410);
				}
				if (state_map == 2 || state_map == 4) {
						bg.transform.position = new Vector3 (bg.transform.position.x, transform.position.y + 40, transform.position.z + 410);
				}
				if (state_map == 3) {
						bg.transform.position = new Vector3 (bg.transform.position.x, transform.position.y + 20, transform.position.z + 410);
				}
		}
		// With four segments, the 16000 jump equals four of the 4000 lengths the window checks
		// below use. For example, map1 at z 0 moves to 16000 once the object passes 4800.
		if (transform.position.z > map1.transform.position.z + 4800) {
				map1.transform.position = new Vector3 (map1.transform.position.x, map1.transform.position.y
		                                    , map1.transform.position.z + 16000);
		}
		if (transform.position.z > map2.transform.position.z + 4800) {
				map2.transform.position = new Vector3 (map2.transform.position.x, map2.transform.position.y
		                                    , map2.transform.position.z + 16000);
		}
		if (transform.position.z > map3.transform.position.z + 4800) {
				map3.transform.position = new Vector3 (map3.transform.position.x, map3.transform.position.y
		                                    , map3.transform.position.z + 16000);
		}
		if (transform.position.z > map4.transform.position.z + 4800) {
				map4.transform.position = new Vector3 (map4.transform.position.x, map4.transform.position.y
		                                    , map4.transform.position.z + 16000);
		}

		// Each threshold fires once and then moves ahead by its interval: 1000 for coins, 800 for
		// barriers, and 1200 each for nitro and sung. If a frame crosses more than one step, one
		// spawn happens per frame until the threshold catches up.
		if (!MotoState.checkFirstPlay) {
			if (transform.position.z > x_coin) {
					creat_coin ();
					x_coin = x_coin + 1000;
			}
			if (transform.position.z > x_barrie) {
					creat_barrie ();
					x_barrie = x_barrie + 800;
			}
			if (transform.position.z > x_nitro) {
					creatNitro ();
					x_nitro = x_nitro + 1200;
			}
			if (transform.position.z > x_sung) {
				creatsung();
				x_sung = x_sung + 1200;
			}
		}

		// creat_Map1 runs once per 16000, the length of a full loop.
		if (transform.position.z > x_map1) {
			creat_Map1();
			x_map1 = x_map1 + 16000;
		}

		// Each segment has a window: map1 from 600 before to 3000 in, map2 from 1000 before to
		// 3500 in, and map3 and map4 from 500 before to 3500 in. With map1 at 0 and map2 at 4000,
		// map1 holds until 3000 and map2 from 3000 to 7500. Where windows overlap, the later check
		// wins, since each one sets the material and state_map in turn.
		if (this.transform.position.z >= map1.transform.position.z - 600) { 
			if (this.transform.position.z < map1.transform.position.z + 4000 - 1000) {
				bg.GetComponent<Renderer>().material = bg_thanhpho;
				race_vong1.transform.position = new Vector3(race_vong1.transform.position.x,race_vong1.transform.position.y,transform.position.z + 405);
				race_vong1.SetActive(true);
				race_vong2.SetActive(false);
				race_vong3.SetActive(false);
				race_vong4.SetActive(false);
				state_map =1;
				// Once the object is 500 into this segment, the one before it is hidden; map1
				// hides map4 to close the loop.
				if(this.transform.position.z >= map1.transform.position.z + 500){
					map4.SetActive(false);
				}
				map1.SetActive(true);
			} 
		}
		if (this.transform.position.z >= map2.transform.position.z - 1000) {
			if (this.transform.position.z < map2.transform.position.z + 4000 - 500) {
				bg.GetComponent<Renderer>().material = bg_rung;
				race_vong2.transform.position = new Vector3(race_vong2.transform.position.x,race_vong2.transform.position.y,transform.position.z + 400);
				race_vong2.SetActive(true);
				race_vong3.SetActive(false);
				race_vong4.SetActive(false);
				race_vong1.SetActive(false);
				state_map =2;
				if(this.transform.position.z >= map2.transform.position.z + 500){
					map1.SetActive(false);
				}
				map2.SetActive(true);
			} 
		}
		if (this.transform.position.z >= map3.transform.position.z - 500) {
			if (this.transform.position.z < map3.transform.position.z + 4000 - 500) {
				bg.GetComponent<Renderer>().material = bg_bien;
				race_vong3.transform.position = new Vector3(race_vong3.transform.position.x,race_vong3.transform.position.y,transform.position.z + 400);
				race_vong3.SetActive(true);
				race_vong1.SetActive(false);
				race_vong2.SetActive(false);
				race_vong4.SetActive(false);
				state_map =3;
				if(this.transform.position.z >= map3.transform.position.z + 500){
					map2.SetActive(false);
				}
				map3.SetActive(true);
			}
		}
		if (this.transform.position.z >= map4.transform.position.z - 500) {
			if (this.transform.position.z < map4.transform.position.z + 4000 - 500) {
				bg.GetComponent<Renderer>().material = bg_samac;
				race_vong4.transform.position = new Vector3(race_vong4.transform.position.x,race_vong4.transform.position.y,transform.position.z + 400);
				race_vong4.SetActive(true);
				race_vong1.SetActive(false);
				race_vong2.SetActive(false);
				race_vong3.SetActive(false);
				state_map =4;
				if(this.transform.position.z >= map4.transform.position.z + 500){
					map3.SetActive(false);
				}
				map4.SetActive(true);
			} 
		}

    }

	void creat_Map1(){
		// Random.Range with two ints excludes the maximum, so x is 62 to 74. nitrodo goes 995
		// ahead and gay 1112 ahead.
		Instantiate(nitrodo,
		            new Vector3(Random.Range(62,75), 30.101946f, this.transform.position.z + 995.31f),
		            nitrodo.transform.rotation);
		Instantiate(gay,
		            new Vector3(Random.Range(62,75), 28.101946f, this.transform.position.z + 1112),
		            gay.transform.rotation);
	}
	void creat_coin(){
		int i = Random.Range (1, 4);
	}

	void creat_barrie(){
	}

	/// <summary>
	/// Puts one pickup at z_cau and y 19: nitrodo or nitroxanh at even odds, both with nitrodo's
	/// rotation. x is 65 to 79.
	/// </summary>
	void creat_coin_cau(float z_cau){
		int i = Random.Range (1, 3);
		if (i == 1) {
			Instantiate (nitrodo,
			             new Vector3 (Random.Range (65, 80), 19, z_cau),
			             nitrodo.transform.rotation);
		} else {
			Instantiate (nitroxanh,
			             new Vector3 (Random.Range (65, 80), 19, z_cau),
			             nitrodo.transform.rotation);
		}
		int z = Random.Range (1, 4);
	}
	
	/// <summary>
	/// Range(1, 3) yields 1 or 2, giving nitrodo or nitroxanh at even odds, 800 ahead at y 6.
	/// </summary>
	void creatNitro(){
		int a = Random.Range (1, 3);
		if (a == 1) {
			Instantiate (nitrodo,
			             new Vector3 (Random.Range (65, 80), 6, this.transform.position.z + 800),
			             nitrodo.transform.rotation);
		} else {
			Instantiate (nitroxanh,
			             new Vector3 (Random.Range (65, 80), 6, this.transform.position.z + 800),
			             nitrodo.transform.rotation);
		}
	}
	/// <summary>
	/// Uses the same coin flip between sung and gay, placed 400 ahead at y 4.
	/// </summary>
	void creatsung(){
		int a = Random.Range (1, 3);
		if (a == 1) {
			Instantiate (sung,
			             new Vector3 (Random.Range(65,80), 4, this.transform.position.z + 400),
			             sung.transform.rotation);
		} else {
			Instantiate (gay,
			             new Vector3 (Random.Range(65,80), 4, this.transform.position.z  + 400),
			             gay.transform.rotation);
		}
	}
	/// <summary>
	/// Lays a fixed pattern of 13 vehicles from 50 to 1922 ahead: 3 xebus, 2 taxi, 3 inova and 5
	/// moto_enemy. The float ranges here include 80.9.
	/// </summary>
	void creat_enemy(){
		Instantiate(xebus,
		            new Vector3(Random.Range(64,80.9f),4,this.transform.position.z + 200),
		            xebus.transform.rotation);
		Instantiate(xebus,
		            new Vector3(Random.Range(64,80.9f),4,this.transform.position.z + 800),
		            xebus.transform.rotation);
		Instantiate(xebus,
		            new Vector3(Random.Range(64,80.9f),4,this.transform.position.z + 1700),
		            xebus.transform.rotation);
		Instantiate(taxi,
		            new Vector3(Random.Range(63.2f,80.9f),4,this.transform.position.z + 550),
		            taxi.transform.rotation);
		Instantiate(taxi,
		            new Vector3(Random.Range(63.2f,80.9f),4,this.transform.position.z + 1150),
		            taxi.transform.rotation);
		Instantiate(inova,
		            new Vector3(Random.Range(63.2f,80.9f),4,this.transform.position.z + 350),
		            inova.transform.rotation);
		Instantiate(inova,
		            new Vector3(Random.Range(63.2f,80.9f),4,this.transform.position.z + 950),
		            inova.transform.rotation);
		Instantiate(inova,
		            new Vector3(Random.Range(63.2f,80.9f),4,this.transform.position.z + 1350),
		            inova.transform.rotation);
		Instantiate(moto_enemy,
		            new Vector3(Random.Range(63.2f,80.9f),4,this.transform.position.z + 50),
		            moto_enemy.transform.rotation);
		Instantiate(moto_enemy,
		            new Vector3(Random.Range(63.2f,80.9f),4,this.transform.position.z + 490),
		            moto_enemy.transform.rotation);
		Instantiate(moto_enemy,
		            new Vector3(Random.Range(63.2f,80.9f),4,this.transform.position.z + 922),
		            moto_enemy.transform.rotation);
		Instantiate(moto_enemy,
		            new Vector3(Random.Range(63.2f,80.9f),4,this.transform.position.z + 1322),
		            moto_enemy.transform.rotation);
		Instantiate(moto_enemy,
		            new Vector3(Random.Range(63.2f,80.9f),4,this.transform.position.z + 1922),
		            moto_enemy.transform.rotation);
	}
}
