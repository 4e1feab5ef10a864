// Stand-ins for the game's outside services, which are not rebuilt here: the StartApp plug-in,
// the ad service (PlacementTypes and the receiver the scenes put on "Camera" and "Main Camera"),
// FbLogger (Facebook and store links) and the Facebook.MiniJSON namespace. Each request is
// logged and recorded; no ad is shown and nothing leaves the machine.
using System.Collections.Generic;
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void loadAd() { Services.Record("StartApp.loadAd"); }

		/// <summary>Shows no exit ad, so the back key is left to the game.</summary>
		public static bool onBackPressed(string gameObjectName)
		{
			Services.Record("StartApp.onBackPressed " + gameObjectName);
			return false;
		}
	}
}

namespace Facebook.MiniJSON
{
	public static class Json { }
}

/// <summary>What the outside services were asked, in order.</summary>
public static class Services
{
	public static readonly List<string> Requests = new List<string>();

	public static void Record(string request)
	{
		Requests.Add(request);
		Debug.Log("[service] " + request);
	}
}

public enum PlacementTypes { start, mid, end }

/// <summary>The ad receiver: answers the messages Monotization sends by logging each request.</summary>
public class AdService : MonoBehaviour
{
	void LoadAd(PlacementTypes type) => Services.Record("ad LoadAd " + type);
	void ShowAd() => Services.Record("ad ShowAd");
	void LoadFaceBook(PlacementTypes type) => Services.Record("ad LoadFaceBook " + type);
	void LoadAirpush() => Services.Record("ad LoadAirpush");
	void LoadChartBoost() => Services.Record("ad LoadChartBoost");
	void LoadStartApp() => Services.Record("ad LoadStartApp");
	void ShowFaceBook() => Services.Record("ad ShowFaceBook");
	void showAirpush() => Services.Record("ad showAirpush");
	void ShowChartBoost() => Services.Record("ad ShowChartBoost");
	void ShowStartApp() => Services.Record("ad ShowStartApp");
}

public class FbLogger
{
	static FbLogger instance;
	public static FbLogger Instance() => instance ??= new FbLogger();
	public void IniFacebook() => Services.Record("FbLogger.IniFacebook");
	public void LogEvent(string name) => Services.Record("FbLogger.LogEvent " + name);
	public static void ShareAapp() => Services.Record("FbLogger.ShareAapp");
	public static void PrivacyPolicy() => Services.Record("FbLogger.PrivacyPolicy");
	public static void RateUS() => Services.Record("FbLogger.RateUS");
	public static void MoreApps() => Services.Record("FbLogger.MoreApps");
}
