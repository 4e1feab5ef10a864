/*
 * Handles clicks in a shop that sells eight weapons, four of each kind. A click on ShowN opens the
 * detail panel for item N, unless another item is already open. It records N in the static index,
 * and shows either the equip button or the buy buttons with fixed price text, depending on
 * MotoState ownership. Close hides the panel parts, allows the next item to open, and may hide the
 * large preview picked by index. ShopShowItem.hien is the shared flag that keeps only one item
 * open at a time.
 */
using UnityEngine;

public class ButtonShowShop : MonoBehaviour {

		public GameObject item;
		public GameObject nen;
		public GameObject muavang;
		public GameObject muatien;
		public GameObject equip;
		public GameObject setlanh;
		public GameObject setnong;
		/// <summary>
		/// Close hides the large preview only while itemIAB is 0.
		/// </summary>
		public static int itemIAB=0;
		/// <summary>
		/// Item number 1 to 8 of the open panel. Items 1-4 map to buyColdWeapon slots 0-3, and
		/// items 5-8 map to buyHotWeapon slots 0-3.
		/// </summary>
		public static int index=1;
		void Start () {
		
		}
		
		void Update () {
		
		}
		/// <summary>
		/// Each ShowN branch runs only while ShopShowItem.hien is true and sets it to false, so no
		/// second item opens until Close sets it back.
		/// </summary>
		public void OnClick (dfControl control, dfMouseEventArgs mouseEvent) {		
				if(control.name=="Show1" && ShopShowItem.hien)
				{
						((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
						ShopShowItem.hien=false;
						item.SetActive(true);
						index=1;
						nen.SetActive(true);
						// setlanh is shown only for items 2-4 and setnong only for items 6-8.
						// Items 1 and 5 show neither.
						setlanh.SetActive(false);
						setnong.SetActive(false);
						// An owned item hides both buy buttons and shows equip. The sprite is
						// "nut-equip" when state_coldWeapon equals this item's number and the
						// white variant otherwise.
						if(MotoState.buyColdWeapon[0])
						{
								muatien.SetActive(false);
								muavang.SetActive(false);
								equip.SetActive(true);
								if(MotoState.state_coldWeapon==1)
								{
										equip.GetComponent<dfSprite>().SpriteName="nut-equip";
								}else
										equip.GetComponent<dfSprite>().SpriteName="nut-equip-white";
						}else
						{
								muavang.SetActive(true);
								muatien.SetActive(true);
								// The prices are fixed strings written per item, not read from any
								// data.
								GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text="142";
								GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text="500";
								equip.SetActive(false);
						}
						GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="Wooden Sticks";
						// Cold weapon names are placed at (83,40).
						GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition=new Vector3(83f,40f,0f);
				}	
				if(control.name=="Show2" && ShopShowItem.hien)
				{
						((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
						ShopShowItem.hien=false;
						item.SetActive(true);
						index=2;
						nen.SetActive(true);
						setlanh.SetActive(true);
						setnong.SetActive(false);
						if(MotoState.buyColdWeapon[1])
						{
								muatien.SetActive(false);
								muavang.SetActive(false);
								equip.SetActive(true);
								if(MotoState.state_coldWeapon==2)
								{
										equip.GetComponent<dfSprite>().SpriteName="nut-equip";
								}else
										equip.GetComponent<dfSprite>().SpriteName="nut-equip-white";
						}else{
								muavang.SetActive(true);
								muatien.SetActive(true);
								GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text="1,000";
								GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text="20";
								equip.SetActive(false);
						}
						GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="Legendary King Climbing Axes";
						GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition=new Vector3(83f,40f,0f);
				}	
				if(control.name=="Show3" && ShopShowItem.hien)
				{
						((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
						ShopShowItem.hien=false;
						item.SetActive(true);
						index=3;
						nen.SetActive(true);
						setlanh.SetActive(true);
						setnong.SetActive(false);
						if(MotoState.buyColdWeapon[2])
						{
								muatien.SetActive(false);
								muavang.SetActive(false);
								equip.SetActive(true);
								if(MotoState.state_coldWeapon==3)
								{
										equip.GetComponent<dfSprite>().SpriteName="nut-equip";
								}else
										equip.GetComponent<dfSprite>().SpriteName="nut-equip-white";
						}else{
								muavang.SetActive(true);
								muatien.SetActive(true);
								GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text="4,000";
								GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text="70";
								equip.SetActive(false);
						}
						GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="Thor Lightning Hammer";
						GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition=new Vector3(83f, 40f,0f);
				}	
				if(control.name=="Show4" && ShopShowItem.hien)
				{
						((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
						ShopShowItem.hien=false;
						item.SetActive(true);
						index=4;
						nen.SetActive(true);
						setlanh.SetActive(true);
						setnong.SetActive(false);
						if(MotoState.buyColdWeapon[3])
						{
								muatien.SetActive(false);
								muavang.SetActive(false);
								equip.SetActive(true);
								if(MotoState.state_coldWeapon==4)
								{
										equip.GetComponent<dfSprite>().SpriteName="nut-equip";
								}else
										equip.GetComponent<dfSprite>().SpriteName="nut-equip-white";
						}else{
								muavang.SetActive(true);
								muatien.SetActive(true);
								GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text="7,000";
								GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text="140";
								equip.SetActive(false);
						}
						GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="Platinum Dragon Sword";
						GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition=new Vector3(83f, 40f,0f);
				}	
				if(control.name=="Show5" && ShopShowItem.hien)
				{
						((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
						ShopShowItem.hien=false;
						item.SetActive(true);
						index=5;
						nen.SetActive(true);
						setlanh.SetActive(false);
						setnong.SetActive(false);
						// Hot weapons use the same pattern with buyHotWeapon and state_hotWeapon.
						// Show5 checks slot 0 and equip value 1.
						if(MotoState.buyHotWeapon[0])
						{
								muatien.SetActive(false);
								muavang.SetActive(false);
								equip.SetActive(true);
								if(MotoState.state_hotWeapon==1)
								{
										equip.GetComponent<dfSprite>().SpriteName="nut-equip";
								}else
										equip.GetComponent<dfSprite>().SpriteName="nut-equip-white";
						}else
						{
								muavang.SetActive(true);
								muatien.SetActive(true);
								GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text="3,000";
								GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text="30";
								equip.SetActive(false);
						}
						GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="Poor Man Gun";
						// Hot weapon names are placed at (205,113), except Show6, which uses
						// (200,113).
						GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition=new Vector3(205f,113f,0f);
				}	
				if(control.name=="Show6" && ShopShowItem.hien)
				{
						((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
						ShopShowItem.hien=false;
						item.SetActive(true);
						index=6;
						nen.SetActive(true);
						setlanh.SetActive(false);
						setnong.SetActive(true);
						if(MotoState.buyHotWeapon[1])
						{
								muatien.SetActive(false);
								muavang.SetActive(false);
								equip.SetActive(true);
								if(MotoState.state_hotWeapon==2)
								{
										equip.GetComponent<dfSprite>().SpriteName="nut-equip";
								}else
										equip.GetComponent<dfSprite>().SpriteName="nut-equip-white";
						}else{
								muavang.SetActive(true);
								muatien.SetActive(true);
								GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text="3,000";
								GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text="30";
								equip.SetActive(false);
						}
						GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="Phoenix Black Gun";
						GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition=new Vector3(200f,113f,0f);
				}	
				if(control.name=="Show7" && ShopShowItem.hien)
				{
						((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
						ShopShowItem.hien=false;
						item.SetActive(true);
						index=7;
						nen.SetActive(true);
						setlanh.SetActive(false);
						setnong.SetActive(true);
						if(MotoState.buyHotWeapon[2])
						{
								muatien.SetActive(false);
								muavang.SetActive(false);
								equip.SetActive(true);
								if(MotoState.state_hotWeapon==3)
								{
										equip.GetComponent<dfSprite>().SpriteName="nut-equip";
								}else
										equip.GetComponent<dfSprite>().SpriteName="nut-equip-white";
						}else{
								muavang.SetActive(true);
								muatien.SetActive(true);
								GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text="6,000";
								GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text="80";
								equip.SetActive(false);
						}
						GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="Shark Blue Gun";
						GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition=new Vector3(205f,113f,0f);
				}	
				if(control.name=="Show8" && ShopShowItem.hien)
				{
						((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
						ShopShowItem.hien=false;
						item.SetActive(true);
						index=8;
						nen.SetActive(true);
						setlanh.SetActive(false);
						setnong.SetActive(true);
						if(MotoState.buyHotWeapon[3])
						{
								muatien.SetActive(false);
								muavang.SetActive(false);
								equip.SetActive(true);
								if(MotoState.state_hotWeapon==4)
								{
										equip.GetComponent<dfSprite>().SpriteName="nut-equip";
								}else
										equip.GetComponent<dfSprite>().SpriteName="nut-equip-white";
						}else{
								muavang.SetActive(true);
								muatien.SetActive(true);
								GameObject.Find("GiavangShow").GetComponent<dfLabel>().Text="10,000";
								GameObject.Find("GiatienShow").GetComponent<dfLabel>().Text="150";
								equip.SetActive(false);
						}
						GameObject.Find("Tenvp").GetComponent<dfLabel>().Text="Dragon's Breath";
						GameObject.Find("Tenvp").GetComponent<dfLabel>().RelativePosition=new Vector3(205f,113f,0f);
				}	
				// Close works whether or not hien is set.
				if(control.name=="Close")
				{
						((SoundClick)GameObject.Find("UI Camera").GetComponent("SoundClick")).play_click();
						Close();
				}
		}
		/// <summary>
		/// Public, so other code can close the panel too. It does not deactivate item, which stays
		/// as set by OnClick.
		/// </summary>
		public void Close()
		{
				setlanh.SetActive(false);
				setnong.SetActive(false);
				nen.SetActive(false);				
				ShopShowItem.hien=true;
				// Hides the large preview for the open item. GameObject.Find returns only active
				// objects, so that preview must still be active here, or SetActive is called on
				// null and throws. An index outside 1..8 hides nothing.
				if(itemIAB==0){
						switch(index)
						{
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
		}
}
