/*
 * Drives the two bike-selection screens through scene loads and scripted input, then checks the
 * shared static state in MotoState, which objects exist and what the UI shows. Each test sets
 * MotoState fields before loading so the scene starts from known values. It issues Run commands
 * (click, tap, key) and advances frames with EngineDriver or FramesUntil. GuiShopTests loads
 * GuiShop in its constructor, so a test that needs different starting statics must load it again.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using Xunit;

public class ShowroomTests : MenuTest
{
	/// <summary>
	/// GameObject.Find returns only active objects, so false means the object is either missing or
	/// inactive.
	/// </summary>
	static bool Active(string name) => GameObject.Find(name) != null;

	[Fact]
	public void NextBikeSlidesInWithItsCardAndEffect()
	{
		Load("ShowR");
		Run("click bt_nextxe");
		// Thirty frames give the slide time to settle, which puts moto2 within 0.2 of x = 0.
		EngineDriver.Frames(30);

		Assert.Equal(2, MotoState.state_moto);
		Assert.False(Active("moto1"));
		Assert.InRange(GameObject.Find("moto2").transform.position.x, 0f, 0.2f);
		// The card sprites are named by stat level, so bike 2 shows speed 3, hp 2 and nitro 2.
		Assert.Equal(new[] { "3", "2", "2" }, new[] { "InfoSpeed", "InfoHp", "InfoNitro" }.Select(n => Find<dfSprite>(n).SpriteName));
		Assert.Equal("800", Find<dfLabel>("Giavang").Text);
		Assert.Equal("20", Find<dfLabel>("Giatien").Text);
		Assert.True(Active("Lock"));
		Assert.True(Active("ef2"));
		Assert.False(Active("ef1"));
	}

	/// <summary>
	/// The rows cover wrapping at both ends (6 next to 1, 1 back to 6) and one ordinary step back.
	/// </summary>
	[Theory]
	[InlineData("bt_nextxe", 6, 1)]
	[InlineData("bt_backxe", 1, 6)]
	[InlineData("bt_backxe", 4, 3)]
	public void BikeArrowsStepAndWrap(string arrow, int from, int to)
	{
		// This is set before Load so the scene starts on this bike.
		MotoState.state_moto = from;
		Load("ShowR");
		Run("click " + arrow);

		Assert.Equal(to, MotoState.state_moto);
		Assert.True(Active("moto" + to));
		Assert.False(Active("moto" + from));
	}

	/// <summary>
	/// Bike 2 costs 800 on Muavang or 20 on Muatien. Paying the exact price buys it, one short is
	/// refused with nothing spent, and each button spends only its own currency.
	/// </summary>
	[Theory]
	[InlineData("Muavang", 800, 0, true, 0, 0)]
	[InlineData("Muavang", 799, 50, false, 799, 50)]
	[InlineData("Muatien", 5000, 20, true, 5000, 0)]
	[InlineData("Muatien", 5000, 19, false, 5000, 19)]
	public void BuyingABikeSpendsItsPriceOrIsRefused(string button, int gold, int dola, bool bought, int goldLeft, int dolaLeft)
	{
		MotoState.state_moto = 2;
		MotoState.gold = gold;
		MotoState.dola = dola;
		Load("ShowR");
		Run("click " + button);

		// buyMoto is zero-based, so index 1 is bike 2.
		Assert.Equal(bought, MotoState.buyMoto[1]);
		Assert.Equal((goldLeft, dolaLeft), (MotoState.gold, MotoState.dola));
		Assert.Equal(!bought, Active("Lock") && Active("Muavang") && Active("Muatien"));
		Assert.Equal(bought ? 1 : 0, EngineDriver.Objects.Count(o => o.name == "hieuung_phaohoa(Clone)"));
		// The label groups thousands, so 5000 must read "5,000" under the invariant culture.
		Assert.Equal(goldLeft.ToString("#,0", CultureInfo.InvariantCulture), Find<dfLabel>("Sovang").Text);
	}

	[Fact]
	public void ABikeBoughtBeforeGoIsStillOwnedOnTheNextStart()
	{
		MotoState.state_moto = 2;
		Load("ShowR");
		Run("click Muavang");
		Run("click Bt_go");
		// Clearing statics and loading Menu acts as a fresh start, so ownership and gold must come
		// from what Bt_go saved.
		RestoreStatics();
		Load("Menu");

		Assert.True(MotoState.buyMoto[1]);
		// 1200 is the 2000 gold that the GuiShop buy test expects untouched, less the 800 price.
		Assert.Equal(1200, MotoState.gold);
	}

	[Theory]
	[InlineData("click Bt_go", "Loading", "stateMoto")]
	[InlineData("click Bt_back", "Menu", "stateMoto")]
	[InlineData("key Escape", "Menu", "stateMoto")]
	[InlineData("click Bt_achievement", "Achievement", "stateMoto")]
	public void LeavingTheShowroomSavesAndLoadsTheNextScreen(string command, string scene, string savedKey)
	{
		Load("ShowR");
		Run(command);
		FramesUntil(scene);

		Assert.True(Saved(savedKey));
		if (command == "click Bt_go") Assert.Equal("gameplay", MotoState.NameScreen);
		if (scene == "Achievement") Assert.Equal(2, MotoState.check_achievement_view);
	}
}

public class GuiShopTests : MenuTest
{
	public GuiShopTests() => Load("GuiShop");

	[Fact]
	public void ArrowTapsCycleTheThreeBikes()
	{
		// From bike 1, three right taps give 2, 3 and then wrap to 1. A left tap then wraps back
		// to 3.
		int[] seen = new int[4];
		for (int i = 0; i < 3; i++)
		{
			Run("tap 420 380");
			seen[i] = MotoState.state_moto;
		}
		Run("tap 60 380");
		seen[3] = MotoState.state_moto;

		Assert.Equal(new[] { 2, 3, 1, 3 }, seen);
		Assert.NotNull(GameObject.Find("moto3"));
		Assert.Null(GameObject.Find("moto1"));
	}

	[Theory]
	[InlineData(80, 750, "Menu")]
	[InlineData(240, 750, "Achievement")]
	public void BottomTapsLeaveTheScreen(float x, float y, string scene)
	{
		Run("tap " + x + " " + y);
		FramesUntil(scene);
	}

	[Fact]
	public void NextTapReadiesTheRace()
	{
		// Starting from GAME_OVER shows that the tap itself sets GAME_READY.
		GameOverScrip.state = GameOverScrip.GAME_OVER;
		Run("tap 400 750");
		Assert.Equal(GameOverScrip.GAME_READY, GameOverScrip.state);
	}

	[Fact]
	public void CardBuyButtonOwnsTheBikeWithoutPaying()
	{
		// A reload is needed because the constructor already loaded the screen with the default
		// bike.
		MotoState.state_moto = 3;
		Load("GuiShop");
		Run("click Muatien");

		Assert.True(MotoState.buyMoto[2]);
		// Gold stays at 2000, so this buy costs nothing.
		Assert.Equal(2000, MotoState.gold);
		Assert.Null(GameObject.Find("Lock"));
	}

	[Fact]
	public void BackAsksStartAppThenQuits()
	{
		Run("key Escape");
		Assert.Contains("StartApp.onBackPressed StartApp", Services.Requests);
		Assert.True(EngineDriver.QuitRequested);
	}
}
