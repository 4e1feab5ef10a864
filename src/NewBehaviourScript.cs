/*
 * Branches on the loaded scene name once, in Start. It tests MotoState.check_ads for the Menu,
 * Shop and ShowR scenes and tests only the name for Achievement, so the checks run once each time
 * this object starts in a scene.
 */
using UnityEngine;

public class NewBehaviourScript : MonoBehaviour {
	public string name = null;

	// Use this for initialization
	void Start () 
	{
		#region check ads cho layer menu 	
		if ((Application.loadedLevelName == "Menu") && MotoState.check_ads)
		{
		}	
		#endregion



		#region check ads cho Shop
		
		if ((Application.loadedLevelName == "Shop") && MotoState.check_ads == true)
		{
		}

		#endregion

		#region check ads cho select Map
	
		if ((Application.loadedLevelName == "ShowR") && MotoState.check_ads)
		{
		}		
		#endregion

			
		if(Application.loadedLevelName == "Achievement")
		{
		}

	}	

	// Update is called once per frame
	void Update () 
	{
		
	}
}
