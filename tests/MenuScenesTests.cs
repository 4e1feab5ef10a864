/*
 * Tests the menu scenes through a shared base: MenuTest loads a scene by name, runs one frame,
 * finds controls by name and drives them through Program.Run. MenuTests loads Menu before each
 * test and checks the toggles, the sliding panels, the quit dialog, the way to the showroom
 * through Loading, and the link and ad buttons, which report through Services.Requests.
 * SaveGroupTests saves one group of MotoState fields and restores the statics as a new run would.
 * It then checks that loading Menu brings back exactly that group.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The menu scenes' tests: they run the host's setups and commands as the program does.</summary>
public abstract class MenuTest : GameTest
{
	protected static string Run(string command) => Program.Run(command.Split(' '));

	protected static void Load(string scene)
	{
		EngineDriver.Load(scene);
		// One frame after the load lets the scene run its first frame before the test inspects it.
		EngineDriver.Frames(1);
	}

	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

	/// <summary>The control named name among the children of the active object parent.</summary>
	protected static dfControl Child(string parent, string name) =>
		GameObject.Find(parent).transform.Cast<Transform>().First(t => t.name == name).GetComponent<dfControl>();

	/// <summary>Runs frames until the scene has loaded, as a fade and the Loading screen take.</summary>
	protected static void FramesUntil(string scene)
	{
		// Gives the fade and the Loading screen up to 200 frames, stopping as soon as the level
		// matches, and fails if it never does.
		for (int i = 0; i < 200 && Application.loadedLevelName != scene; i++) EngineDriver.Frames(1);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	/// <summary>
	/// Only checks that the key exists, not its value.
	/// </summary>
	protected static bool Saved(string key) => ES2.Exists(key);
}

public class MenuTests : MenuTest
{
	/// <summary>
	/// xUnit builds a new instance per test, so each test starts with Menu freshly loaded.
	/// </summary>
	public MenuTests() => Load("Menu");

	[Fact]
	public void SoundAndVibrateTogglesFlipTheirSpritesAndAreSaved()
	{
		Run("click bt_sound");
		Run("click bt_vibrate");

		Assert.False(MotoState.check_sound);
		Assert.False(MotoState.check_vibrate);
		Assert.Equal("nut-off", Find<dfSprite>("bt_sound").SpriteName);
		Assert.Equal("nut-off", Find<dfSprite>("bt_vibrate").SpriteName);
		// Turning vibration off does not vibrate; turning it back on vibrates once.
		Assert.Equal(0, EngineDriver.Vibrations);
		Assert.True(Saved("checkSound") && Saved("checkVibrate"));
		Run("click bt_vibrate");
		Assert.Equal(1, EngineDriver.Vibrations);
	}

	[Theory]
	[InlineData("Bt_setting", "Bg_setting", "bt_oksetting")]
	[InlineData("Bt_info", "Bg_info", "bt_close_info")]
	[InlineData("Bt_setting", "Bg_setting", null)]
	[InlineData("Bt_info", "Bg_info", null)]
	public void PanelSlidesInAndItsButtonOrBackClosesIt(string opener, string panel, string closer)
	{
		Run("click " + opener);
		EngineDriver.Frames(30);
		// After 30 frames the panel has slid in to x 40 and the nen backdrop is raised; check_nut
		// is false while a panel is open.
		Assert.Equal(new Vector3(40, 109, 0), Find<dfSprite>(panel).RelativePosition);
		Assert.Equal(1, Find<dfSprite>("nen").ZOrder);
		Assert.False(MenuControl.check_nut);

		// A null closer takes the Escape path, which must close the panel rather than open the
		// quit dialog.
		Run(closer == null ? "key Escape" : "click " + closer);

		// Closing puts the panel back at x -572 at once, with no frames run.
		Assert.Equal(new Vector3(-572, 109, 0), Find<dfSprite>(panel).RelativePosition);
		Assert.Equal(0, Find<dfSprite>("nen").ZOrder);
		Assert.True(MenuControl.check_nut);
		Assert.Null(GameObject.Find("QuitView"));
	}

	[Fact]
	public void BackOpensTheQuitMenuWhoseBannerOpensAStorePageNoClosesAndYesQuits()
	{
		Run("key Escape");
		Assert.NotNull(GameObject.Find("QuitView"));
		Assert.Contains("Quit Game?", EngineDriver.GuiLabels);

		// The banner tap opens exactly one page. The tap at 325 590 is No and closes the dialog;
		// the one at 155 590 is Yes and quits.
		Run("tap 240 370");
		Assert.StartsWith("https://play.google.com/store/apps/details?id=com.example.game.promo", Assert.Single(EngineDriver.OpenedUrls));
		Run("tap 325 590");
		Assert.Null(GameObject.Find("QuitView"));
		Assert.Equal(0, Find<dfSprite>("nen").ZOrder);

		Run("key Escape");
		Run("tap 155 590");
		Assert.True(EngineDriver.QuitRequested);
	}

	[Fact]
	public void PlayGoesThroughLoadingWithATipAndAnAdToTheShowroom()
	{
		Run("click Bt_play");
		FramesUntil("Loading");
		EngineDriver.Frames(1);

		// The show output must begin with the Loading scene and, on any later line, carry a Tip
		// label whose text starts with "Tip: ". (.|\n) lets the match span lines.
		Assert.Matches("^scene Loading(.|\n)*label Tip: \"Tip: ", Run("show"));
		Assert.Contains("ad LoadAd mid", Services.Requests);
		FramesUntil("ShowR");
	}

	[Theory]
	[InlineData("click Bt_moregame", "FbLogger.MoreApps")]
	[InlineData("click Bt_Achievement", "FbLogger.RateUS")]
	[InlineData("send MenuPanel shareApp", "FbLogger.ShareAapp")]
	[InlineData("send MenuPanel privacyPolicy", "FbLogger.PrivacyPolicy")]
	[InlineData("send DemoScript loginFacebook", "FbLogger.LogEvent snappper")]
	public void LinkButtonsReachFbLogger(string command, string request)
	{
		// Each button's call is logged as text in Services.Requests.
		Run(command);
		Assert.Contains(request, Services.Requests);
	}

	[Theory]
	[InlineData("LoadAdButtons loadFb", "ad LoadFaceBook start")]
	[InlineData("LoadAdButtons loadAir", "ad LoadAirpush")]
	[InlineData("LoadAdButtons loadChart", "ad LoadChartBoost")]
	[InlineData("LoadAdButtons loadStart", "ad LoadStartApp")]
	[InlineData("ShowAdButton showFb", "ad ShowFaceBook")]
	[InlineData("ShowAdButton showAir", "ad showAirpush")]
	[InlineData("ShowAdButton showChart", "ad ShowChartBoost")]
	[InlineData("ShowAdButton showStart", "ad ShowStartApp")]
	[InlineData("_LoadAds", "ad LoadAd mid")]
	[InlineData("_ShowAds", "ad ShowAd")]
	public void MonotizationButtonsReachTheAdReceiver(string call, string request)
	{
		// Last() requires the button's request to be the newest one logged.
		Run("send Monotization " + call);
		Assert.Equal(request, Services.Requests.Last());
	}
}

public class SaveGroupTests : MenuTest
{
	/// <summary>Sets every saved field away from its first value, saves one group, and reads it back in a new run.</summary>
	[Theory]
	[InlineData(2, "gold dola state_coldWeapon state_hotWeapon soluongkhien itemNitro itemBlood buyColdWeapon buyHotWeapon")]
	[InlineData(3, "gold dola stateDistance")]
	[InlineData(4, "gold dola soluongkhien itemNitro itemBlood check_sound check_vibrate distance kill nitro coin highScore")]
	[InlineData(5, "check_sound check_vibrate")]
	[InlineData(6, "gold dola")]
	[InlineData(7, "check_ads")]
	public void SaveInfoGroupIsReadBackByLoadInfo(int group, string fields)
	{
		// Every field named in the groups is moved off its first value, so each field shows
		// whether it was restored.
		MotoState.state_moto = 3; MotoState.gold = 77; MotoState.dola = 66;
		MotoState.state_coldWeapon = 2; MotoState.state_hotWeapon = 4; MotoState.soluongkhien = 5;
		MotoState.itemNitro = MotoState.itemBlood = true;
		MotoState.check_sound = MotoState.check_vibrate = MotoState.check_ads = false;
		MotoState.distance = 1234.5f; MotoState.kill = 9; MotoState.nitro = 8; MotoState.coin = 7; MotoState.highScore = 99;
		MotoState.buyColdWeapon[3] = MotoState.buyHotWeapon[2] = MotoState.buyMoto[5] = true;
		MotoState.stateDistance[6] = 1;
		// Takes a snapshot of MotoState's public fields as strings before saving.
		var set = typeof(MotoState).GetFields().ToDictionary(f => f.Name, f => Show(f.GetValue(null)));
		LoadInfo.SaveInfo(group);

		RestoreStatics();
		var first = typeof(MotoState).GetFields().ToDictionary(f => f.Name, f => Show(f.GetValue(null)));
		Load("Menu");

		// Only fields the test changed are compared. A field in the group must come back with its
		// set value and any other with its first; for group 6, gold 77 and dola 66 return while
		// kill is back at its first value.
		foreach (var f in typeof(MotoState).GetFields().Where(f => set[f.Name] != first[f.Name]))
			Assert.True(Show(f.GetValue(null)) == (fields.Split(' ').Contains(f.Name) ? set : first)[f.Name], f.Name);
	}

	/// <summary>
	/// Collections are joined with commas so arrays compare by content; strings are excluded
	/// because they enumerate as characters.
	/// </summary>
	static string Show(object v) => v is System.Collections.IEnumerable e && !(v is string) ? string.Join(",", e.Cast<object>()) : v.ToString();
}
