/*
 * Shows the player's gold on this label and animates additions. AddCoin stores the new total in
 * MotoState.gold at once and shows a "+n" popup at the given spot. Update then counts the
 * displayed value up to that total while the popup fades in and rises.
 */
using UnityEngine;

public class CoinLabelScrip : MonoBehaviour {
	private float coin;
	private bool add = false;
	private int coinAdd;
	private float coinSum;
	public GameObject vangcong;
	// Use this for initialization
	void Start () {
		coin = MotoState.gold;
		GameObject.Find("sotien").GetComponent<dfLabel>().Text = formatString (MotoState.dola);
		vangcong.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		
		gameObject.GetComponent<dfLabel>().Text = formatString ((int)coin);
		
		if (add) { 
			if (coin < coinSum) {
				// Adding coinAdd per second makes any amount take about one second.
				coin += (coinAdd * Time.deltaTime);
				GameObject.Find ("vangcong").GetComponent<dfLabel> ().Opacity += Time.deltaTime;
				vangcong.GetComponent<dfLabel>().RelativePosition  = new Vector2 (vangcong.GetComponent<dfLabel>().RelativePosition.x, vangcong.GetComponent<dfLabel>().RelativePosition.y-Time.deltaTime*10);
			} else {
				// GameObject.Find only returns active objects, so these lookups must run before
				// vangcong is hidden.
				coin = coinSum;
				GameObject.Find ("vangcong").GetComponent<dfLabel> ().Size = new Vector2 (135, 25);
				GameObject.Find ("vangcong").GetComponent<dfLabel> ().Font.FontSize = 21;
				add = false;
				vangcong.GetComponent<dfLabel>().RelativePosition  = new Vector2(23,62);
				vangcong.SetActive (false);
			}
		}
	}
	public void AddCoin(int coinAdd, Vector2 toado){
		vangcong.SetActive (true);
		vangcong.GetComponent<dfLabel>().RelativePosition  = toado;
		GameObject.Find ("vangcong").GetComponent<dfLabel> ().Text = "+"+coinAdd;
		GameObject.Find ("vangcong").GetComponent<dfLabel> ().Opacity = 0;
		coinSum = MotoState.gold + coinAdd;
		this.coinAdd = coinAdd;
		add = true;
		MotoState.gold = (int)coinSum;
	}

	public string formatString(int numb)

	{
		
		string s = string.Empty + numb;
		
		string temp = string.Empty;
		
		int count = 0;
		
		// Walks the digits from the right, adding a comma after each third one except the last,
		// then reverses the result. For example, 1234567 becomes "765,432,1" and then "1,234,567".
		for (int i = s.Length - 1; i >= 0; i--)
			
		{
			
			count++;
			
			if ((count % 3 == 0) && (count != s.Length))
				
			{
				
				temp += s[i] + ",";
				
			}
			
			else
				
			{
				
				temp += s[i];
				
			}
			
		}
		
		string t = string.Empty;
		
		for (int i = (temp.Length - 1); i >= 0; i--)
			
		{
			
			t += temp[i];
			
		}
		
		return t;
		
	}
}
