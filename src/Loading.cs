/*
 * Loading screen. Start requests a mid placement ad, shows one random tip unless
 * MotoState.check_hien_tip is off, and begins loading the scene named by MotoState.NameScreen in
 * the background. Update spins this object at 100 degrees per second as a busy indicator.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {
	
	AsyncOperation async;
	public GameObject tipObject;
	string[] tip;
	// Use this for initialization
	void Start () {
		
		Monotization.LoadAds(PlacementTypes.mid);
		Debug.Log("working");
		
		// Hien thi thong tin
		if(!MotoState.check_hien_tip)
		{
			tipObject.SetActive(false);
		}
		else
		{
			tip = new string[]{
				"Let down enemys with hight distance, you can't kill them",
				"Use nitro to speed",
				"Upgrade engine in order to travel longer",
				"WWhen you hear police alarm, you will be caught a few seconds later",
				"Weapons are part of game, buy the strongest weapon to complete mission",
				"When you are flying over a steep, nitrogen is increasing much faster",
				"Attack opponents in the road will help you move easier",
				"You need to strike multiple times with low-damage weapon to defeat enemy",
				"Gun is the most powerful weapon of the game, buy it and enjoy the feeling of ultimate power on the track"
			};
			// Random.Range with int arguments excludes the upper bound, so the index runs 0 to
			// tip.Length-1.
			int random = Random.Range(0,tip.Length);
			GameObject.Find ("Tip").GetComponent<dfLabel>().Text = "Tip: "+tip[random];
		}

		StartCoroutine (Load ());
	}
	
	IEnumerator Load() {
		async = Application.LoadLevelAsync(MotoState.NameScreen);
		yield return async;
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (0, 0, -100 * Time.deltaTime);
	}
}
