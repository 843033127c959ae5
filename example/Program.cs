// The start: does the engine's part for one scene of the game, built as its scene file would, and plays it from typed commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scenes {
	/// <summary>
	/// Set only by Race. When Print finds a null here, it treats the scene as the menu or swipe
	/// scene and prints no car line.
	/// </summary>
	public static CubeRace race;

	public static MenuScene Menu () {
		GameObject menu = new GameObject("Menu");
		MenuScene scene = menu.AddComponent<MenuScene>();
		scene.clickSound = menu.AddComponent<AudioSource>();
		scene.clickSoundClip = new AudioClip("click");
		scene.bgMusic_MenuClip = new AudioClip("menu music");
		// GUISkin.GetStyle finds these four styles by name. It gives null for any other name.
		scene.mySkin = new GUISkin { name = "menu skin", customStyles = new[] { "HighScore", "Rate", "MoreGame", "Share" }.Select(name => new GUIStyle { name = name }).ToArray() };
		scene.LoadingSkin = new GUISkin { name = "loading skin" };
		new GameObject("Share").AddComponent<SharePlug>();
		return scene;
	}

	public static CubeRace Race () {
		GameObject player = Box("Player", -44.744f, 0, new Vector3(8, 4, 16), false);
		player.tag = "Player";
		player.AddComponent<AudioSource>();
		// Engine.Touch reports an overlap only when one side has a Rigidbody. Among the objects
		// built here only the player has one, so triggers fire on contact with the player and
		// never between two other boxes.
		player.AddComponent<Rigidbody>();
		race = player.AddComponent<CubeRace>();
		race.skin = new GUISkin { name = "race skin" };
		race.nitro = new GameObject("Nitro");
		race.nitro.SetActive(false);
		race.Texture = new Texture("speed up");
		race.bgMusic_GamePlayClip = new AudioClip("race music");
		race.bgMusic_MenuClip = new AudioClip("nitro music");
		race.buttonSound_Clip = new AudioClip("button");
		// The lanes alternate. i = 0 gives x = -63, z = 200; i = 1 gives x = -26.744, z = 350; and
		// so on up to i = 5 at x = -26.744, z = 950.
		GameObject[] enemies = Enumerable.Range(0, 6).Select(i => Car("Enemy", i % 2 == 0 ? -63 : -26.744f, 200 + 150 * i)).ToArray();
		race.Enemy1 = enemies[0];
		race.Enemy2 = enemies[1];
		race.Enemy3 = enemies[2];
		race.Enemy4 = enemies[3];
		race.Enemy5 = enemies[4];
		race.Enemy6 = enemies[5];
		// An inactive object gets no Start, no Update and no trigger checks until something
		// activates it.
		foreach (GameObject enemy in enemies)
			enemy.SetActive(false);
		race.SpawnCars = new[] { Car("Taxi", 0, 0), Car("Van", 0, 0) };
		// Dropping the two spawn cars from Engine.Objects keeps them out of every frame and out of
		// GameObject.Find, while this array still holds them.
		Engine.Objects.RemoveAll(race.SpawnCars.Contains);
		AntirollCar_Script antiroll = player.AddComponent<AntirollCar_Script>();
		antiroll.WheelL = Wheel("WheelL", -48.744f, 0.6f);
		antiroll.WheelR = Wheel("WheelR", -40.744f, 0.7f);
		new GameObject("HighScoreManager").AddComponent<HighScoreManager>();
		new GameObject("Needle").AddComponent<Neddle_Rotate>();
		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(-44.744f, 9, -10);
		camera.AddComponent<CameraSmoothFollow_Script>().target = player.transform;
		GameObject bonus = Box("Bonus", -44.744f, 250, new Vector3(8, 4, 4), true);
		bonus.AddComponent<AudioSource>();
		BonusCollider bonusCollider = bonus.AddComponent<BonusCollider>();
		bonusCollider.TenTexture = new Texture("+10");
		bonusCollider.overtakeSound = new AudioClip("overtake");
		// Against the 8 by 16 player box, the reach is (60 + 8) / 2 = 34 on x and (4 + 16) / 2 =
		// 10 on z. So the player crosses anywhere between x = -78.744 and -10.744 once its z is
		// within 10 of 600.
		Box("CheckPoint", -44.744f, 600, new Vector3(60, 10, 4), true).AddComponent<CheckPoint_Script>();
		new GameObject("Pause").AddComponent<PauseController_Script>();
		return race;
	}

	public static ExamplePrevNext Swipe () {
		GameObject swipe = new GameObject("Swipe");
		swipe.AddComponent<SwipeControl>().maxValue = 3;
		return swipe.AddComponent<ExamplePrevNext>();
	}

	static GameObject Box (string name, float x, float z, Vector3 size, bool isTrigger) {
		GameObject box = new GameObject(name);
		box.transform.position = new Vector3(x, 4, z);
		Collider collider = box.AddComponent<Collider>();
		collider.size = size;
		collider.isTrigger = isTrigger;
		return box;
	}

	static GameObject Car (string name, float x, float z) {
		GameObject car = Box(name, x, z, new Vector3(8, 4, 16), true);
		car.AddComponent<AudioSource>();
		car.AddComponent<EnemyCar>().speed = 40;
		car.AddComponent<CollisionWithEnemy>().crashSound = new AudioClip("crash");
		return car;
	}

	static WheelCollider Wheel (string name, float x, float y) {
		GameObject wheel = new GameObject(name);
		// GetGroundHit is true while y ≤ 0.5 + 0.3 = 0.8, so both wheels, at 0.6 and 0.7, start on
		// the ground.
		wheel.transform.position = new Vector3(x, y, 0);
		WheelCollider collider = wheel.AddComponent<WheelCollider>();
		collider.radius = 0.5f;
		collider.suspensionDistance = 0.3f;
		return collider;
	}
}

public static class Program {
	const string Usage = "commands: wait S | hold left|right S | touch S | tilt X S | press escape | click X Y";
	static int printed;

	public static void Main (string[] args) {
		// Any argument count other than one gives an empty name, which falls through to the usage
		// line.
		string scene = args.Length == 1 ? args[0] : "";
		if (scene == "menu")
			Scenes.Menu();
		else if (scene == "race")
			Scenes.Race();
		else if (scene == "swipe")
			Scenes.Swipe();
		else {
			Console.WriteLine("usage: dotnet run --project example -- menu|race|swipe");
			return;
		}
		// This first frame runs Start on every active component and draws the screen for the first
		// Print.
		Engine.Step();
		Print();
		string line;
		// The loop ends when Application.Quit sets Engine.quit or when input runs out.
		while (!Engine.quit && (line = Console.ReadLine()) != null) {
			if (!Command(line))
				Console.WriteLine(Usage);
			Print();
		}
	}

	public static bool Command (string line) {
		// Each word that parses as an invariant-culture float becomes N, and the other words stay
		// as they are. So "tilt -0.5 2" matches "tilt N N" with numbers[1] = -0.5 and numbers[2] =
		// 2. A word that is not a number holds NaN in numbers.
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		float[] numbers = words.Select(word => { float number; return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number : float.NaN; }).ToArray();
		string command = string.Join(" ", words.Select((word, i) => float.IsNaN(numbers[i]) ? word : "N"));
		// Engine.Run rounds seconds / 0.02 to whole frames, so "wait 1" plays 50 frames.
		if (command == "wait N")
			Engine.Run(numbers[1]);
		else if (command == "hold left N" || command == "hold right N") {
			Engine.Keys.Add(words[1]);
			Engine.Run(numbers[2]);
			Engine.Keys.Clear();
		} else if (command == "touch N") {
			Input.touchCount = 1;
			Engine.Run(numbers[1]);
			Input.touchCount = 0;
		} else if (command == "tilt N N") {
			Input.acceleration = new Vector3(numbers[1], 0, 0);
			Engine.Run(numbers[2]);
			Input.acceleration = Vector3.zero;
		} else if (command == "press escape") {
			// Step clears KeysDown at its end, so the press is seen for exactly one frame.
			Engine.KeysDown.Add("escape");
			Engine.Step();
		} else if (command == "click N N") {
			// The first Step hands the click to every Button and Toggle drawn in OnGUI, then
			// clears it. The second Step draws a frame without the click, and that is the screen
			// Print shows.
			Engine.click = new Vector3(numbers[1], numbers[2], 0);
			Engine.Step();
			Engine.Step();
		} else
			return false;
		return true;
	}

	static void Print () {
		// Only the log lines added since the last Print are written.
		foreach (string line in Engine.Log.Skip(printed))
			Console.WriteLine(line);
		printed = Engine.Log.Count;
		Console.WriteLine("screen:");
		foreach (string line in Engine.Drawn)
			Console.WriteLine("  " + line);
		CubeRace race = Scenes.race;
		if (race == null)
			return;
		// The car count covers every active object with an EnemyCar, so copies made by Instantiate
		// count too.
		Console.WriteLine("car {0} speed {1} score {2} meterSpeed {3} needle {4} nitro {5} camera {6} checkpoint {7} game over {8} cars {9} paused {10}",
			race.transform.position, race.speed, CubeRace.score, race.meterSpeed, Neddle_Rotate.angle, race.nitro.activeSelf ? "on" : "off", GameObject.Find("Main Camera").transform.position,
			CheckPoint_Script.crossedCheckPoint ? "yes" : "no", CubeRace.IsGameOver ? "yes" : "no", Engine.Objects.Count(found => found.activeSelf && found.GetComponent<EnemyCar>()), PauseController_Script.paused ? "yes" : "no");
	}
}
