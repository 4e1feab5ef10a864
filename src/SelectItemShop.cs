/*
 * Keeps one shop slot's buy buttons and equip sprite in step with MotoState. Start derives buy and
 * equip from the object's name: coldN and hotN (N 1 to 4) read the weapon arrays and selected
 * weapon, Item1 and Item2 read the Nitro and Blood flags. Unless show is set, it then shows either
 * both buy buttons or the equip sprite. SetBuy writes ownership back to MotoState; SetEquip only
 * swaps the sprite.
 */
using UnityEngine;

public class SelectItemShop : MonoBehaviour {

	public bool buy; //trang thai da mua
	public bool equip; //trang thai dc dung cua vu khi
	public bool show; //trang thai cua panel show thong tin

	public GameObject btBuy1; //button mua bang tien ao
	public GameObject btBuy2; //button mua bang iab


	public GameObject spEquip; //button dui`ng
	// Use this for initialization
	void Start () {

		for(int i=1;i<=4;i++){
			if(gameObject.name == "cold"+i){
				// buy is only ever set true here, so a true value from the inspector stays even
				// when the array holds false.
				if(MotoState.buyColdWeapon[i-1]){
					buy = true;
				}
				if(i == MotoState.state_coldWeapon){
					equip = true;
				}else{
					equip = false;
				}
			}
			
			
			if(gameObject.name == "hot"+i){
				if(MotoState.buyHotWeapon[i-1]){
					buy = true;
				}
				if(i == MotoState.state_hotWeapon){
					equip = true;
				}
				else{
					equip = false;
				}
			}

		}
		
		if(gameObject.name == "Item1"){
			if(MotoState.itemNitro){
				buy = true;
				equip = true;
				SetBuy();
			}
		}
		
	
		if(gameObject.name == "Item2"){
			if(MotoState.itemBlood){
				buy = true;
				equip = true;
				SetBuy();
			}
		}
		

		if(!show){
			if(!buy){
				btBuy1.SetActive(true);
				btBuy2.SetActive(true);
				spEquip.SetActive(false);
			
			}else{
				btBuy1.SetActive(false);
				btBuy2.SetActive(false);
				spEquip.SetActive(true);
				if(equip){
					spEquip.GetComponent<dfSprite>().SpriteName = "nut-equip";
				}else{
					spEquip.GetComponent<dfSprite>().SpriteName = "nut-equip-white";
				}
			}
		}

    }
	
	// Update is called once per frame
	void Update () {

	}

	public void SetBuy(){
        btBuy1.SetActive(false);
		btBuy2.SetActive(false);
		spEquip.SetActive(true);
		if(equip){
		spEquip.GetComponent<dfSprite>().SpriteName = "nut-equip";
		}else{
			spEquip.GetComponent<dfSprite>().SpriteName = "nut-equip-white";
		}

		for(int i=1;i<=4;i++){
			if(gameObject.name == "cold"+i){
				MotoState.buyColdWeapon[i-1] = true;
			}
			
			
			if(gameObject.name == "hot"+i){
				MotoState.buyHotWeapon[i-1] = true;
			}
		}
	}

	/// <summary>
	/// Changes only the sprite; the equip field keeps its value.
	/// </summary>
	public void SetEquip(bool set){
		if(set){
			spEquip.GetComponent<dfSprite>().SpriteName = "nut-equip";
		}else{
			spEquip.GetComponent<dfSprite>().SpriteName = "nut-equip-white";
		}
	}
}
