/*
 * Drives the Achievement scene through the menu harness: each test seeds MotoState counters and
 * tier indexes, loads the scene, then reads the rows Achievement1 to Achievement7 or clicks a
 * row's Get to claim. A claim is checked in three places: the track's tier index in stateDistance,
 * the gold credited after a delay of frames, and what a later load shows. Restoring the statics
 * before that load proves the tier was saved.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class AchievementTests : MenuTest
{
	/// <summary>
	/// Text reads a label, and Get the claim button, among the direct children of row
	/// Achievement&lt;type&gt;, where type 1 to 7 picks the track.
	/// </summary>
	static string Text(int type, string child) => ((dfLabel)Child("Achievement" + type, child)).Text;

	static dfButton Get(int type) => (dfButton)Child("Achievement" + type, "Get");

	[Fact]
	public void TheSevenTracksShowProgressFromMotoState()
	{
		MotoState.distance = 1500;
		MotoState.kill = 60;
		MotoState.nitro = 10;
		MotoState.coin = 250;
		MotoState.buyColdWeapon[2] = true;
		MotoState.buyMoto[1] = MotoState.buyMoto[4] = true;
		MotoState.stateDistance[0] = 1;
		MotoState.stateDistance[3] = 1;
		Load("Achievement");

		// Progress is shown against the current tier's target; 1500 of the first distance target
		// 3000 also gives the half-filled bar checked below.
		Assert.Equal(new[] { "1500/3000", "60/50", "10/50", "250/200", "1/1", "0/1", "2/1" }, Enumerable.Range(1, 7).Select(t => Text(t, "chitieu")));
		Assert.Equal(new[] { "Fugitive", "Double kill", "Nitro 1st", "Moneyed", "Revolting", "Gun", "Motor" }, Enumerable.Range(1, 7).Select(t => Text(t, "Name")));
		// A claim is enabled once progress reaches the target: 60/50, 250/200, 1/1 and 2/1
		// qualify, while 1500/3000, 10/50 and 0/1 do not.
		Assert.Equal(new[] { false, true, false, true, true, false, true }, Enumerable.Range(1, 7).Select(t => Get(t).IsEnabled));
		Assert.Equal("500", Get(1).Text);
		Assert.Equal(0.5f, ((dfSprite)Child("Achievement1", "tiendo")).FillAmount);
	}

	[Fact]
	public void ClaimingATierPaysItShowsTheNextAndDisablesTheButtonUntilItIsMet()
	{
		MotoState.distance = 1500;
		Load("Achievement");
		Run("click Achievement1/Get");

		Assert.Single(EngineDriver.Objects, o => o.name == "phaohoa(Clone)");
		Assert.Equal("Fugitive", Text(1, "Name"));
		Assert.Equal("1500/3000", Text(1, "chitieu"));
		Assert.Equal(1, AchievementScrip.stateDistance[0]);
		// Gold starts at 2000, and the 200 reward lands only after 125 frames. The total label
		// then counts up: it is partway 20 frames later and reads 2,200 by the end, with
		// separators stripped before parsing.
		EngineDriver.Frames(125);
		Assert.Equal(2200, MotoState.gold);
		Assert.Equal("+200", Find<dfLabel>("vangcong").Text);
		EngineDriver.Frames(20);
		Assert.InRange(int.Parse(Find<dfLabel>("sovang").Text.Replace(",", "")), 2001, 2199);
		EngineDriver.Frames(60);

		Assert.Equal("2,200", Find<dfLabel>("sovang").Text);
		Assert.False(Get(1).IsEnabled);
		Assert.Equal("500", Get(1).Text);
		Assert.Equal(1, MotoState.stateDistance[0]);
	}

	[Fact]
	public void ASecondClaimWhileTheFirstCountsUpPaysBoth()
	{
		MotoState.buyColdWeapon[1] = MotoState.buyMoto[1] = true;
		Load("Achievement");
		Run("click Achievement5/Get");
		EngineDriver.Frames(10);
		Run("click Achievement7/Get");
		EngineDriver.Frames(250);

		// Both rewards are paid, 6000 over the starting 2000, even though the second click comes
		// while the first count-up is still running.
		Assert.Equal(8000, MotoState.gold);
		Assert.Equal("8,000", Find<dfLabel>("sovang").Text);
	}

	[Fact]
	public void ClaimingTheLastTierFinishesTheTrack()
	{
		MotoState.distance = 30000;
		MotoState.stateDistance[0] = 8;
		Load("Achievement");
		Run("click Achievement1/Get");

		Assert.False(Get(1).IsEnabled);
		Assert.Equal("", Get(1).Text);
		Assert.Equal("none", ((dfSprite)Child("Achievement1", "iconCoin")).SpriteName);
		EngineDriver.Frames(125);
		Assert.Equal(5500, MotoState.gold);
		Assert.Equal(9, MotoState.stateDistance[0]);

		Load("Achievement");
		// After the last tier the track keeps its final name and target and cannot be claimed
		// again.
		Assert.Equal(("Windwalk", "30000/30000"), (Text(1, "Name"), Text(1, "chitieu")));
		Assert.False(Get(1).IsEnabled);
	}

	[Theory]
	[InlineData(1, "Menu")]
	[InlineData(2, "ShowR")]
	[InlineData(3, "Shop")]
	public void BackSavesTheTiersAndReturnsWhereItCameFrom(int view, string scene)
	{
		// Views 1, 2 and 3 lead back to Menu, ShowR and Shop; kill 50 meets the second track's
		// target, so its claim is enabled.
		MotoState.check_achievement_view = view;
		MotoState.kill = 50;
		Load("Achievement");
		Run("click Achievement2/Get");
		Run("key Escape");
		FramesUntil(scene);

		Assert.Equal(1, MotoState.stateDistance[1]);
		// Restoring the statics and loading Menu mimics a new run, so the tier read back there
		// must come from the save made by Back.
		RestoreStatics();
		Load("Menu");
		Assert.Equal(1, MotoState.stateDistance[1]);
	}

	[Fact]
	public void BackWithNoViewToReturnToSavesAndStays()
	{
		Load("Achievement");
		Run("key Escape");
		EngineDriver.Frames(60);

		// With check_achievement_view at its first value, the save is still written but no other
		// scene is loaded.
		Assert.True(Saved("stateQuest0"));
		Assert.Equal("Achievement", Application.loadedLevelName);
	}
}
