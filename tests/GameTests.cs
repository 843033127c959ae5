/*
 * Runs the game's scenes under xUnit by stepping Engine through frames and seconds and sending
 * input as Program.Command strings. Each test then checks Engine.Log for sounds and prints,
 * Engine.Drawn for GUI calls, PlayerPrefs, and object positions. The constructor resets the
 * engine, preferences and static flags, and StartRace gives tests a race that has already passed
 * its countdown.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {
	/// <summary>
	/// xUnit builds a new instance for each test, so this reset runs before every test; without it,
	/// scores, flags and saved preferences would leak from one test into the next.
	/// </summary>
	public GameTests () {
		Engine.Clear();
		PlayerPrefs.DeleteAll();
		CubeRace.IsGameOver = false;
		CheckPoint_Script.crossedCheckPoint = false;
		MenuScene.isPlayingBtn = false;
		MenuScene.sceneChange = 0;
	}

	/// <summary>
	/// 1.72 s is past the countdown: the countdown test sees GO by 1.3 s and every enemy active by
	/// about 1.7 s.
	/// </summary>
	static CubeRace StartRace () {
		CubeRace race = Scenes.Race();
		Engine.Run(1.72f);
		return race;
	}

	[Fact]
	public void MenuStartsItsMusicAndAdAndAnswersEachButtonAndEscape () {
		Scenes.Menu();
		Engine.Run(0.04f);
		// The first 0.04 s must log menu music, the first-run print and the ad request, in that
		// order, and store sound as 1.
		Assert.Equal(new[] { "play menu music at volume 1", "print: First time Call", "log: AdMob interstitial ad requested" }, Engine.Log);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		// This click is expected to show a full-screen 480 by 800 loading box.
		Program.Command("click 300 600");
		Assert.Contains("Box loading skin \"\" at 0,0 to 480,800", Engine.Drawn);
		foreach (string click in new[] { "click 50 650", "click 300 650", "click 400 670", "click 50 560" })
			Program.Command(click);
		// Each of the five clicks, including the one at 300,600, plays the click sound once.
		Assert.Equal(5, Engine.Log.Count(line => line == "play once click at volume 1"));
		// This keeps only scene loads, opened links and the share call: five entries for five
		// clicks, with the 300,600 click first loading Select_Scene.
		Assert.Equal(new[] { "load level Select_Scene", "load level HighScore", "open https://play.google.com/store/apps/details?id=com.ixdafen.speed.bike.traffic.rider", "open https://play.google.com/store/search?q=ixdafen", "log: share sheet opened" },
			Engine.Log.Where(line => line.StartsWith("load") || line.StartsWith("open") || line.StartsWith("log: share")));
		Program.Command("press escape");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void SoundToggleMutesAndUnmutesTheClickSound () {
		MenuScene menu = Scenes.Menu();
		// 150,640 toggles the click volume between 1 and 0, and a muted click is still played, at
		// volume 0.
		Program.Command("click 150 640");
		Assert.Equal(0, menu.clickSound.volume);
		Program.Command("click 300 600");
		Assert.Contains("play once click at volume 0", Engine.Log);
		Program.Command("click 150 640");
		Assert.Equal(1, menu.clickSound.volume);
	}

	[Fact]
	public void RaceCountsDownThenStartsTheEnemiesAndScoresEveryTwentiethOfASecond () {
		CubeRace race = Scenes.Race();
		Engine.Step();
		Assert.Contains("Button button \"3\" at 110,190 to 390,330", Engine.Drawn);
		Engine.Run(1.3f);
		Assert.Contains("Button button \"GO\" at 110,190 to 390,330", Engine.Drawn);
		// At GO the race has not started and Enemy6 is still inactive; 0.4 s later all six enemies
		// must be active.
		Assert.False(race.GameStrat || race.Enemy6.activeSelf);
		Engine.Run(0.4f);
		Assert.True(new[] { race.Enemy1, race.Enemy2, race.Enemy3, race.Enemy4, race.Enemy5, race.Enemy6 }.All(enemy => enemy.activeSelf));
		int score = CubeRace.score;
		float z = race.transform.position.z;
		Engine.Run(1);
		// One second adds 20 points, one every 0.05 s, and moves the car 100 units along z.
		Assert.Equal(score + 20, CubeRace.score);
		Assert.Equal(z + 100, race.transform.position.z, 0.01);
		Assert.Contains("Label \"" + CubeRace.score + "\" at 10,690 to 310,790", Engine.Drawn);
		Assert.Contains("Label \"" + race.meterSpeed + "\" at 412,690 to 712,790", Engine.Drawn);
	}

	/// <summary>
	/// Each row gives the score, the cruise speed and the speed while touching; for example, score
	/// 1002 cruises at 150 and gives 230 under a touch.
	/// </summary>
	[Theory]
	[InlineData(100, 100, 150)]
	[InlineData(202, 120, 200)]
	[InlineData(1002, 150, 230)]
	[InlineData(3002, 180, 280)]
	[InlineData(4002, 200, 320)]
	public void SpeedFollowsTheScoreTierAndTouchIsNitro (int score, float cruise, float nitro) {
		CubeRace race = StartRace();
		CubeRace.score = score;
		Engine.Step();
		Assert.Equal(cruise, race.speed);
		// Only scores above 200 set isspeedValueInc and draw the speed-up texture, so the 100 row
		// expects neither.
		Assert.Equal(score > 200, race.isspeedValueInc && Engine.Drawn.Any(line => line.StartsWith("DrawTexture speed up")));
		Program.Command("touch 0.02");
		Assert.Equal(nitro, race.speed);
		Assert.True(race.nitro.activeSelf);
		Assert.Equal("play nitro music at volume 1", Engine.Log.Last());
	}

	[Fact]
	public void TrafficComesInTheThreeLanesAheadFasterAtEachTierAndGoesAfterTwelveSeconds () {
		CubeRace race = StartRace();
		Engine.Run(0.32f);
		// Spawned traffic is found by the (Clone) suffix that Unity gives instantiated objects.
		GameObject[] first = Engine.Objects.Where(found => found.name.EndsWith("(Clone)")).ToArray();
		// The first wave has one car at each of the three lane positions, 280 to 300 units ahead
		// of the player.
		Assert.Equal(new[] { -63, -44.744f, -26.744f }, first.Select(car => car.transform.position.x).OrderBy(x => x));
		Assert.All(first, car => Assert.InRange(car.transform.position.z - race.transform.position.z, 280, 300));
		CubeRace.score = 4001;
		Engine.Run(3.02f);
		// At score 4001, the next 3.02 s must add exactly nine more clones.
		Assert.Equal(first.Length + 9, Engine.Objects.Count(found => found.name.EndsWith("(Clone)")));
		Engine.Run(9);
		// A destroyed Unity object converts to false, so car => car matches none once every
		// first-wave car is gone, at least 12 s after it appeared.
		Assert.DoesNotContain(first, car => car);
	}

	[Fact]
	public void MeterAndNeedleFollowTheSpeed () {
		CubeRace race = StartRace();
		Engine.Run(1.5f);
		// Cruising reads 60 on the meter with the needle at 20 degrees, and nitro reads 100 at 60
		// degrees; both are expected back at 60 and 20 two seconds later.
		Assert.Equal((60, 20f), (race.meterSpeed, Neddle_Rotate.angle));
		Program.Command("touch 2");
		Assert.Equal((100, 60f), (race.meterSpeed, Neddle_Rotate.angle));
		Assert.Equal(60, GameObject.Find("Needle").transform.eulerAngles.z, 0.01);
		Engine.Run(2);
		Assert.Equal((60, 20f), (race.meterSpeed, Neddle_Rotate.angle));
	}

	[Fact]
	public void KeysAndTiltSteerTheCar () {
		Transform car = StartRace().transform;
		float x = car.position.x;
		Program.Command("hold left 0.5");
		// Left for 0.5 s moves 30, so 60 units per second. Right for 0.3 s then adds 18, and the
		// 0.5 tilt for 0.4 s must add the remaining 12.
		Assert.Equal(x - 30, car.position.x, 0.01);
		Program.Command("hold right 0.3");
		Program.Command("tilt 0.5 0.4");
		Assert.Equal(x, car.position.x, 0.01);
		Program.Command("tilt 3 0.2");
		// A tilt of 3 for 0.2 s is expected to move only 12, the same as 60 per second.
		Assert.Equal(x + 12, car.position.x, 0.01);
	}

	[Fact]
	public void EscapePausesTheRaceUntilResume () {
		CubeRace race = StartRace();
		Program.Command("press escape");
		Assert.True(PauseController_Script.paused);
		Assert.Equal("play once button at volume 1", Engine.Log.Last());
		(float, int) before = (race.transform.position.z, CubeRace.score);
		Engine.Run(1);
		// With timeScale at 0, a whole second changes neither z nor the score.
		Assert.Equal(before, (race.transform.position.z, CubeRace.score));
		// 240,400 falls inside the Resume rect at 140,360, 200 by 80, when the screen matches the
		// layout size.
		Program.Command("click 240 400");
		Assert.False(PauseController_Script.paused);
		Engine.Run(1);
		Assert.True(race.transform.position.z > before.Item1 + 90);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(10000)]
	public void CrashEndsTheGameWithOneSoundAndSavesTheScore (int best) {
		PlayerPrefs.SetInt("Player Score", best);
		// Enemy1 is placed 60 ahead in the middle lane, so the car hits it within 3 s.
		Scenes.Race().Enemy1.transform.position = new Vector3(-44.744f, 4, 60);
		Engine.Run(3);
		Assert.True(CubeRace.IsGameOver);
		Assert.Single(Engine.Log, "play once crash at volume 1");
		int saved = PlayerPrefs.GetInt("HighScore0");
		Assert.InRange(saved, 1, CubeRace.score - 1);
		// Player Score must hold the larger of the old best and the score saved in the table.
		Assert.Equal(System.Math.Max(best, saved), PlayerPrefs.GetInt("Player Score"));
	}

	[Fact]
	public void HighScoreTableKeepsTheTenBestInOrder () {
		Scenes.Race();
		foreach (int score in new[] { 50, 10, 90, 30, 70, 20, 100, 60, 40, 80, 5, 55 })
			HighScoreManager._instance.SaveHighScore("p" + score, score);
		// Ten saves fill the table with 100 down to 10. Then 5 is below every slot and is dropped,
		// and 55 takes slot 5, pushing 50, 40, 30 and 20 down one place and dropping 10.
		Assert.Equal(new[] { 100, 90, 80, 70, 60, 55, 50, 40, 30, 20 }, Enumerable.Range(0, 10).Select(i => PlayerPrefs.GetInt("HighScore" + i)));
		Assert.Equal("p55", PlayerPrefs.GetString("HighScoreName5"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PassingTheBonusShowsARisingTenOnlyBeforeGameOver (bool gameOver) {
		Scenes.Race();
		CubeRace.IsGameOver = gameOver;
		Engine.Run(4.2f);
		BonusCollider bonus = GameObject.Find("Bonus").GetComponent<BonusCollider>();
		Assert.Equal(!gameOver, Engine.Drawn.Any(line => line.StartsWith("DrawTexture +10")) && bonus.TenY < 200);
		// The overtake sound and the Bonus print are counted together, and integer halving gives 1
		// only when both appear.
		Assert.Equal(gameOver ? 0 : 1, Engine.Log.Count(line => line == "play once overtake at volume 1" || line == "print: Bonus calling") / 2);
	}

	[Fact]
	public void EnemyCarDrivesForwardAtItsSpeed () {
		Transform enemy = StartRace().Enemy1.transform;
		float z = enemy.position.z;
		Engine.Run(1);
		// The enemy advances 40 units per second.
		Assert.Equal(z + 40, enemy.position.z, 0.01);
	}

	[Fact]
	public void CameraFollowsBehindAtItsHeightLookingAtTheCar () {
		Transform car = StartRace().transform, camera = GameObject.Find("Main Camera").transform;
		Program.Command("hold right 0.3");
		// car - (0,-5,10) equals car + (0,5,-10), which is 5 above and 10 behind.
		Assert.Equal(car.position - new Vector3(0, -5, 10), camera.position);
		Vector3 seen = camera.InverseTransformPoint(car.position);
		// The car at camera-local x and y of zero lies on the view axis, so the camera is aimed at
		// it.
		Assert.Equal((0, 0), (System.Math.Round(seen.x, 3), System.Math.Round(seen.y, 3)));
	}

	[Fact]
	public void AntiRollBarPushesTheWheelsByTheirSuspensionTravel () {
		Rigidbody body = Scenes.Race().rigidbody;
		Engine.Step();
		// On the first step there is no vertical force, only a z torque of -8*5000/3 within a
		// tolerance of 0.5.
		Assert.Equal(0, body.force.y, 0.01);
		Assert.Equal(-8 * 5000 / 3f, body.torque.z, 0.5);
		body.force = Vector3.zero;
		GameObject.Find("WheelL").transform.position = new Vector3(-48.744f, 5, 0);
		Engine.Step();
		// Moving WheelL to y 5 must give an upward force of 5000/3.
		Assert.Equal(5000 / 3f, body.force.y, 0.5);
	}

	[Fact]
	public void CrossingTheCheckPointSetsIt () {
		StartRace();
		Engine.Run(5);
		Assert.False(CheckPoint_Script.crossedCheckPoint);
		Engine.Run(1);
		// The checkpoint is still clear after 5 s of racing and must be crossed during the next
		// second.
		Assert.True(CheckPoint_Script.crossedCheckPoint);
	}

	[Fact]
	public void PreviousAndNextStepTheValueEachDisabledAtItsEnd () {
		SwipeControl swipe = Scenes.Swipe().swipeCtrl;
		// Previous at 0 leaves the value at 0. Four Next clicks stop at 3, where Next is drawn
		// disabled, and Previous then goes back to 2.
		Program.Command("click 100 500");
		Assert.Equal(0, swipe.currentValue);
		for (int i = 0; i < 4; i++)
			Program.Command("click 320 500");
		Assert.Equal(3, swipe.currentValue);
		Assert.Contains("Button \"Next\" at 310,495 to 390,525 (disabled)", Engine.Drawn);
		Program.Command("click 100 500");
		Assert.Equal(2, swipe.currentValue);
	}
}
