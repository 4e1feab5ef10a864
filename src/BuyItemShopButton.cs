/*
 * Handles clicks on a shop screen: buying items and weapons with the two balances held in
 * MotoState (dola and gold), equipping weapons, and moving to other scenes. Each frame it also
 * refreshes the shield count label from MotoState.soluongkhien. A purchase deducts from the static
 * balance, then updates SelectItemShop components on the button's parent or on named scene objects
 * so their buy and equip visuals match. When a balance is too low, naptien switches the UI to a
 * top-up mode through ButtonShowShop.itemIAB, ShopShowItem.hien and the "nen" sprite's ZOrder.
 * ButtonShowShop.index 1 to 4 means cold weapons, 5 to 8 hot weapons.
 */
using UnityEngine;

public class BuyItemShopButton : MonoBehaviour {

	// Use this for initialization
	void  Start () {

	}
	
	// Update is called once per frame
	void  Update () {
        // Because this runs every frame, the label follows soluongkhien wherever it changes;
        // GameObject.Find returns null if no active object has this name, and the chained
        // GetComponent call then throws.
        GameObject.Find("Soluongkhien").GetComponent<dfLabel>().Text = "x " + MotoState.soluongkhien;
	}

	public void  OnClick ( dfControl  control ,   dfMouseEventArgs  mouseEvent  ){
		// FreeCoin only plays the click sound; no balance is touched.
		if( control.name == "FreeCoin"){
			((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
		}

        // Shields stack: each purchase adds one to soluongkhien, unlike Nitro and Blood, which are
        // single boolean flags.
        if (control.name == "BuyShieldDola")
        {
            ((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
            // A shield costs 5 dola; for example 7 dola becomes 2 and the count rises by one,
            // while 4 dola goes to naptien with nothing deducted.
            if (MotoState.dola >= 5)
            {
                MotoState.soluongkhien++;
                MotoState.dola -= 5;
            }
            else
            {
                naptien();
            }
        }
        else if (control.name == "BuyShieldGold")
        {
            ((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
            // The gold price is 200; the balance is checked before deducting, so it cannot go
            // below zero here.
            if (MotoState.gold >= 200)
            {
                MotoState.soluongkhien++;
                MotoState.gold -= 200;
            }
            else
            {
                naptien();
            }
        }
        else if (control.name == "BuyNitroDola") {
			((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
			// Nitro is bought once: the flag is set and this button is disabled so the same click
			// cannot charge again.
			if(MotoState.dola >=1){
				MotoState.itemNitro = true;
				gameObject.GetComponent<dfButton>().IsEnabled = false;
				MotoState.dola --;

				// equip is set before SetBuy because SetBuy reads it to choose the "nut-equip"
				// sprite rather than the white one.
				transform.parent.GetComponent<SelectItemShop>().equip = true;
				transform.parent.GetComponent<SelectItemShop>().SetBuy();
			}else{
				naptien();
			}
		}else if(control.name == "BuyNitroGold"){
			((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
			if(MotoState.gold>=200){

				MotoState.itemNitro = true;
				gameObject.GetComponent<dfButton>().IsEnabled = false;
                MotoState.gold -= 200;

				transform.parent.GetComponent<SelectItemShop>().equip = true;
				transform.parent.GetComponent<SelectItemShop>().SetBuy();
			}else{
				naptien();
			}
		}else if(control.name == "BuyBloodDola"){
			((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
			if(MotoState.dola >=1){
				MotoState.itemBlood = true;
				gameObject.GetComponent<dfButton>().IsEnabled = false;
				MotoState.dola --;

				transform.parent.GetComponent<SelectItemShop>().equip = true;
				transform.parent.GetComponent<SelectItemShop>().SetBuy();
			}else{
				naptien();
			}
		}else if(control.name == "BuyBloodGold"){
			((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
			if(MotoState.gold>=200){

				MotoState.itemBlood = true;
				gameObject.GetComponent<dfButton>().IsEnabled = false;
                MotoState.gold -= 200;

				transform.parent.GetComponent<SelectItemShop>().equip = true;
				transform.parent.GetComponent<SelectItemShop>().SetBuy();
			}else{
				naptien();
			}
		}else if(control.name == "Muavang"){
			// Both Muavang and Muatien act only while ShopShowItem.hien is true; otherwise the
			// click does nothing at all.
			if(ShopShowItem.hien){
				((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
				
				// The price comes from the parent slot's name; a name not listed, such as cold1 or
				// hot1, leaves gia at 0, so the check below passes and nothing is deducted.
				int gia = 0;
				string namevukhi = string.Empty;
				switch(transform.parent.name){
					case "cold2":
					gia = 1000;
					namevukhi="riu";
					break;
					case "cold3":
					gia = 4000;
					namevukhi = "bua";
					break;
					case "cold4":
					gia = 7000;
					namevukhi="kiem";
					break;
					case "hot2":
					gia = 3000;
					namevukhi="sung2";
					break;
					case "hot3":
					gia = 6000;
					namevukhi="sung3";
					break;
					case "hot4":
					gia = 10000;
					namevukhi="sung4";
					break;
				}
				
				// For example 5000 gold on cold3 pays 4000 and leaves 1000; SetBuy then records
				// ownership and Equip selects the weapon.
				if(MotoState.gold>=gia){
					MotoState.gold-= gia;
					transform.parent.GetComponent<SelectItemShop>().SetBuy();
					Equip();	
				}else{
					if (ButtonShowShop.itemIAB == 0 && !ShopShowItem.hien) 
						GameObject.Find ("Close").GetComponent<ButtonShowShop> ().Close ();
					naptien();
				}
			}
			
		}else if(control.name == "Muatien"){
			if(ShopShowItem.hien){
				((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();

				// Same slot names as the gold table, priced in dola; for example hot4 costs 150
				// dola against 10000 gold.
				int gia = 0;
				string namevukhi = string.Empty;
				switch(transform.parent.name){
					case "cold2":
					gia = 20;
					namevukhi="riu";
					break;
					case "cold3":
					gia = 70;
					namevukhi = "bua";
					break;
					case "cold4":
					gia = 140;
					namevukhi="kiem";
					break;
					case "hot2":
					gia = 30;
					namevukhi="sung2";
					break;
					case "hot3":
					gia = 80;
					namevukhi="sung3";
					break;
					case "hot4":
					gia = 150;
					namevukhi="sung4";
					break;
				}
				
				if(MotoState.dola >= gia){
					MotoState.dola -= gia;
					transform.parent.GetComponent<SelectItemShop>().SetBuy();
					Equip();
				}
				else{
					if (ButtonShowShop.itemIAB == 0 && !ShopShowItem.hien) 
						GameObject.Find ("Close").GetComponent<ButtonShowShop> ().Close ();
					naptien();
				}
			}
		}
		
		else if(control.name == "MuavangShow"){
			((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
			int gia =0;
			// The price is read back from the shown label text with commas removed, so "1,000"
			// parses as 1000; any other non-numeric text makes int.Parse throw FormatException.
			string gvshow = GameObject.Find("GiavangShow").GetComponent< dfLabel >().Text.Replace(",", string.Empty);
			gia = int.Parse(gvshow);
			
			if(MotoState.gold>=gia){
				MotoState.gold-= gia;
				// "View" holds the detail panel's SelectItemShop, so the panel switches to its
				// owned look before the matching grid slot is updated.
				GameObject.Find("View").GetComponent<SelectItemShop>().SetBuy();
				EquipShow();
				
				// Index 1 to 4 maps to cold1 to cold4 and 5 to 8 to hot(index - 4); for example
				// index 6 names "hot2".
				if(ButtonShowShop.index <= 4){
					GameObject.Find("cold"+ButtonShowShop.index).GetComponent<SelectItemShop>().SetBuy();
					string tempStr = "cold"+ButtonShowShop.index;
					// Every sibling of the slot is visited and only the one whose name matches
					// gets the equipped sprite; each sibling must carry a SelectItemShop or
					// GetComponent yields null and the call throws.
					foreach(Transform tf in GameObject.Find("cold"+ButtonShowShop.index).transform.parent){
						if(tf.name == tempStr){
							tf.GetComponent<SelectItemShop>().SetEquip(true);
						}
						else{
							tf.GetComponent<SelectItemShop>().SetEquip(false);
						}
					}
				}
				else{
					GameObject.Find("hot"+(ButtonShowShop.index - 4)).GetComponent<SelectItemShop>().SetBuy();
					string tempStr = "hot"+(ButtonShowShop.index - 4);
					foreach(Transform tf in GameObject.Find("hot"+(ButtonShowShop.index - 4)).transform.parent){
						if(tf.name == tempStr){
							tf.GetComponent<SelectItemShop>().SetEquip(true);
						}
						else{
							tf.GetComponent<SelectItemShop>().SetEquip(false);
						}
					}
				}
			}else{
				// Unlike the Muavang branch, Close runs here whenever the balance is short.
				GameObject.Find ("Close").GetComponent<ButtonShowShop> ().Close ();
				naptien();
			}
		}
		
		else if(control.name == "MuatienShow"){
			((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
			int gia =0;
			// Same flow as MuavangShow, but the price label is GiatienShow and the balance is
			// dola.
			string gvshow = GameObject.Find("GiatienShow").GetComponent< dfLabel >().Text.Replace(",", string.Empty);
			gia = int.Parse(gvshow);
			
			if(MotoState.dola>=gia){
				MotoState.dola-= gia;
				GameObject.Find("View").GetComponent<SelectItemShop>().SetBuy();
				EquipShow();
				
				if(ButtonShowShop.index <= 4){
					GameObject.Find("cold"+ButtonShowShop.index).GetComponent<SelectItemShop>().SetBuy();
					string tempStr = "cold"+ButtonShowShop.index;
					foreach(Transform tf in GameObject.Find("cold"+ButtonShowShop.index).transform.parent){
						if(tf.name == tempStr){
							tf.GetComponent<SelectItemShop>().SetEquip(true);
						}
						else{
							tf.GetComponent<SelectItemShop>().SetEquip(false);
						}
					}
				}
				else{
					GameObject.Find("hot"+(ButtonShowShop.index - 4)).GetComponent<SelectItemShop>().SetBuy();
					string tempStr = "hot"+(ButtonShowShop.index - 4);
					foreach(Transform tf in GameObject.Find("hot"+(ButtonShowShop.index - 4)).transform.parent){
						if(tf.name == tempStr){
							tf.GetComponent<SelectItemShop>().SetEquip(true);
						}
						else{
							tf.GetComponent<SelectItemShop>().SetEquip(false);
						}
					}
				}
			}else{
                GameObject.Find("Close").GetComponent<ButtonShowShop>().Close();
				naptien();
			}
		}
		
		else if(control.name == "EquipShow"){
			((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
			// Equips an already owned detail item without any payment, then updates the sprites of
			// the grid slot and its siblings.
			EquipShow();
			
			if(ButtonShowShop.index <= 4){
				string tempStr = "cold"+ButtonShowShop.index;
				foreach(Transform tf in GameObject.Find("cold"+ButtonShowShop.index).transform.parent){
					if(tf.name == tempStr){
						tf.GetComponent<SelectItemShop>().SetEquip(true);
					}
					else{
						tf.GetComponent<SelectItemShop>().SetEquip(false);
					}
				}
			}
			else{
				string tempStr = "hot"+(ButtonShowShop.index - 4);
				foreach(Transform tf in GameObject.Find("hot"+(ButtonShowShop.index - 4)).transform.parent){
					if(tf.name == tempStr){
						tf.GetComponent<SelectItemShop>().SetEquip(true);
					}
					else{
						tf.GetComponent<SelectItemShop>().SetEquip(false);
					}
				}
			}

		}else if(control.name == "Equip"){
			((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
			Equip();
		}
		//bt on shop
		else if(control.name == "Bt_naptien"){
			// Sets BackScrip.state to 1, then records in itemIAB whether the detail view was open
			// (1) or not (2) before hiding it.
			GameObject.Find("Back").GetComponent<BackScrip>().state = 1;
			if(ButtonShowShop.itemIAB == 0 && !ShopShowItem.hien)
				GameObject.Find("Close").GetComponent<ButtonShowShop>().Close();
			((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();

			if(ShopShowItem.hien){
				ButtonShowShop.itemIAB = 1;
			}else{
				ButtonShowShop.itemIAB = 2;
			}

			ShopShowItem.hien = false;
			GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 8;
		}
		else if(control.name == "Bt_go"){
			// Each navigation button saves with LoadInfo.SaveInfo(2) before fading out; Bt_go and
			// Bt_back both load "Loading" and differ only in MotoState.NameScreen.
			LoadInfo.SaveInfo(2);
			((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
			MotoState.NameScreen = "gameplay";
			AutoFade.LoadLevel ("Loading", 0.5f, 0.5f, Color.black);
		}
		else if(control.name == "Bt_back"){
			LoadInfo.SaveInfo(2);
			((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
			MotoState.NameScreen = "ShowR";
			AutoFade.LoadLevel ("Loading", 0.5f, 0.5f, Color.black);
		}else if(control.name == "Bt_achievement")
        {
            LoadInfo.SaveInfo(2);
            ((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
            // check_achievement_view is set before the Achievement scene loads, so it is in place
            // when that scene starts.
            MotoState.check_achievement_view = 3;
			AutoFade.LoadLevel ("Achievement", 0.5f, 0.5f, Color.black);
		}
    }

	/// <summary>
	/// Maps the parent slot's name to a weapon number, for example "hot3" sets state_hotWeapon to
	/// 3, then marks that slot alone as equipped among its siblings; an unlisted name changes
	/// neither state but still runs the sibling loop.
	/// </summary>
	void Equip(){
		switch(transform.parent.name){
			case "cold1":
			MotoState.state_coldWeapon = 1;
			break;
			case "cold2":
			MotoState.state_coldWeapon = 2;
			break;
			case "cold3":
			MotoState.state_coldWeapon = 3;
			break;
			case "cold4":
			MotoState.state_coldWeapon = 4;
			break;
			case "hot1":
			MotoState.state_hotWeapon = 1;
			break;
			case "hot2":
			MotoState.state_hotWeapon = 2;
			break;
			case "hot3":
			MotoState.state_hotWeapon = 3;
			break;
			case "hot4":
			MotoState.state_hotWeapon = 4;
			break;
		}

		string tempStr = transform.parent.name;
		foreach(Transform tf in transform.parent.parent){
			if(tf.name == tempStr){
				tf.GetComponent<SelectItemShop>().SetEquip(true);
			}
			else{
				tf.GetComponent<SelectItemShop>().SetEquip(false);
			}
		}
	}

	/// <summary>
	/// Marks ownership and selection from ButtonShowShop.index: index 7 sets buyHotWeapon[2] and
	/// state_hotWeapon 3, index 2 sets buyColdWeapon[1] and state_coldWeapon 2; index must be at
	/// least 1 or the array access throws.
	/// </summary>
	void EquipShow(){
		if(ButtonShowShop.index <= 4){
			MotoState.buyColdWeapon[ButtonShowShop.index - 1] = true;
			MotoState.state_coldWeapon = ButtonShowShop.index;
		}
		else
		{
			MotoState.buyHotWeapon[ButtonShowShop.index - 5] = true;
			MotoState.state_hotWeapon = ButtonShowShop.index - 4;
		}
		GameObject.Find("EquipShow").GetComponent<dfSprite>().SpriteName = "nut-equip";
	}

	void BuyGold(){

	}

	/// <summary>
	/// Switches to top-up mode: itemIAB becomes 1 if the detail view was open, otherwise 2, and for
	/// index 1 to 8 the matching large preview object is deactivated; the detail view is then
	/// hidden and "nen" raised to ZOrder 8.
	/// </summary>
	void naptien(){
		((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
		if(ShopShowItem.hien){
			ButtonShowShop.itemIAB = 1;
		}else{
			ButtonShowShop.itemIAB = 2;
			switch(ButtonShowShop.index){
				case 1:
					GameObject.Find("BigTick").SetActive(false);
					break;
				case 2:
					GameObject.Find("BigAxe").SetActive(false);
					break;
				case 3:
					GameObject.Find("BigHerm").SetActive(false);
					break;
				case 4:
					GameObject.Find("BigSword").SetActive(false);
					break;
				case 5:
					GameObject.Find("BigGun1").SetActive(false);
					break;
				case 6:
					GameObject.Find("BigGun2").SetActive(false);
					break;
				case 7:
					GameObject.Find("BigGun3").SetActive(false);
					break;
				case 8:
					GameObject.Find("BigGun4").SetActive(false);
					break;
			}
		}
		ShopShowItem.hien = false;
		GameObject.Find("nen").GetComponent<dfSprite>().ZOrder = 8;
	}
}
