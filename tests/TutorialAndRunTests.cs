// The tutorial, passed traffic placed ahead again, the distance saved and the item bonuses.
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialAndRunTests : RaceTest
{
	[Fact]
	public void TutorialHoldsTheBikeStillUntilTheNitroPress()
	{
		EngineDriver.Load("gameplay");
		// After 4.2 seconds the tutorial reaches step 1 with time paused.
		Seconds(4.2f);
		Assert.Equal(1, BikeControler.stateGuide);
		Assert.Equal(0, Time.timeScale);
		Assert.True(Bike.GetComponent<Rigidbody>().isKinematic);
		// An unchanged z a second later shows the kinematic bike is held in place while paused.
		float z = At.z;
		Seconds(1);
		Assert.Equal(z, At.z);
		Run("down ButtonNitro");
		Assert.Equal(2, BikeControler.stateGuide);
		Assert.Equal(1, Time.timeScale);
		Assert.False(Bike.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void TutorialStopsForTheGunPressThenReloadsAndIsNotShownAgain()
	{
		// An empty Loading scene is registered so the reload that ends the tutorial can complete.
		EngineDriver.Register("Loading", () => { });
		EngineDriver.Load("gameplay");
		Seconds(4.2f);
		Run("down ButtonNitro");
		Run("up ButtonNitro");
		// Releasing nitro lets the tutorial run on to step 5, which pauses again until the gun is
		// pressed.
		Seconds(10.2f);
		Assert.Equal(5, BikeControler.stateGuide);
		Assert.Equal(0, Time.timeScale);
		Run("down ButtonGun");
		Assert.Equal(6, BikeControler.stateGuide);
		Assert.Equal(1, Time.timeScale);
		Seconds(3);
		Assert.Equal("Loading", Application.loadedLevelName);
		RestoreStatics();
		// A fresh LoadInfo reads the saved state after one frame, showing the finished tutorial
		// was stored as played.
		new GameObject("LoadInfo").AddComponent<LoadInfo>();
		EngineDriver.Frames(1);
		Assert.False(MotoState.checkFirstPlay);
	}

	[Fact]
	public void PassedTrafficIsPlacedAheadAgainAndWokenNearTheBike()
	{
		Race();
		for (int i = 0; i < 4; i++)
		{
			// Putting the bike 50 behind each car must wake it.
			Bike.transform.position = new Vector3(72, 1.64f, Traffic(i).transform.position.z - 50);
			EngineDriver.Frames(1);
			Assert.True(Traffic(i).activeSelf);
		}
		// At z 2000 the first car has been passed, so it is deactivated and moved more than 300
		// ahead.
		Bike.transform.position = new Vector3(72, 1.64f, 2000);
		EngineDriver.Frames(1);
		GameObject first = Traffic(0);
		Assert.False(first.activeSelf);
		Assert.True(first.transform.position.z > 2000 + 300);
		Bike.transform.position = new Vector3(72, 1.64f, first.transform.position.z - 50);
		EngineDriver.Frames(1);
		Assert.True(first.activeSelf);
	}

	[Fact]
	public void ScoreRecordsTheDistanceRun()
	{
		Race();
		Run("click taptoPlay");
		Seconds(1);
		// The score runs one above the stored distance.
		Assert.Equal(Find<Score>("Diem").score - 1, MotoState.distance, 0);
		Assert.True(MotoState.distance > 50);
	}

	[Fact]
	public void NitroAndBloodItemsRaiseTheirOwnCapsByFifteenPercent()
	{
		MotoState.itemNitro = true;
		Race();
		Assert.Equal(115, Bike.c_nitroPercent);
		Assert.Equal(100, Bike.c_hp);
		MotoState.itemBlood = true;
		Run("load gameplay");
		EngineDriver.Frames(1);
		// On the second load nitro is back to 100, so the nitro bonus does not carry into the next
		// race.
		Assert.Equal(100, Bike.c_nitroPercent);
		Assert.Equal(115, Bike.hp);
	}
}
