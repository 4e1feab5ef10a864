/*
 * Holds the game's shared state in static fields that every scene reads and writes directly.
 * LoadInfo fills them from saved data and SaveInfo writes them back, so the values here apply only
 * before anything has been saved.
 */
using UnityEngine;

public class MotoState : MonoBehaviour {

	public static bool checkFirstPlay= true;
	/// <summary>
	/// Selected bike and weapon numbers start at 1, while the bike arrays are indexed from 0, so
	/// bike n uses buyMoto[n-1] and its prices.
	/// </summary>
	public static int state_moto = 1;
	public static int state_coldWeapon = 1;
	public static int state_hotWeapon = 1;
	public static int check_achievement_view = 0;
	public static bool check_ads = true;
	public static string NameScreen = "ShowR";
	/// <summary>
	/// Slot 0 is owned and costs nothing, matching the starting selection of bike 1.
	/// </summary>
	public static bool[] buyMoto = new bool[6]{true,false,false,false,false,false};
	public static int[] costCoinMoto = new int[6]{0,800,2000,5000,11000,20000};
	public static int[] costMoneyMoto = new int[6]{0,20,40,90,150,200};
	public static int[] soluongdan = new int[4]{5,6,7,8};
	public static int[] soluonggay = new int[4]{4,6,6,7};
	public static int[] damegay = new int[4]{5,6,10,11};
	public static int[] damesung = new int[4]{50,75,100,150};
	public static int soluongkhien = 0;
	public static bool check_hien_tip = true;
	public static bool check_sound = true;
	public static bool check_vibrate = true;
	public static bool itemNitro = false;
	public static bool itemBlood = false;
	public static int gold = 2000;
	public static int dola=0;
	public static float distance = 0;
	public static int kill = 0;
	public static int nitro = 0;
	public static int coin = 0;
	public static int highScore = 0;
	public static bool[] buyColdWeapon= new bool[4]{true,false,false,false};
	public static bool[] buyHotWeapon= new bool[4]{true,false,false,false};
	public static int [] stateDistance = new int[7];

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
