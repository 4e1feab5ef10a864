/*
 * Passes ad requests to the object named Camera or Main Camera through SendMessage, and the ad
 * code on that object does the work. The instance methods serve as UI click targets and the static
 * ones are called from scripts; _LoadAds always asks for the mid placement. The button handlers
 * map a short string to a message name, and an unknown string sends nothing.
 */
using UnityEngine;
using Facebook.MiniJSON;

public class Monotization : MonoBehaviour {

	
	// UI Developers can use this method when programmer creates UI Buton with methond click
	public void _LoadAds()
	{
		GameObject.Find ("Camera").SendMessage ("LoadAd", PlacementTypes.mid);
	}

	public void _ShowAds()
	{
		GameObject.Find ("Camera").SendMessage ("ShowAd");
	}

    // Static Method developer can Call Ads
    public static void LoadAds(PlacementTypes type)
    {
        // GameObject.Find returns null when no active object named Camera exists, and the
        // SendMessage call then throws.
        GameObject.Find ("Camera").SendMessage("LoadAd",type);
	}

    public static void ShowAds()
    {
        GameObject.Find("Camera").SendMessage("ShowAd");
    }

    public void LoadAdButtons(string any)
    {
		switch (any) {
		case "loadFb":
				GameObject.Find ("Main Camera").SendMessage ("LoadFaceBook",PlacementTypes.start);
			break;
		case "loadAir":
			GameObject.Find ("Main Camera").SendMessage ("LoadAirpush");
			break;
		case "loadChart":
			GameObject.Find ("Main Camera").SendMessage("LoadChartBoost");
			break;
		case "loadStart":
			GameObject.Find ("Main Camera").SendMessage("LoadStartApp");
			break;
		
		}

    }

    public void ShowAdButton(string any)
	{
		switch (any) {
		case "showFb":
			GameObject.Find ("Main Camera").SendMessage ("ShowFaceBook");
			break;
		case "showAir":
			GameObject.Find ("Main Camera").SendMessage ("showAirpush");
			break;
		case "showChart":
			GameObject.Find ("Main Camera").SendMessage("ShowChartBoost");
			break;
		case "showStart":
			GameObject.Find ("Main Camera").SendMessage("ShowStartApp");
			break;
		}
	}
}
