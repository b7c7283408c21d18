// The example: it plays the engine's part for the game through the engine stand-in. It builds each
// scene in code, with blank placeholder art, and reads the player's actions from standard input, one a
// line, each followed by one frame; after each it prints what a player would see.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Example {

	// One frame's step in seconds.
	public const float Step = 1f / 32;

	// Blank placeholder art, named by colour.
	static readonly Texture red = new Texture { name = "red" }, yellow = new Texture { name = "yellow" },
		green = new Texture { name = "green" }, purple = new Texture { name = "purple" }, mix = new Texture { name = "mix" };

	static void Main () {
		Start ();
		Console.WriteLine (Screen ());
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null) {
			Console.WriteLine ("\n> " + line);
			Act (line);
			Console.WriteLine (Screen ());
		}
	}

	/// <summary>
	/// Registers the scenes in build order, loads the first and runs its first frame.
	/// </summary>
	public static void Start () {
		Engine.Reset ();
		Engine.scenes.Add (("MainMenu", BuildMainMenu));
		Engine.scenes.Add (("VehicleSelection", BuildVehicleSelection));
		Engine.scenes.Add (("LevelSelection", BuildLevelSelection));
		for (int n = 1; n <= 7; n++)
			Engine.scenes.Add (("Level" + n, BuildLevel));
		Engine.Load (0);
		Engine.Frame (Step);
	}

	/// <summary>
	/// One action of the player's, then one frame: a button's method, "enter NAME" or "hit NAME",
	/// "key Escape"; "wait SECONDS" runs frames for that much time.
	/// </summary>
	public static void Act (string line) {
		var words = line.Trim ().Split (' ', 2);
		string name = words.Length > 1 ? words [1] : "";
		if (words [0] == "wait" && float.TryParse (name, out float seconds)) {
			for (int n = 0; n < seconds / Step && !Engine.quit; n++)
				Engine.Frame (Step);
			return;
		}
		if (words [0] == "key" && Enum.TryParse (name, out KeyCode key)) {
			Engine.Frame (Step, key);
			return;
		}
		if (words [0] == "enter" || words [0] == "hit") {
			var truck = GameObject.FindGameObjectWithTag ("Player");
			var other = GameObject.Find (name);
			if (truck == null || other == null || other.GetComponent<Collider> () == null) {
				Console.WriteLine ("the truck can't drive into " + name + " here: nothing shown by that name");
			} else {
				// The truck drives into the object, and physics tells the scripts on both sides.
				truck.transform.position = other.transform.position;
				if (words [0] == "enter") {
					truck.SendMessage ("OnTriggerEnter", other.GetComponent<Collider> ());
					other.SendMessage ("OnTriggerEnter", truck.GetComponent<Collider> ());
				} else {
					truck.SendMessage ("OnCollisionEnter", new Collision { gameObject = other });
					other.SendMessage ("OnCollisionEnter", new Collision { gameObject = truck });
				}
			}
		} else {
			// A button's On Click calls a public method of a script in the scene.
			var button = Engine.objects.Where (o => o.activeSelf).SelectMany (o => o.GetComponents<MonoBehaviour> ())
				.FirstOrDefault (s => s.GetType ().GetMethod (line, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
			if (button == null)
				Console.WriteLine ("nothing shown in this scene answers " + line);
			else
				button.gameObject.SendMessage (line);
		}
		Engine.Frame (Step);
	}

	/// <summary>
	/// What a player would see now, and what was played, shown or opened since the last look.
	/// </summary>
	public static string Screen () {
		var lines = new List<string> {
			"scene: " + Engine.scenes [Application.loadedLevel].name,
			"shown: " + string.Join (", ", Engine.objects.Where (o => o.activeSelf).Select (o => o.name)),
			"hidden: " + string.Join (", ", Engine.objects.Where (o => !o.activeSelf).Select (o => o.name)),
			"texts: " + string.Join (", ", Engine.objects.Where (o => o.activeSelf && o.GetComponent<Text> () != null)
				.Select (o => o.name + " \"" + o.GetComponent<Text> ().text + "\"")),
		};
		var truck = Engine.objects.FirstOrDefault (o => o.GetComponent<Renderer> () != null);
		if (truck != null)
			lines.Add ("truck: " + truck.GetComponent<Renderer> ().material.mainTexture.name + " at " + truck.transform.position);
		var player = GameObject.FindGameObjectWithTag ("Player");
		var camera = GameObject.FindGameObjectWithTag ("MainCamera");
		if (player != null && camera != null)
			lines.Add ("camera: " + (camera.transform.position - player.transform.position) + " from the truck");
		lines.Add ("audio: " + (AudioListener.pause ? "paused" : "on"));
		lines.Add ("since the last action: " + string.Join ("; ", Engine.happened));
		Engine.happened.Clear ();
		lines.Add ("prefs: " + string.Join (", ", new [] { "SoundValue", "Color", "unlockedLevels", "levelNumber" }
			.Select (key => key + " " + PlayerPrefs.GetInt (key))));
		if (Engine.quit)
			lines.Add ("the game has quit");
		return string.Join ("\n", lines);
	}

	static GameObject Part (string name, bool shown = true) {
		var part = new GameObject (name);
		part.SetActive (shown);
		return part;
	}

	static GameObject Sound (string name, bool playOnAwake = false) {
		var sound = new GameObject (name);
		sound.AddComponent<AudioSource> ().playOnAwake = playOnAwake;
		return sound;
	}

	static GameObject Ads (string name) {
		var ads = new GameObject (name);
		ads.AddComponent<AndroidGoogleAdsExample> ();
		return ads;
	}

	static Text Label (string name) {
		return new GameObject (name).AddComponent<Text> ();
	}

	// Something the truck can drive into, at x, z on the ground.
	static GameObject Zone (string name, string tag, float x, float z, bool shown = true) {
		var zone = Part (name, shown);
		zone.tag = tag;
		zone.AddComponent<Collider> ();
		zone.transform.position = new Vector3 (x, 0, z);
		return zone;
	}

	static GameObject Truck () {
		var truck = new GameObject ("truck");
		truck.AddComponent<Renderer> ().material.mainTexture = red;
		return truck;
	}

	// Every scene's camera holds the AudioListnerController, so the sound setting applies everywhere.
	static GameObject Camera () {
		var camera = new GameObject ("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<AudioListnerController> ();
		return camera;
	}

	static void BuildMainMenu () {
		Camera ();
		var menu = new GameObject ("UIMainMenuController").AddComponent<UIMainMenuController> ();
		menu.MainPanel = Part ("MainPanel");
		menu.HelpPanel = Part ("HelpPanel", false);
		menu.exitPanel = Part ("exitPanel", false);
		menu.SoundCross = Part ("SoundCross");
		menu.btnSound = Sound ("btnSound");
		menu.ADmob = Ads ("ADmob");
	}

	static void BuildVehicleSelection () {
		Camera ();
		var choice = new GameObject ("VehicleSelection").AddComponent<VehicleSelection> ();
		choice.btnSound = Sound ("btnSound");
		choice.truck = Truck ();
		(choice.RedT, choice.yellowT, choice.greenT, choice.purpleT, choice.mixT) = (red, yellow, green, purple, mix);
	}

	static void BuildLevelSelection () {
		Camera ();
		var levels = new GameObject ("UILevelSelection").AddComponent<UILevelSelection> ();
		levels.btnSound = Sound ("btnSound");
		levels.ADMOB = Ads ("ADMOB");
		levels.loading = Part ("loading", false);
		(levels.lock2, levels.lock3, levels.lock4, levels.lock5, levels.lock6, levels.lock7) =
			(Part ("lock2"), Part ("lock3"), Part ("lock4"), Part ("lock5"), Part ("lock6"), Part ("lock7"));
	}

	// Every level has one plain layout along the road ahead of the truck.
	static void BuildLevel () {
		var truck = Truck ();
		truck.tag = "Player";
		truck.AddComponent<Collider> ();
		var colors = truck.AddComponent<ColorController> ();
		colors.truck = truck;
		(colors.RedT, colors.yellowT, colors.greenT, colors.purpleT, colors.mixT) = (red, yellow, green, purple, mix);
		truck.AddComponent<LevelFailScript> ().fire = Part ("fire", false);

		var camera = Camera ();
		camera.AddComponent<AudioSource> ();
		camera.AddComponent<VehicleCamera> ().target = truck.transform;
		// Both place the same camera, so the smooth follow is there but turned off.
		var follow = camera.AddComponent<SmoothFollow> ();
		follow.target = truck.transform;
		follow.enabled = false;

		var ui = new GameObject ("UINController").AddComponent<UINController> ();
		ui.mainCamera = camera;
		ui.GamePanel = Part ("GamePanel");
		ui.PausePanel = Part ("PausePanel", false);
		ui.CompletePanel = Part ("CompletePanel", false);
		ui.FailPanel = Part ("FailPanel", false);
		ui.ADMOB = Ads ("ADMOB");
		ui.BtnSound = Sound ("BtnSound");
		ui.levelCompleteSound = Sound ("levelCompleteSound", true);
		ui.levelCompleteSound.GetComponent<AudioSource> ().enabled = false;
		ui.levelFailSound = Sound ("levelFailSound", true);
		ui.levelFailSound.GetComponent<AudioSource> ().enabled = false;

		var time = new GameObject ("TimeController").AddComponent<TimeController> ();
		time.timerText = Label ("timer");
		time.LvlFailSound = Sound ("LvlFailSound", true);
		time.LvlFailSound.SetActive (false);
		time.minuites = 2;

		Sound ("FlagSound");
		var count = Label ("flags");
		var arrow = new GameObject ("arrow").AddComponent<TargetScript> ();
		var targets = new [] {
			Zone ("Flag1", "Untagged", 10, 20), Zone ("Flag2", "Untagged", -10, 40, false),
			Zone ("Flag3", "Untagged", 10, 60, false), Zone ("Finish", "LevelComplete", 0, 80, false)
		};
		for (int n = 0; n < 3; n++) {
			var flag = targets [n].AddComponent<FlagScript> ();
			flag.ts = arrow;
			flag.NextTarget = targets [n + 1];
			flag.scrTxt = count;
			flag.totalFalgs = 3 - n;
		}
		arrow.target = targets.Select (target => target.transform).ToArray ();
		Zone ("Hurdle", "hurdle", 0, 30);
		Zone ("Water", "water", 0, 50);
		Zone ("CameraPos", "Untagged", 0, 10);
		Zone ("CameraPosChange", "Untagged", 0, 70);
	}
}
