// Pause, the end of a run and what follows it.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PauseTests : RaceTest
{
	[Fact]
	public void ButtonPauseStopsTimeAndResumeRestartsIt()
	{
		Race();
		Run("click ButtonPause");
		Assert.Equal(0, Time.timeScale);
		// Pausing also requests an ad, which is logged in Services.Requests.
		Assert.Contains("ad ShowAd", Services.Requests);
		Run("frames 1");
		Assert.NotNull(GameObject.Find("RESUME"));
		Run("tap 240 280");
		Run("frames 1");
		Assert.Equal(1, Time.timeScale);
		Assert.Null(GameObject.Find("RESUME"));
	}

	[Fact]
	public void BackKeyAndLeavingTheAppPauseAndTheKeyResumes()
	{
		Race();
		Run("key Escape");
		Assert.Equal(0, Time.timeScale);
		Run("key Escape");
		Assert.Equal(1, Time.timeScale);
		Run("apppause");
		Assert.Equal(0, Time.timeScale);
		// Leaving the app pauses through the same PauseScrip, which then sits in state 1.
		Assert.Equal(1, Find<PauseScrip>("PauseControl").state);
	}

	[Fact]
	public void MenuNoAndYesLeadBackToTheMenuAndSave()
	{
		EngineDriver.Register("Menu", () => { });
		Race();
		Run("click ButtonPause");
		// The first tap asks for confirmation with YES. A tap on the other side declines and
		// returns to RESUME, and the second confirmation is accepted: it loads Menu with time
		// restored and the high score written to this test's save folder.
		Run("tap 240 360");
		Run("frames 1");
		Assert.NotNull(GameObject.Find("YES"));
		Run("tap 380 200");
		Run("frames 1");
		Assert.NotNull(GameObject.Find("RESUME"));
		Run("tap 240 360");
		Run("frames 1");
		Run("tap 100 200");
		Run("frames 60");
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.True(File.Exists(Path.Combine(saveDir, "highScore")));
	}

	[Fact]
	public void NewPauseControlResumesAndRestarts()
	{
		Race();
		Run("click ButtonPause");
		// The same flow is driven by messages: MenuBut moves to state 2, and NoBut then ResumeBut
		// return to 0 with time running and a mid ad load requested.
		Run("send NewPauseControl MenuBut");
		Assert.Equal(2, Find<PauseScrip>("PauseControl").state);
		Run("send NewPauseControl NoBut");
		Run("send NewPauseControl ResumeBut");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, Find<PauseScrip>("PauseControl").state);
		Assert.Contains("ad LoadAd mid", Services.Requests);
		Seconds(1);
		Run("send NewPauseControl RestartBut");
		Run("frames 70");
		Assert.Equal(GameOverScrip.GAME_READY, GameOverScrip.state);
		// RestartBut resets the race to GAME_READY with the bike back near the start of the road.
		Assert.True(At.z < 20);
		EngineDriver.Register("Menu", () => { });
		Run("send NewPauseControl YesBut");
		Run("frames 40");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void MusicAndSoundButtonsToggleAndSave()
	{
		Race();
		Run("click ButtonPause");
		Run("frames 1");
		Run("tap 100 440");
		Run("tap 380 440");
		// One tap clears check_sound and the other check_vibrate, and the sound flag read back
		// from the save is false.
		Assert.False(MotoState.check_sound);
		Assert.False(MotoState.check_vibrate);
		Assert.False(ES2.Load<bool>("checkSound?encrypt=true&password=PLACEHOLDER_PASSWORD"));
	}
}

public class EndTests : RaceTest
{
	static void Crash()
	{
		// With 1 hp, two seconds of full-tilt steering into the wall are enough for the scrape to
		// end the run.
		Bike.hp = 1;
		Run("tilt 1");
		Seconds(2);
		Run("tilt 0");
	}

	[Fact]
	public void LosingAllHpShowsTheGameOverScreenAfterSixSeconds()
	{
		Race();
		Crash();
		Assert.Equal(GameOverScrip.GAME_OVER, GameOverScrip.state);
		// The GameOver screen appears between 4 and 5.3 seconds after Crash returns, and the score
		// label is checked 2.5 seconds after that.
		Seconds(4);
		Assert.Null(GameObject.Find("GameOver"));
		Seconds(1.3f);
		Assert.NotNull(GameObject.Find("GameOver"));
		Assert.Contains("ad ShowAd", Services.Requests);
		Seconds(2.5f);
		Assert.Equal(GameOverScrip.score.ToString("N0"), EngineDriver.GuiLabels[0]);
		// The finished score is written to MotoState.highScore.
		Assert.Equal(GameOverScrip.score, MotoState.highScore);
		Assert.Null(GameObject.Find("Rateus"));
	}

	[Fact]
	public void EveryThirdGameOverAsksForARating()
	{
		// Counter 2 makes this game over the third, the one that asks for a rating. The state is
		// set directly, so no crash is needed, and 6.1 seconds passes the screen's delay.
		GameOverScrip.Counter = 2;
		Race();
		GameOverScrip.state = GameOverScrip.GAME_OVER;
		Seconds(6.1f);
		Assert.NotNull(GameObject.Find("Rateus"));
	}

	[Fact]
	public void ABarrierCostsThirtyHpAndAHumerOrAFallEndsTheRun()
	{
		Race();
		// At z 390 in the centre lane the bike meets a barrier, which takes it from 100 to 70 hp.
		Bike.transform.position = new Vector3(72, 1.64f, 390);
		Seconds(0.5f);
		Assert.Equal(70, Bike.hp);
		// Enemy type 3 is placed 3 ahead in the bike's lane with no sideways speed, so it cannot
		// miss, and it ends the run within 3 frames.
		Spawn(3, At.x, 3).GetComponent<TaxiScrip>().velocity_x = 0;
		EngineDriver.Frames(3);
		Assert.Equal(GameOverScrip.GAME_OVER, GameOverScrip.state);
		Race();
		// In a fresh race, turning off the first box collider under map1 lets the bike fall, and
		// the fall also ends the run.
		Find<MapControl>("Camera").map1.GetComponentInChildren<BoxCollider>().enabled = false;
		Seconds(1);
		Assert.Equal(GameOverScrip.GAME_OVER, GameOverScrip.state);
	}

	[Fact]
	public void SaveMePaysDollarsContinuesClearsNearbyCarsAndDoublesTheCost()
	{
		MotoState.dola = 50;
		Race();
		Crash();
		Seconds(5.5f);
		GameObject taxi = Spawn(2, 64, 30);
		// With 50 dollars, the first save offer costs 10 and its timer bar is running.
		Assert.Equal("10", Text("CostLabel"));
		Assert.True(Find<dfSprite>("Time").FillAmount > 0);
		Run("click ButtonSave");
		Assert.Equal(40, MotoState.dola);
		Assert.Equal(GameOverScrip.GAME_PLAY, GameOverScrip.state);
		Assert.Equal(100, Bike.hp);
		// The save removes the taxi spawned 30 ahead, and the offer after the next crash costs 20.
		Assert.True(taxi == null);
		Crash();
		Seconds(6);
		Assert.Equal("20", Text("CostLabel"));
	}

	[Fact]
	public void TheShieldBlocksARidersBlowForFiveSeconds()
	{
		MotoState.soluongkhien = 1;
		Race();
		GameObject rider = Meet();
		// With its one shield in use, the bike takes no harm from the rider alongside for 3
		// seconds. By 5.5 seconds the shield is off and damage has landed.
		Run("click ImageShield");
		Assert.Equal("0", Text("NumbShield"));
		Seconds(3);
		Assert.InRange(rider.transform.position.z, At.z - 3, At.z + 3);
		Assert.Equal(100, Bike.hp);
		Seconds(2.5f);
		Assert.False(Bike.sudungkhien);
		Assert.True(Bike.hp < 100);
	}

	[Fact]
	public void GameOverFbButtonShares()
	{
		Race();
		GameOverScrip.state = GameOverScrip.GAME_OVER;
		// Activating the GameOver object skips the wait for the screen, so its buttons can be
		// tapped after one frame.
		Bike.GameOver.SetActive(true);
		Run("frames 1");
		Run("tap 380 690");
		Assert.Contains("FbLogger.ShareAapp", Services.Requests);
	}

	[Fact]
	public void GameOverButtonsLeaveForTheirScenes()
	{
		// Each target level is registered with an empty setup before the taps load it.
		foreach (string level in new[] { "Loading", "Shop", "Menu", "ShowR" }) EngineDriver.Register(level, () => { });
		(string tap, string level)[] buttons = { ("100 590", "Loading"), ("240 590", "Shop"), ("380 590", "Menu"), ("100 690", "ShowR") };
		// Each pass starts a new race, so Bike and the screen are found afresh.
		foreach (var (tap, level) in buttons)
		{
			Race();
			GameOverScrip.state = GameOverScrip.GAME_OVER;
			Bike.GameOver.SetActive(true);
			Run("frames 1");
			Run("tap " + tap);
			Run("frames 40");
			Assert.Equal(level, Application.loadedLevelName);
		}
		Assert.Equal("gameplay", MotoState.NameScreen);
		Race();
		GameOverScrip.state = GameOverScrip.GAME_OVER;
		Bike.GameOver.SetActive(true);
		Run("frames 1");
		// The remaining button restarts in place: no level is loaded, and the race returns to
		// GAME_READY.
		Run("tap 240 690");
		Run("frames 40");
		Assert.Equal(GameOverScrip.GAME_READY, GameOverScrip.state);
	}
}
