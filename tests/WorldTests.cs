// The world around the rider: hazards by distance and lap, the police, notices, effects and decor.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests : RaceTest
{
	[Fact]
	public void HazardsWithinFiveHundredAreReleasedOnceTheQueueIsMade()
	{
		Race();
		// At 1.6 seconds nothing is on the road yet. By 2.0 seconds one of each hazard type has
		// been released.
		Seconds(1.6f);
		Assert.Equal(0, Count("Container(Clone)"));
		Seconds(0.4f);
		Assert.Equal(1, Count("Container(Clone)"));
		Assert.Equal(1, Count("Taxi(Clone)"));
		Assert.Equal(1, Count("Humer(Clone)"));
		Assert.Equal(1, Count("Police(Clone)"));
	}

	[Fact]
	public void PoliceAreReleasedOnlyWhileAtMostOneIsOnTheRoad()
	{
		Race();
		Seconds(2);
		Bike.transform.position = new Vector3(72, 1.64f, 1500);
		EngineDriver.Frames(2);
		// Six police have been released by z 1500, and no more by 3000.
		Assert.Equal(6, Count("Police(Clone)"));
		Bike.transform.position = new Vector3(72, 1.64f, 3000);
		EngineDriver.Frames(2);
		Assert.Equal(6, Count("Police(Clone)"));
	}

	[Fact]
	public void TheNextLapIsQueuedTwoHundredBeforeTheLapEnds()
	{
		Race();
		Seconds(2);
		// z 15850 is within 200 of 16000, so hazards for the next lap must already lie beyond
		// 16000.
		Bike.transform.position = new Vector3(72, 1.64f, 15850);
		EngineDriver.Frames(2);
		Assert.Contains(EngineDriver.Objects, g => g.name == "Container(Clone)" && g.transform.position.z > 16000);
	}

	[Fact]
	public void ThePoliceChaseEndsInAnArrestAndTheGameOverScreen()
	{
		Race();
		Aside();
		// The strike begins when a police rider turns from sitting to a baton swing.
		var clips = new Dictionary<Animation, string>();
		// strike stays -1 until the first police rider leaves the "ngoi" clip.
		int frame = 0, strike = -1;
		// The loop is capped at 1500 frames and stops as soon as the state leaves GAME_PLAY.
		for (; frame < 1500 && GameOverScrip.state == GameOverScrip.GAME_PLAY; frame++)
		{
			EngineDriver.Frames(1);
			foreach (PoliceScrip police in Object.FindObjectsOfType(typeof(PoliceScrip)))
			{
				Animation a = police.nhanvat.GetComponent<Animation>();
				// GetValueOrDefault gives null for a rider seen for the first time, so no strike
				// is counted on its first frame.
				if (strike < 0 && clips.GetValueOrDefault(a) == "ngoi" && a.clip != "ngoi") strike = frame;
				clips[a] = a.clip;
			}
		}
		Assert.Equal(GameOverScrip.GAME_CATCH, GameOverScrip.state);
		// The catch must follow the strike by 150 to 152 frames.
		Assert.InRange(frame - strike, 150, 152);
		Seconds(2);
		Assert.Equal("bat", Bike.nhanvat.GetComponent<Animation>().clip);
		// The bike's forward speed is compared to zero at one decimal place.
		Assert.Equal(0, Bike.GetComponent<Rigidbody>().velocity.z, 1);
		Seconds(6.5f);
		Assert.NotNull(GameObject.Find("bg_bicanhsatbat"));
		Assert.NotNull(GameObject.Find("GameOver"));
	}

	[Fact]
	public void AHundredthCoinSlidesInANotice()
	{
		// Starting at 99 means the first coin picked up makes 100.
		MotoState.coin = 99;
		Race();
		Seconds(2.2f);
		Assert.Equal("Collect 100 coins", Text("Thongbao"));
		Assert.Equal(0, Find<dfSprite>("Thongbao").RelativePosition.x);
		Assert.Equal(1, ES2.Load<int>("achistateCoin?encrypt=true&password=PLACEHOLDER_PASSWORD"));
	}

	[Fact]
	public void EffectsRunOutAndTheDecorMoves()
	{
		Race();
		Seconds(2.6f);
		// The nitro sparkle plays at 2.6 seconds and has stopped by 5.2.
		ParticleSystem sparkle = EngineDriver.Objects.First(g => g.name == "annitrodo(Clone)").GetComponent<ParticleSystem>();
		Assert.True(sparkle.isPlaying);
		Seconds(2.6f);
		Assert.False(sparkle.isPlaying);
		Aside();
		Run("down ButtonGun");
		Seconds(0.7f);
		Assert.Equal(1, Count("efBullet(Clone)"));
		// A car placed 12 ahead in the bike's lane gives the second shot a target, so it explodes.
		Spawn(2, At.x, 12);
		Run("down ButtonGun");
		Seconds(0.2f);
		Assert.Equal(1, Count("explosion(Clone)"));
		Seconds(5);
		// Five seconds later both the bullet effect and the explosion have been removed.
		Assert.Equal(0, Count("efBullet(Clone)") + Count("explosion(Clone)"));
		// The fan has turned, the window has faded and the sparks have risen, showing the decor
		// animates during the race.
		Assert.NotEqual(Quaternion.identity, GameObject.Find("fan").transform.rotation);
		Assert.NotEqual(1, Find<MeshRenderer>("window").material.color.a);
		Assert.True(Find<ParticleEmitter>("sparks").particles[0].position.y > 1);
	}
}
