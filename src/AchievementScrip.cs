/*
 * Shows one achievement family in a panel and lets the player claim its tiered coin rewards. Start
 * reads the player's progress for the family chosen by type from MotoState and builds the tier
 * tables in CreatAchievement. It then fills the child widgets (Name, info, chitieu, tiendo,
 * iconCoin, Get) for the next unclaimed tier, or for the last tier when all are claimed. AddAchi
 * pays a tier through CoinLabelScrip and moves to the next one. If the next goal is not yet met,
 * FixedUpdate slides the progress bar down. The claimed-tier indexes live in a static array that
 * is copied from MotoState and written back to it.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class AchievementScrip : MonoBehaviour {

		/// <summary>
		/// Family selector in 1..7, matching the constants below. Every lookup uses type-1 as the
		/// index into listAchievement and stateDistance, so any other value throws
		/// IndexOutOfRangeException.
		/// </summary>
		public int type;
		private int RUN=1;
		private int KILL=2;
		private int NITRO=3;
		private int COIN=4;
		private int COLDWEAPON=5;
		private int HOTWEAPON=6;
		private int MOTOR=7;
		/// <summary>
		/// current is the player's progress in this family, read once in Start. target is the goal
		/// of the tier on display, cast to int from the tier's float target.
		/// </summary>
		private int current;
		private int target;
		/// <summary>
		/// While true, Get stays disabled and the coin icon stays grey even if the goal is met.
		/// AddAchi sets it back to false after paying out.
		/// </summary>
		public bool getAchi;
		/// <summary>
		/// These seven lists are never filled. The tier data goes into listAchievement, which Start
		/// allocates.
		/// </summary>
		private List<AchievementObject> distanceAchievement=new List<AchievementObject>();
		private List<AchievementObject> killAchievement=new List<AchievementObject>();
		private List<AchievementObject> nitroAchievement=new List<AchievementObject>();
		private List<AchievementObject> coinAchievement=new List<AchievementObject>();
		private List<AchievementObject> coldAchievement=new List<AchievementObject>();
		private List<AchievementObject> hotAchievement=new List<AchievementObject>();
		private List<AchievementObject> motorAchievement=new List<AchievementObject>();
		private List<AchievementObject>[] listAchievement;
		/// <summary>
		/// Static, so every instance shares one array. Each entry is the index of the next
		/// unclaimed tier of a family, and each Start replaces the array with a fresh copy of
		/// MotoState.stateDistance.
		/// </summary>
		public static int[] stateDistance;
		/// <summary>
		/// checkFill, dich and tiendo drive the bar animation in FixedUpdate. tiendo is the fill
		/// shown, and dich is the fill it moves toward.
		/// </summary>
		private bool checkFill;
		private float dich;
		private float tiendo=1.0f;
		void Start () {
				// Both arrays must exist before CreatAchievement runs, because it adds straight
				// into listAchievement[0] to [6].
				listAchievement=new List<AchievementObject>[7];
				stateDistance=new int[7];
				for(int i=0;i<7;i++)
				{
						listAchievement[i]=new List<AchievementObject>();
						stateDistance[i]=MotoState.stateDistance[i];
				}		
				current=0;
				if(type==RUN)
				{
						current=(int)MotoState.distance;
				}
				if(type==KILL)
				{
						current=MotoState.kill;
				}
				if(type==NITRO)
				{
						current=MotoState.nitro;
				}
				if(type==COIN)
				{
						current=MotoState.coin;
				}
				if(type==COLDWEAPON)
				{
					// Counting starts at -1, so current is the number of owned slots minus one.
					// Two of four owned gives 1, and none owned gives -1.
					int count=-1;
					for(int a=0;a<4;a++)
					{
						if(MotoState.buyColdWeapon[a])count++;
					}
					current=count;
				}
				if(type==HOTWEAPON)
				{
					int count=-1;
						for(int a=0;a<4;a++)
					{
						if(MotoState.buyHotWeapon[a])count++;
					}
					current=count;
				}
				if(type==MOTOR)
				{
						int count=-1;
						// Same count over the six motor slots.
						for(int a=0;a<6;a++)
						{
								if(MotoState.buyMoto[a])count++;
						}
						current=count;
				}
				CreatAchievement();	
				// An index at or past the tier count means every tier is claimed. The last tier is
				// shown as finished, with the Get button blanked and disabled and the coin icon
				// hidden.
				if(stateDistance[type-1]>=listAchievement[type-1].Count)
				{
						// Count-1 picks the last tier. For RUN that is the ninth entry, so target
						// is 30000.
						target=(int)listAchievement[type-1][listAchievement[type-1].Count-1].target;						
						foreach (Transform obj in transform)
						{
								if(obj.name=="Get")
								{	
										obj.GetComponent<dfButton>().IsEnabled=false;		
										obj.GetComponent<dfButton>().Text=string.Empty;
								}
								if(obj.name=="iconCoin")
								{
										obj.GetComponent<dfSprite>().SpriteName="none";
										obj.GetComponent<dfSprite>().ZOrder=6;		
								}
								if(obj.name=="chitieu")
								{
										obj.GetComponent<dfLabel>().Text=current+"/"+target;
								}	
								if(obj.name=="tiendo")
								{
										// The cast applies to current before the division, so the
										// result keeps its fraction: 2000/3000 gives about 0.667
										// rather than 0.
										obj.GetComponent<dfSprite>().FillAmount = (float)current/target;
								}
								if(obj.name=="Name")
								{
										obj.GetComponent<dfLabel>().Text=listAchievement[type-1][listAchievement[type-1].Count-1].name;
								}
								if(obj.name=="info")
								{
										obj.GetComponent<dfLabel>().Text=listAchievement[type-1][listAchievement[type-1].Count-1].info;
								}
						}
				}else{
						// Otherwise the tier at the stored index is shown. For RUN with index 1
						// that is "Fugitive" with target 3000.
						target=(int)listAchievement[type-1][stateDistance[type-1]].target;
						foreach (Transform obj in transform)
						{
								
								if(obj.name=="chitieu")
								{
										obj.GetComponent<dfLabel>().Text=current+"/"+target;										
								}
								if(obj.name=="tiendo")
								{
										obj.GetComponent<dfSprite>().FillAmount=(float)current/target;
								}
								if(obj.name=="iconCoin")
								{
										obj.GetComponent<dfSprite>().ZOrder=6;
										// The icon is greyed when the goal is unmet or a claim is
										// pending, so it looks active only for a met, unclaimed
										// tier.
										if(current<target||getAchi)
										{
												obj.GetComponent<dfSprite>().Color=new Color32(80,80,80,255);
										}
								}
								if(obj.name=="Get")
								{
										// The button's caption is the tier's coin reward, turned
										// into text by appending an empty string.
										obj.GetComponent<dfButton>().Text=listAchievement[type-1][stateDistance[type-1]].coin+string.Empty;
										if(current<target||getAchi)
										{
												obj.GetComponent<dfButton>().IsEnabled=false;											
										}
								}
								
								if(obj.name=="tiendo")
								{
										obj.GetComponent<dfSprite>().FillAmount = (float)current/target;
								}
								if(obj.name=="Name")
								{
										obj.GetComponent<dfLabel>().Text=listAchievement[type-1][stateDistance[type-1]].name;
								}
								if(obj.name=="info")
								{
										obj.GetComponent<dfLabel>().Text=listAchievement[type-1][stateDistance[type-1]].info;
								}
						}
						
				}
				
		}
		
		/// <summary>
		/// While checkFill is set, tiendo drops by deltaTime times 0.1 per fixed step, which is
		/// about 0.1 per second, then snaps to dich and stops. Going from 1.0 to 0.4 takes about
		/// six seconds. While checkFill is false, the bar is not touched.
		/// </summary>
		void FixedUpdate () {		
				if(checkFill)
				{
						if (tiendo>dich)
						{
								tiendo-=Time.deltaTime*0.1f;
						}else{		
								tiendo=dich;
								checkFill=false;
						}
						foreach (Transform obj in transform)
						{
								if(obj.name=="tiendo")
								{										
										obj.GetComponent<dfSprite>().FillAmount=tiendo;
								}
						}
				}
		}
		
		/// <summary>
		/// Builds the tier tables, one list per family, in rising target order. A tier's position
		/// in its list is the index that stateDistance stores. Only target (fifth argument), coin
		/// (sixth), name and info are read in this class.
		/// </summary>
		private void CreatAchievement()
		{
				AchievementObject ob=new AchievementObject(RUN,"Runer","Run 1,000m",MotoState.distance,1000f,200,false);
				listAchievement[0].Add(ob);
				
				ob=new AchievementObject(RUN,"Fugitive","Run 3,000m",MotoState.distance,3000f,500,true);
				listAchievement[0].Add(ob);
				
				ob=new AchievementObject(RUN,"5000 meters","Run 5,000m",MotoState.distance,5000f,900,false);
				listAchievement[0].Add(ob);
				
				ob=new AchievementObject(RUN,"Speed","Run 8,000m",MotoState.distance,8000f,1100,false);
				listAchievement[0].Add(ob);
				
				ob=new AchievementObject(RUN,"U.F.O","Run 12,000m",MotoState.distance,12000f,1200,false);
				listAchievement[0].Add(ob);
				
				ob=new AchievementObject(RUN,"Ghost rider","Run 15,000m",MotoState.distance,15000f,2000,false);
				listAchievement[0].Add(ob);
				
				ob=new AchievementObject(RUN,"King of speed","Run 20,000m",MotoState.distance,20000f,2500,false);
				listAchievement[0].Add(ob);
				
				ob=new AchievementObject(RUN,"Speedter","Run 25,000m",MotoState.distance,25000f,3000,false);
				listAchievement[0].Add(ob);
				
				ob=new AchievementObject(RUN,"Windwalk","Run 30,000m",MotoState.distance,30000f,3500,false);
				listAchievement[0].Add(ob);
				
				ob=new AchievementObject(KILL,"Double kill","Kill 50 motors",MotoState.kill,50f,100,false);
				listAchievement[1].Add(ob);
				
				ob=new AchievementObject(KILL,"Tripple kill","Kill 100 motors",MotoState.kill,100f,200,false);
				listAchievement[1].Add(ob);
				
				ob=new AchievementObject(KILL,"Potential","Kill 200 motors",MotoState.kill,200f,1000,false);
				listAchievement[1].Add(ob);
				
				ob=new AchievementObject(KILL,"Sparta","Kill 500 motors",MotoState.kill,500f,10000,false);
				listAchievement[1].Add(ob);
				
				ob=new AchievementObject(KILL,"Death","Kill 700 motors",MotoState.kill,700f,15000,false);
				listAchievement[1].Add(ob);
				
				ob=new AchievementObject(KILL,"King of road","Kill 1,000 motors",MotoState.kill,1000f,30000,false);
				listAchievement[1].Add(ob);
				
				ob=new AchievementObject(NITRO,"Nitro 1st","Collect 50 nitro",MotoState.nitro,50f,100,false);
				listAchievement[2].Add(ob);
				
				ob=new AchievementObject(NITRO,"Collector","Collect 100 nitro",MotoState.nitro,100f,300,false);
				listAchievement[2].Add(ob);
				
				ob=new AchievementObject(NITRO,"Need nitro","Collect 300 nitro",MotoState.nitro,300f,500,false);
				listAchievement[2].Add(ob);
				
				ob=new AchievementObject(NITRO,"More nitro","Collect 500 nitro",MotoState.nitro,500f,1000,false);
				listAchievement[2].Add(ob);
				
				ob=new AchievementObject(NITRO,"Extra nitro","Collect 1,000 nitro",MotoState.nitro,1000f,1500,false);
				listAchievement[2].Add(ob);
				
				ob=new AchievementObject(NITRO,"Experience","Collect 2,000 nitro",MotoState.nitro,2000f,5000,false);
				listAchievement[2].Add(ob);
				
				ob=new AchievementObject(COIN,"First gold","Collect 100 coins",MotoState.coin,100f,500,false);
				listAchievement[3].Add(ob);
				
				ob=new AchievementObject(COIN,"Moneyed","Collect 200 coins",MotoState.coin,200f,1000,false);
				listAchievement[3].Add(ob);
				
				ob=new AchievementObject(COIN,"bag gold","Collect 500 coins",MotoState.coin,500f,2000,false);
				listAchievement[3].Add(ob);
				
				ob=new AchievementObject(COIN,"Star","Collect 1,000 coins",MotoState.coin,1000f,3000,false);
				listAchievement[3].Add(ob);
				
				ob=new AchievementObject(COIN,"Blue star","Collect 3,000 coins",MotoState.coin,3000f,4000,false);
				listAchievement[3].Add(ob);
				
				ob=new AchievementObject(COIN,"Green star","Collect 5,000 coins",MotoState.coin,5000f,5000,false);
				listAchievement[3].Add(ob);
				
				// The three purchase families have a single tier with target 1. Since their
				// current counts from -1, owning two slots meets it.
				ob=new AchievementObject(COLDWEAPON,"Revolting","Buy one cold weapon",0f,1f,1000,false);
				listAchievement[4].Add(ob);
				
				ob=new AchievementObject(HOTWEAPON,"Gun","Buy one gun",0f,1f,1000,false);
				listAchievement[5].Add(ob);
				
				ob=new AchievementObject(MOTOR,"Motor","Buy one motor",0f,1f,5000,false);
				listAchievement[6].Add(ob);
				
				
		}
		
		/// <summary>
		/// A coroutine that pays the shown tier and advances the family. toado is passed on to
		/// AddCoin. If every tier is already claimed, it only copies the state back to MotoState.
		/// </summary>
		public IEnumerator AddAchi(Vector2 toado)
		{
				if(stateDistance[type-1]<listAchievement[type-1].Count)
				{				
				// Last tier: Get and the icon are cleared at once. After two seconds the reward is
				// paid, and the index moves past the end so that a later Start treats the family
				// as complete.
				if(stateDistance[type-1]==listAchievement[type-1].Count-1)
				{
						foreach(Transform obj in transform)
						{
								if(obj.name=="Get")
								{						
										obj.GetComponent<dfButton>().IsEnabled=false;
										obj.GetComponent<dfButton>().Text=string.Empty;
								}
								if(obj.name=="iconCoin")
								{
										obj.GetComponent<dfSprite>().ZOrder=6;
										obj.GetComponent<dfSprite>().SpriteName="none";							
								}
						}
						yield return new WaitForSeconds(2f);
						((CoinLabelScrip)GameObject.Find("sovang").GetComponent("CoinLabelScrip")).AddCoin(listAchievement[type-1][stateDistance[type-1]].coin,toado);
						stateDistance[type-1]++;
						
				}else{
						// Other tiers: the index is advanced first so the panel shows the next
						// tier. That is why the payout below reads index-1 for the tier just
						// claimed.
						stateDistance[type-1]++;
						target=(int)listAchievement[type-1][stateDistance[type-1]].target;
						checkFill=false;
						// The bar animates only when the new goal is not yet met. With current
						// 2000 and a new target of 3000, dich is about 0.667 and the bar slides
						// down from tiendo. Otherwise the fill is set directly in the loop below.
						if(current<target)
						{
								checkFill=true;
								dich=(float)current/target;
						}
						foreach(Transform obj in transform)
						{
								if(obj.name=="chitieu")
								{
										obj.GetComponent<dfLabel>().Text=current+"/"+target;
								}						
								if(obj.name=="tiendo"&&!checkFill)
								{
										obj.GetComponent<dfSprite>().FillAmount = (float)current/target;
								}
								if(obj.name=="iconCoin")
								{
										obj.GetComponent<dfSprite>().ZOrder=6;
										if(current<target||getAchi)
										{
												obj.GetComponent<dfSprite>().Color=new Color32(80,80,80,255);	
										}						
								}
								if(obj.name=="Get")
								{
										if(current<target||getAchi)
										{
												obj.GetComponent<dfButton>().IsEnabled=false;
										}
										obj.GetComponent<dfButton>().Text=listAchievement[type-1][stateDistance[type-1]].coin+string.Empty;
								}
								if(obj.name=="Name")
								{
										obj.GetComponent<dfLabel>().Text=listAchievement[type-1][stateDistance[type-1]].name;
								}
								if(obj.name=="info")
								{
										obj.GetComponent<dfLabel>().Text=listAchievement[type-1][stateDistance[type-1]].info;
								}
						}						
						yield return new WaitForSeconds(2f);
						((CoinLabelScrip)GameObject.Find("sovang").GetComponent("CoinLabelScrip")).AddCoin(listAchievement[type-1][stateDistance[type-1]-1].coin,toado);
						yield return new WaitForSeconds(1f);		
						// Three seconds after the claim, the pending flag is cleared. Get is
						// re-enabled and the icon turns white if the new tier's goal is also met,
						// so several tiers can be claimed one after another.
						getAchi=false;
						foreach(Transform obj in transform)
						{
								if(obj.name=="Get"&&current>=target)
								{
										obj.GetComponent<dfButton>().IsEnabled=true;
								}
								if(obj.name=="iconCoin")
								{
										obj.GetComponent<dfSprite>().ZOrder=6;
										if(current>=target)
										{
												obj.GetComponent<dfSprite>().Color=new Color32(255,255,255,255);
										}
								}
						}
				}
				}
				// Writes the shared indexes back to MotoState so that progress is kept for later
				// Start calls.
				for(int i=0;i<7;i++)
				{
						MotoState.stateDistance[i]=stateDistance[i];
				}
		}
}
