// The race, through the gameplay scene the host builds and the commands the program reads.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public abstract class RaceTest : GameTest
{
	/// <summary>
	/// The bike is looked up by name on every use, so after a reload this is the new scene's bike.
	/// </summary>
	protected static BikeControler Bike => GameObject.Find("Motorcycle").GetComponent<BikeControler>();
	protected static Vector3 At => Bike.transform.position;
	/// <summary>
	/// Program.Run takes the command's words, split on single spaces, as separate arguments and
	/// returns its output text.
	/// </summary>
	protected static string Run(string command) => Program.Run(command.Split(' '));
	/// <summary>
	/// Frames run at 60 per second and the fraction is dropped: Seconds(0.5f) runs 30 frames and
	/// Seconds(3.2f) runs 192.
	/// </summary>
	protected static void Seconds(float s) => EngineDriver.Frames((int)(s * 60));
	protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();
	/// <summary>
	/// Counts only active objects whose name matches exactly, such as clones named
	/// explosion(Clone).
	/// </summary>
	protected static int Count(string name) => EngineDriver.Objects.Count(g => g.name == name && g.activeInHierarchy);
	protected static string Text(string name) => Find<dfLabel>(name).Text;

	/// <summary>Off the centre lane, where the pickups lie.</summary>
	protected static void Aside()
	{
		// Tilt -0.3 held for 30 frames moves the bike left of x 72, off the centre lane.
		Run("tilt -0.3");
		Seconds(0.5f);
		Run("tilt 0");
	}

	/// <summary>A race past the tutorial, 0.2 s after the countdown.</summary>
	protected static void Race()
	{
		// Clearing checkFirstPlay skips the tutorial; 3.2 seconds is just past the countdown,
		// which still reads GAME_READY at 2.9.
		MotoState.checkFirstPlay = false;
		EngineDriver.Load("gameplay");
		Seconds(3.2f);
	}

	protected static GameObject Spawn(int type, float x, float dz)
	{
		// type is 1-based into CallEnemy's list. The prefab's own height is kept so the car sits
		// on the road, and dz is measured from the bike.
		GameObject prefab = Find<CallEnemy>("CallEnemy").enemies[type - 1];
		return Object.Instantiate(prefab, new Vector3(x, prefab.transform.position.y, At.z + dz), Quaternion.identity);
	}

	/// <summary>
	/// Returns the i-th traffic bike under Quanlyxeco, in child order.
	/// </summary>
	protected static GameObject Traffic(int i) => GameObject.Find("Quanlyxeco").transform.GetChild(i).gameObject;

	/// <summary>To the right of the road, off the centre lane's pickups.</summary>
	protected static void KeepRight()
	{
		// Tilts right, then steps one frame at a time so the tilt is released on the first frame
		// at or past x 80.5.
		Run("tilt 0.3");
		while (At.x < 80.5f) EngineDriver.Frames(1);
		Run("tilt 0");
	}

	/// <summary>
	/// Keeps right and puts the first traffic bike 20 ahead, where Quanlyxeco wakes it, as riding
	/// up to it would.
	/// </summary>
	protected static GameObject Meet()
	{
		KeepRight();
		GameObject rider = Traffic(0);
		// x 83 puts the rider in the bike's right-hand lane, 20 ahead, keeping its height.
		rider.transform.position = new Vector3(83, rider.transform.position.y, At.z + 20);
		return rider;
	}
}

public class StartAndRideTests : RaceTest
{
	[Fact]
	public void CountdownStartsThePlayAndATapStartsTheScore()
	{
		MotoState.checkFirstPlay = false;
		EngineDriver.Load("gameplay");
		// This is the camera's spot before the countdown; it has moved by 2.9 seconds, though play
		// has not yet started.
		Vector3 camera = GameObject.Find("Camera").transform.position;
		Seconds(2.9f);
		Assert.Equal(GameOverScrip.GAME_READY, GameOverScrip.state);
		Assert.NotEqual(camera, GameObject.Find("Camera").transform.position);
		Seconds(0.3f);
		Assert.Equal(GameOverScrip.GAME_PLAY, GameOverScrip.state);
		Assert.Equal("0", Text("Diem"));
		Run("click taptoPlay");
		Seconds(1);
		Assert.True(Find<Score>("Diem").score > 0);
		// The shown score is (distance score + coins × 100) × 50 with thousands separators: score
		// 12 with 1 coin gives (12 + 100) × 50 = 5,600.
		Assert.Equal(((Find<Score>("Diem").score + Find<CoinInfo>("CoinInfo").coin * 100) * 50).ToString("N0"), Text("Diem"));
	}

	[Fact]
	public void TiltSteersOutsideTheDeadZoneAndTheHudFollows()
	{
		Race();
		// 0.05 lies inside the dead zone, so x stays at 72 to one decimal.
		Run("tilt 0.05");
		Seconds(0.5f);
		Assert.Equal(72, At.x, 1);
		Run("tilt -0.3");
		Seconds(0.5f);
		Assert.True(At.x < 70);
		Assert.Equal("90", Text("met"));
		// Full nitro fills 0.8 of the bar, not 1, since the fill is nitroPercent / 100 × 0.8 as
		// checked after boosting.
		Assert.Equal(0.8f, Find<dfSprite>("nitro").FillAmount, 2);
		Assert.Equal(1, Find<dfSprite>("hp").FillAmount, 2);
	}

	[Fact]
	public void WallScrapeCostsTenHpASecondThenThirty()
	{
		Race();
		Run("tilt 1");
		Seconds(1.5f);
		float start = Bike.hp;
		Seconds(1);
		// Measured after 1.5 seconds on the wall, the next second costs 10 hp within half a point.
		// The two seconds after it cost more than 40 more, the higher rate.
		Assert.InRange(Bike.hp, start - 10.5f, start - 9.5f);
		Seconds(2);
		Assert.True(Bike.hp < start - 50);
		Assert.Equal(Bike.hp / 100, Find<dfSprite>("hp").FillAmount, 1);
	}

	[Fact]
	public void RoadSectionsCycleAheadOfTheCamera()
	{
		Race();
		Bike.transform.position = new Vector3(72, 1.64f, 4900);
		Seconds(1);
		// At z 4900 the first section has moved ahead to z 16000 and state_map is 2; riding on
		// through 13000 and 15700 brings state_map back to 1.
		Assert.Equal(16000, Find<MapControl>("Camera").map1.transform.position.z);
		Assert.Equal(2, MapControl.state_map);
		foreach (float z in new[] { 13000f, 15700f })
		{
			Bike.transform.position = new Vector3(72, 1.64f, z);
			Seconds(1);
		}
		Assert.Equal(1, MapControl.state_map);
		Assert.True(GameObject.Find("race_vong1") != null && GameObject.Find("race_vong4") == null);
	}
}

public class NitroAndPickupTests : RaceTest
{
	/// <summary>
	/// The button and the DownNitro message must drive the same boost.
	/// </summary>
	[Theory]
	[InlineData("down ButtonNitro", "up ButtonNitro")]
	[InlineData("send Motorcycle DownNitro True", "send Motorcycle DownNitro False")]
	public void HeldNitroBoostsDrainsAndPullsTheCameraBack(string press, string release)
	{
		Race();
		Aside();
		Run(press);
		Seconds(2);
		Assert.Equal(30, Bike.speed_bonus, 1);
		// Two seconds of boost leave 83 to 86 percent of a full tank and a speed bonus of about
		// 30.
		Assert.InRange(Bike.nitroPercent, 83, 86);
		Assert.Equal(Bike.nitroPercent / 100 * 0.8f, Find<dfSprite>("nitro").FillAmount, 2);
		// The camera drops back more than 11 behind the bike while boosting.
		Assert.True(GameObject.Find("Camera").transform.position.z < At.z - 11);
		Run(release);
		Seconds(2);
		Assert.True(Bike.speed_bonus < 1);
	}

	[Fact]
	public void NitroRefillsAtFourASecondAfterTwoSecondsUpToItsCap()
	{
		Race();
		Aside();
		Run("down ButtonNitro");
		Seconds(1);
		Run("up ButtonNitro");
		float left = Bike.nitroPercent;
		Seconds(2);
		// Nothing refills for two seconds after release; the third second adds 4, compared to the
		// nearest whole percent.
		Assert.Equal(left, Bike.nitroPercent, 0);
		Seconds(1);
		Assert.Equal(left + 4, Bike.nitroPercent, 0);
		// The tank is within 30 of full here, so adding 30 stops at the cap of 100.
		Bike.AddNitro(30);
		Assert.Equal(100, Bike.nitroPercent);
	}

	[Fact]
	public void RidingThroughTheLanePicksUpCoinsNitroGunAndClub()
	{
		Race();
		// Riding straight down the centre lane for 2.4 more seconds collects 3 coins, each adding
		// 1 gold to the starting 2000, and 2 nitro pickups.
		Seconds(2.4f);
		Assert.Equal(3, Find<CoinInfo>("CoinInfo").coin);
		Assert.Equal(2003, MotoState.gold);
		Assert.Equal(2, MotoState.nitro);
		Assert.Equal("x10", Text("soluong"));
		// 1.2 seconds later the lane's club pickup has replaced the gun, and its count reads x8.
		Seconds(1.2f);
		Assert.Equal(VukhiControl.GAY, VukhiControl.state);
		Assert.Equal("x8", Text("soluong"));
		Assert.Equal("icongay", Find<dfSprite>("hinhanh").SpriteName);
		// Pickups left more than 31 behind the bike are no longer active.
		Assert.DoesNotContain(EngineDriver.Objects, g => g.activeInHierarchy && (g.GetComponent<NitroControl>() != null || g.GetComponent<ItemControl>() != null)
			&& g.transform.position.z < At.z - 31);
	}

	[Fact]
	public void CoinsAndHitsJoinTheScoreAndTheBestIsKept()
	{
		Race();
		Run("click taptoPlay");
		Seconds(1.5f);
		var info = Find<CoinInfo>("CoinInfo");
		info.AddHit();
		Seconds(0.1f);
		int score = Find<Score>("Diem").score;
		// AddHit adds 100 before the × 50, giving (score + coins × 100 + 100) × 50.
		Assert.Equal(((score + info.coin * 100 + 100) * 50).ToString("N0"), Text("Diem"));
		MotoState.highScore = 1;
		GameOverScrip.state = GameOverScrip.GAME_OVER;
		// Six frames of GAME_OVER are enough for a total above the stored 1 to become the high
		// score.
		Seconds(0.1f);
		Assert.Equal((score + info.coin * 100 + 100) * 50, MotoState.highScore);
	}
}

public class CombatTests : RaceTest
{
	[Fact]
	public void ButtonGunFiresABulletThatDestroysATaxi()
	{
		Race();
		Aside();
		GameObject taxi = Spawn(2, At.x, 12);
		Run("down ButtonGun");
		Assert.Equal("x4", Text("soluong"));
		Seconds(0.3f);
		Assert.True(taxi == null);
		Assert.Equal(1, Find<CoinInfo>("CoinInfo").hit);
		// The taxi 12 ahead is gone within 18 frames, counting one hit and leaving one active
		// explosion.
		Assert.Equal(1, Count("explosion(Clone)"));
	}

	[Fact]
	public void ContainersTakeThreeBulletsAndTrafficBikesOne()
	{
		Race();
		Aside();
		GameObject container = Spawn(1, At.x, 60);
		// A container 60 ahead survives two shots 0.4 seconds apart and is destroyed by the third.
		for (int i = 0; i < 2; i++) { Run("down ButtonGun"); Seconds(0.4f); }
		Assert.True(container != null);
		Run("down ButtonGun");
		Seconds(0.4f);
		Assert.True(container == null);
		GameObject rider = Traffic(0);
		rider.transform.position = At + new Vector3(0, 0, 6);
		Run("down ButtonGun");
		Seconds(0.3f);
		Assert.Equal(2, Find<CoinInfo>("CoinInfo").hit);
		// A traffic bike 6 ahead needs one shot; hits reach 2, but kill is 1 after both targets.
		Assert.Equal(1, MotoState.kill);
	}

	/// <summary>Mend 3: the blow is read from the bike named Motorcycle.</summary>
	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void ThreeClubSwingsOrKicksWreckATrafficBikeAlongside(bool club)
	{
		Race();
		// Waiting 3 seconds on the centre lane picks up the club. Otherwise the bike keeps right
		// of the pickups and fires five then four times, using up both weapons and leaving CAMTAY.
		if (club) Seconds(3);
		else
		{
			KeepRight();
			// The five bullets, then the four clubs, run out.
			foreach (int presses in new[] { 5, 4 })
			{
				for (int i = 0; i < presses; i++) Run("down ButtonGun");
				Seconds(0.4f);
			}
		}
		Assert.Equal(club ? VukhiControl.GAY : VukhiControl.CAMTAY, VukhiControl.state);
		// The loop waits until the rider's first blow lands, so the swings start with it
		// alongside.
		GameObject rider = Meet();
		while (Bike.hp == 100) EngineDriver.Frames(1);
		int blows = 0;
		// Counts presses 0.7 seconds apart until a kill is recorded, capped at 6; exactly 3 are
		// needed.
		for (; MotoState.kill == 0 && blows < 6; blows++) { Run("down ButtonGun"); Seconds(0.7f); }
		Assert.Equal(3, blows);
		Assert.Equal(1, Find<CoinInfo>("CoinInfo").hit);
		Seconds(1);
		Assert.True(rider == null);
	}

	[Fact]
	public void ATrafficBikeTheRiderCatchesStrikesForTenAndTheScreenBleeds()
	{
		Race();
		GameObject rider = Meet();
		// Waits up to 300 frames for the first blow. It costs 10 hp and comes with the rider
		// within 3 of the bike and the Blood overlay above 0.9 opacity.
		for (int i = 0; i < 300 && Bike.hp == 100; i++) EngineDriver.Frames(1);
		Assert.Equal(90, Bike.hp);
		Assert.InRange(rider.transform.position.z, At.z - 3, At.z + 3);
		Assert.True(Find<dfSprite>("Blood").Opacity > 0.9f);
		Assert.StartsWith("danhgay", rider.GetComponent<MotorEnemyScrip>().nhanvat.GetComponent<Animation>().clip);
		// No second blow lands in the next 0.3 seconds.
		Seconds(0.3f);
		Assert.Equal(90, Bike.hp);
	}
}
