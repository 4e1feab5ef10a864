/*
 * Restores saved progress into the static fields of MotoState and Thongbao once per application
 * run. The static CheckFirst flag makes every later Start do nothing, so values changed during
 * play are not overwritten when a scene holding this component loads again. Each key is read only
 * if Easy Save reports that it exists; otherwise the field keeps its default. SaveInfo writes back
 * a group of fields chosen by a number, using the same key names and encryption settings as the
 * loads, which is what lets the next run find them.
 */
using UnityEngine;

public class LoadInfo : MonoBehaviour {
	/// <summary>
	/// Static, so it survives scene changes within one run and is false again only after the app
	/// restarts.
	/// </summary>
	public static bool CheckFirst=false;
	// Use this for initialization
	void Start () {
		if (!CheckFirst) {
			CheckFirst = true;
			if(ES2.Exists("checkads"))
			{
				MotoState.check_ads = ES2.Load<bool>("checkads?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("checkfirstplay"))
			{
				MotoState.checkFirstPlay = ES2.Load<bool>("checkfirstplay?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("achistateDistance"))
			{
				Thongbao.stateDistance = ES2.Load<int>("achistateDistance?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("achistateKill"))
			{
				Thongbao.stateKill = ES2.Load<int>("achistateKill?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("achistateNitro"))
			{
				Thongbao.stateNitro = ES2.Load<int>("achistateNitro?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("achistateCoin"))
			{
				Thongbao.stateCoin = ES2.Load<int>("achistateCoin?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			// gold and dola are the two currencies the shop shows; with no saved key a new player
			// keeps MotoState's starting 2000 gold and 0 dola.
			if(ES2.Exists("gold"))
			{
				MotoState.gold = ES2.Load<int>("gold?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("dola"))
			{
				MotoState.dola = ES2.Load<int>("dola?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("soluongkhien"))
			{
				MotoState.soluongkhien = ES2.Load<int>("soluongkhien?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("checkSound"))
			{
				MotoState.check_sound = ES2.Load<bool>("checkSound?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("checkVibrate"))
			{
				MotoState.check_vibrate = ES2.Load<bool> ("checkVibrate?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("itemNitro"))
			{
				MotoState.itemNitro = ES2.Load<bool> ("itemNitro?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("itemBlood"))
			{
				MotoState.itemBlood = ES2.Load<bool> ("itemBlood?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("distance"))
			{
				MotoState.distance = ES2.Load<float> ("distance?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("kill"))
			{
				MotoState.kill = ES2.Load<int> ("kill?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("nitro"))
			{
				MotoState.nitro = ES2.Load<int> ("nitro?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("coin"))
			{
				MotoState.coin = ES2.Load<int> ("coin?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			// Loop bounds match the sizes of MotoState.buyMoto (6), buyColdWeapon and buyHotWeapon
			// (4) and stateDistance (7); a larger bound would throw IndexOutOfRangeException. Each
			// slot has its own key, so a missing key leaves just that slot at its default, e.g.
			// buyMoto[0] stays true.
			for(int i=0;i<6;i++)
			{
				if(ES2.Exists("buyMoto"+i))
				{
					MotoState.buyMoto[i] = ES2.Load<bool>("buyMoto"+i+"?encrypt=true&password=PLACEHOLDER_PASSWORD");
				}
			}
			for(int i=0;i<4;i++)
			{
				if(ES2.Exists("buyColdWeapon"+i))
				{
					MotoState.buyColdWeapon[i] = ES2.Load<bool>("buyColdWeapon"+i+"?encrypt=true&password=PLACEHOLDER_PASSWORD");
				}
			}
			
			for(int i=0;i<4;i++)
			{
				if(ES2.Exists("buyHotWeapon"+i))
				{
					MotoState.buyHotWeapon[i] = ES2.Load<bool>("buyHotWeapon"+i+"?encrypt=true&password=PLACEHOLDER_PASSWORD");
				}
			}

			// Keys stateQuest0 to stateQuest6 fill MotoState.stateDistance, the same array that
			// SaveInfo case 3 writes back under these names.
			for(int i=0;i<7;i++)
			{
				if(ES2.Exists("stateQuest"+i))
				{
					MotoState.stateDistance[i] = ES2.Load<int>("stateQuest"+i+"?encrypt=true&password=PLACEHOLDER_PASSWORD");
					Debug.Log(MotoState.stateDistance[i]+"   "+i);
				}
			}
			// The selected bike and weapons are 1-based numbers that InfoMotor and Vukhi use to
			// pick what to show, so they are restored alongside the ownership flags.
			if(ES2.Exists("stateMoto"))
			{
				MotoState.state_moto = ES2.Load<int>("stateMoto?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("stateColdWeapon"))
			{
				MotoState.state_coldWeapon = ES2.Load<int>("stateColdWeapon?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("stateHotWeapon"))
			{
				MotoState.state_hotWeapon = ES2.Load<int>("stateHotWeapon?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			if(ES2.Exists("highScore"))
			{
				MotoState.highScore = ES2.Load<int>("highScore?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
		}
	}
	
	// Index = 1 la save thong tin xe
	public static void SaveInfo(int index)
	{
		// Groups: 1 is the selected bike, both currencies and bike ownership; 2 is the currencies,
		// selected weapons, shield count, item flags and weapon ownership; 3 is the currencies and
		// the seven quest states; 4 is everything a finished run changes plus sound, vibrate and
		// high score; 5 is sound and vibrate only; 6 is the currencies only; 7 is the ads flag.
		// Any other number saves nothing.
		switch(index)
		{
		case 1:
			
			// Each save replaces the stored value under its key, so a key written by several
			// groups always holds the most recent value.
			ES2.Save(MotoState.state_moto,"stateMoto?encrypt=true&password=PLACEHOLDER_PASSWORD");
			// Luu so coin
			ES2.Save(MotoState.gold,"gold?encrypt=true&password=PLACEHOLDER_PASSWORD");
			// Luu so dola

			ES2.Save(MotoState.dola,"dola?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			for(int i=0;i<6;i++)
			{
				ES2.Save(MotoState.buyMoto[i],"buyMoto"+i+"?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			break;
		case 2:
			ES2.Save(MotoState.gold,"gold?encrypt=true&password=PLACEHOLDER_PASSWORD");
			// Luu so dola
			
			ES2.Save(MotoState.dola,"dola?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.state_coldWeapon,"stateColdWeapon?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.state_hotWeapon,"stateHotWeapon?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.soluongkhien,"soluongkhien?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.itemNitro,"itemNitro?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.itemBlood,"itemBlood?encrypt=true&password=PLACEHOLDER_PASSWORD");

			for(int i=0;i<4;i++)
			{
				ES2.Save(MotoState.buyColdWeapon[i],"buyColdWeapon"+i+"?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			
			for(int i=0;i<4;i++)
			{
				ES2.Save(MotoState.buyHotWeapon[i],"buyHotWeapon"+i+"?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			
			break;
		case 3:
			
			ES2.Save(MotoState.gold,"gold?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.dola,"dola?encrypt=true&password=PLACEHOLDER_PASSWORD");

			for(int i=0;i<7;i++)
			{
				ES2.Save (MotoState.stateDistance[i],"stateQuest"+i+"?encrypt=true&password=PLACEHOLDER_PASSWORD");
			}
			break;
		case 4: // Luu ket qua sau khi choi game over
			ES2.Save(MotoState.gold,"gold?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.dola,"dola?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.soluongkhien,"soluongkhien?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.itemNitro,"itemNitro?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.itemBlood,"itemBlood?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.check_sound,"checkSound?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.check_vibrate,"checkVibrate?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.distance,"distance?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.kill,"kill?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.nitro,"nitro?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.coin,"coin?encrypt=true&password=PLACEHOLDER_PASSWORD");

			ES2.Save(MotoState.highScore,"highScore?encrypt=true&password=PLACEHOLDER_PASSWORD");
			break;
		case 5:
			
			ES2.Save(MotoState.check_sound,"checkSound?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.check_vibrate,"checkVibrate?encrypt=true&password=PLACEHOLDER_PASSWORD");
			break;
		case 6:
			
			ES2.Save(MotoState.gold,"gold?encrypt=true&password=PLACEHOLDER_PASSWORD");
			
			ES2.Save(MotoState.dola,"dola?encrypt=true&password=PLACEHOLDER_PASSWORD");
			break;
		case 7:
			ES2.Save(MotoState.check_ads,"checkads?encrypt=true&password=PLACEHOLDER_PASSWORD");
			break;
		// Achievement counters belong to no group here; Thongbao saves each one itself as its
		// notice fires.
		default:
			break;
		}
		
	}

	// Update is called once per frame
	void Update () {

	}
}
