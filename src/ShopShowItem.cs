/*
 * Shop panel on a tabstrip. Every frame it prints the gold and dola totals into the Sovang and
 * Sotien labels. Every physics step it shows and spins the four cold weapon models on tab 0 and
 * the four gun models on tab 1, and hides all of them on tab 2. The static hien flag, reset to
 * true in Start, lets other code hide every model whatever tab is selected.
 */
using UnityEngine;

public class ShopShowItem : MonoBehaviour {
	
	// Use this for initialization
	public GameObject axe;
	public GameObject gay;
	public GameObject kiem, bua;
	public GameObject sung1;
	public GameObject sung2;
	public GameObject sung3;
	public GameObject sung4;
	
	public GameObject set;
	public static bool hien=true;
	void Start () {
		hien = true;
	}

	void Update () {
		GameObject.Find ("Sovang").GetComponent<dfLabel> ().Text = formatString (MotoState.gold);
		GameObject.Find ("Sotien").GetComponent<dfLabel> ().Text = formatString (MotoState.dola);
	}
	
	void FixedUpdate()
	{
		// Only tabs 0 to 2 are handled, so any other index leaves the models as they were. The
		// models turn at 60 degrees per second around z.
		if (gameObject.GetComponent<dfTabstrip>().SelectedIndex == 0 &&hien) {
			axe.SetActive(true);
			axe.transform.Rotate (0, 0, 60 * Time.deltaTime);
			gay.SetActive (true);
			gay.transform.Rotate (0, 0, 60 * Time.deltaTime);
			kiem.SetActive(true);
			kiem.transform.Rotate (0, 0, 60 * Time.deltaTime);
			bua.SetActive(true);
			bua.transform.Rotate (0, 0, 60 * Time.deltaTime);
			sung1.SetActive (false);
			sung2.SetActive (false);
			sung3.SetActive (false);
			sung4.SetActive (false);
			
			set.SetActive (true);
		}
		else if (gameObject.GetComponent<dfTabstrip>().SelectedIndex == 1 &&hien) {
			axe.SetActive(false);
			gay.SetActive (false);
			kiem.SetActive(false);
			bua.SetActive(false);
			sung1.SetActive (true);
			sung1.transform.Rotate (0, 0, 60 * Time.deltaTime);
			sung2.SetActive (true);
			sung2.transform.Rotate (0, 0, 60 * Time.deltaTime);
			sung3.SetActive (true);
			sung3.transform.Rotate (0, 0, 60 * Time.deltaTime);
			sung4.SetActive (true);
			sung4.transform.Rotate (0, 0, 60 * Time.deltaTime);
			set.SetActive (true);
		}
		else if(gameObject.GetComponent<dfTabstrip>().SelectedIndex==2 || !hien)
		{
			
			axe.SetActive(false);
			gay.SetActive (false);
			kiem.SetActive(false);
			bua.SetActive(false);
			sung1.SetActive (false);
			sung2.SetActive (false);
			sung3.SetActive (false);
			sung4.SetActive (false);
			set.SetActive (false);
		}
	}
	
	/// <summary>
	/// Same digit grouping as InfoMotor.formatString, e.g. 2000 becomes "2,000".
	/// </summary>
	public string formatString(int numb)
	{
		string s = "" + numb;
		string result = "";
		int dem = 0;
		for (int i = s.Length - 1; i >= 0; i--) {
			dem += 1;
			if(dem % 3 == 0 && dem != s.Length)
			{
				result = result + s[i] + ","; 
			}
			else
			{
				result += s[i];
			}
		}
		
		string result1 = "";
		
		for (int i = result.Length - 1; i >= 0; i--) {
			result1 = result1 + result[i];
		}
		
		return result1;
	}
}
