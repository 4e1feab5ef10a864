/*
 * Shows achievement notices. Each frame it compares MotoState's totals for distance, kills, nitro
 * and coins with the next threshold in each table. When one is reached it writes the notice text,
 * advances and saves that table's static counter, and restarts the banner slide. LoadInfo restores
 * the counters, so each threshold fires only once across sessions.
 */
using UnityEngine;

public class Thongbao : MonoBehaviour {

	// Use this for initialization

	public static int stateDistance=0;
	public static int stateKill=0;
	public static int stateNitro=0;
	public static int stateCoin=0;
	/// <summary>
	/// Each counter is an index into its table and only the next entry is tested, so the thresholds
	/// must stay in ascending order.
	/// </summary>
	private int [] distance = new int[9]{1000,3000,5000,8000,12000,15000,20000,25000,30000};
	private int [] kill = new int[6]{50, 100, 200, 500, 700, 1000};
	private int [] nitro = new int[6]{50, 100, 300, 500, 1000, 2000};
	private int [] coin = new int[6]{100, 200, 500, 1000, 3000, 5000};
	private bool hien=false;
	private float timeDem;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

		// The bound check stops at the end of the table, so no distance notice fires after 30000
		// m. Only one threshold per table is passed per frame; a total that jumps past several
		// raises them on the following frames.
		if (stateDistance < distance.Length) {
			if (MotoState.distance >= distance [stateDistance]) {
				GameObject.Find ("Thongbao").GetComponent<dfLabel>().Text = "Run "+distance [stateDistance]+" m";
				stateDistance++;
				ES2.Save(stateDistance,"achistateDistance?encrypt=true&password=PLACEHOLDER_PASSWORD");
				hien=true;
				// Setting x to -180 and timeDem to 0 restarts the slide even if an earlier notice
				// is still showing. When several tables fire in one frame, the last text written
				// is the one displayed.
				transform.gameObject.GetComponent<dfSprite>().RelativePosition=new Vector2(-180,transform.gameObject.GetComponent<dfSprite>().RelativePosition.y);
				timeDem=0;
			}
		}
		if (stateKill < kill.Length) {
			if (MotoState.kill >= kill [stateKill]) {
				GameObject.Find ("Thongbao").GetComponent<dfLabel>().Text = "Kill "+kill [stateKill]+" motors";
				stateKill++;
				ES2.Save(stateKill,"achistateKill?encrypt=true&password=PLACEHOLDER_PASSWORD");
				hien=true;
				transform.gameObject.GetComponent<dfSprite>().RelativePosition=new Vector2(-180,transform.gameObject.GetComponent<dfSprite>().RelativePosition.y);
				timeDem=0;
			}
		}
		if (stateNitro < nitro.Length) {
			if (MotoState.nitro >= nitro [stateNitro]) {
				GameObject.Find ("Thongbao").GetComponent<dfLabel>().Text = "Collect "+nitro [stateNitro]+" nitro";
				stateNitro++;
				ES2.Save(stateNitro,"achistateNitro?encrypt=true&password=PLACEHOLDER_PASSWORD");
				hien=true;
				transform.gameObject.GetComponent<dfSprite>().RelativePosition=new Vector2(-180,transform.gameObject.GetComponent<dfSprite>().RelativePosition.y);
				timeDem=0;
			}
		}
		if (stateCoin < coin.Length) {
			if (MotoState.coin >= coin [stateCoin]) {
				GameObject.Find ("Thongbao").GetComponent<dfLabel>().Text = "Collect "+coin [stateCoin]+" coins";
				stateCoin++;
				ES2.Save(stateCoin,"achistateCoin?encrypt=true&password=PLACEHOLDER_PASSWORD");
				hien=true;
				transform.gameObject.GetComponent<dfSprite>().RelativePosition=new Vector2(-180,transform.gameObject.GetComponent<dfSprite>().RelativePosition.y);
				timeDem=0;
			}
		}
		
	}
	
	void FixedUpdate()
	{
		if (hien) {
			// Slides right at 270 units per second, so going from -180 to 0 takes about 0.67 s; at
			// a 0.02 s step each step moves 5.4.
			transform.gameObject.GetComponent<dfSprite>().RelativePosition=new Vector2(transform.gameObject.GetComponent<dfSprite>().RelativePosition.x+Time.deltaTime*270,transform.gameObject.GetComponent<dfSprite>().RelativePosition.y);
			if(transform.gameObject.GetComponent<dfSprite>().RelativePosition.x >=0)
			{
				transform.gameObject.GetComponent<dfSprite>().RelativePosition=new Vector2(0,transform.gameObject.GetComponent<dfSprite>().RelativePosition.y);
				// timeDem counts the time held at x 0; after 2 s hien turns false and the else
				// branch slides the banner back out to -180.
				timeDem+=Time.deltaTime;
				if(timeDem >=2)
				{
					hien=false;
				}
			}
		}
		else
		{
			if(transform.gameObject.GetComponent<dfSprite>().RelativePosition.x >-180)
			{
				
				transform.gameObject.GetComponent<dfSprite>().RelativePosition=new Vector2(transform.gameObject.GetComponent<dfSprite>().RelativePosition.x-Time.deltaTime*270,transform.gameObject.GetComponent<dfSprite>().RelativePosition.y);
				
			}
			else
			{
				transform.gameObject.GetComponent<dfSprite>().RelativePosition=new Vector2(-180,transform.gameObject.GetComponent<dfSprite>().RelativePosition.y);
			}
		}
	}
}
