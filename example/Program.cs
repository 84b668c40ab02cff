// The host's part: builds each scene in code, with fields set as the scenes would set them, and
// plays one run through the methods the UI buttons call and the walk a user would make.
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityStandardAssets.Characters.FirstPerson;
using UnityStandardAssets.ImageEffects;

public static class Program {
	public static void Register() {
		// Scene indices used by Engine.Load, Application.loadedLevel and the tests: 0 intro, 1
		// menu, 2 and 3 the road built without and with the light's button.
		Engine.Register(0, Intro);
		Engine.Register(1, MainMenu);
		Engine.Register(2, () => Road(false));
		Engine.Register(3, () => Road(true));
	}

	static void Intro() {
		var o = new GameObject("Intro");
		o.AddComponent<Grayscale>();
		var i = o.AddComponent<Inscription>();
		// 1 is the menu's index, which Main waits for once the intro is over.
		i.NubeScene = 1;
		i.speed = 1;
	}

	static void MainMenu() {
		var m = new GameObject("Menu").AddComponent<Menu>();
		m.startic = Make("Start panel");
		// Starts and back swap this list with the start panel, so it begins hidden.
		m.Level = Make("Level list", active: false);
		// Button keys are named by scene index, not label: "Level 1" loads scene 2 and reads
		// "Level2", the key scene 2's Level writes. Level 2 loads scene 3 and needs openInt 3.
		Make("Count", tag: "Glav").AddComponent<Count>().go = new[] { MakeLevelButton("Level 1", 2, 0), MakeLevelButton("Level 2", 3, 3) };
		new GameObject("Baner").AddComponent<Baner>();
	}

	static GameObject MakeLevelButton(string name, int nomer, int openInt) {
		var f = Make(name).AddComponent<LevelButton>();
		f.Nomer = nomer;
		f.nameLevelLoad = "Level" + nomer;
		f.openInt = openInt;
		// Only a button with a nonzero openInt starts locked, so level 1 is open and level 2
		// locked.
		f.Looc = openInt > 0;
		f.krest = Make(name + " cross");
		// All four stars start hidden; the tests see two active with 1 saved and all four with 3.
		f.stars = new GameObject[4];
		for (int i = 0; i < 4; i++) f.stars[i] = Make(name + " star " + i, active: false);
		return f.gameObject;
	}

	// The road runs along x with the light at the origin; cars keep lanes z 5 (driving -x) and
	// z -5 (driving +x); pedestrians cross at x 8, the player starts at z 30 and crosses by the
	// zebra at x 0 to the end trigger at z -40.
	static void Road(bool two) {
		// Matches Register: the plain road is scene 2 and the one with the button is scene 3.
		int index = two ? 3 : 2;
		var svet = Make("Svetofor", tag: "Svetofor").AddComponent<Svetofor>();
		svet.A_Red = new Material(); svet.A_Green = new Material(); svet.B_Red = new Material(); svet.B_Green = new Material();
		svet.TimeRed = 600; svet.TimeGreen = 300;
		svet.distation = 40;
		// Exactly one of One and Two is set; only scene 3 gets the button at (-15, 25), with its
		// prompt hidden.
		svet.One = !two; svet.Two = two;
		if (two) Make("Svet_Button", -15, 25, radius: 3).AddComponent<Svet_Button>().ButtonDei = Make("Press prompt", active: false);

		// The end trigger: radius 15 around (0, -40), so a walk to z -45 along x 0 enters it.
		var level = Make("Level", 0, -40, "Boss", 15).AddComponent<Level>();
		level.Namelevel = "Level" + index;
		// nube is the scene Further loads: scene 2 goes on to 3, and scene 3 goes back to the
		// menu.
		level.nube = two ? 1 : 3;
		level.To_green_Active = 1; level.Walc_to_zebra_Active = 1;
		level.starts = Make("Start panel");
		// Each name must match a public field of Level exactly, or GetField returns null and
		// SetValue throws; every panel starts hidden.
		foreach (string panel in new[] { "Otlicno", "Zvezda_1", "Zvezda_2", "Zvezda_3", "End", "error_1", "error_2", "error_3", "error", "_pauseObject", "_pauseButton", "OpenNevLevel" })
			typeof(Level).GetField(panel).SetValue(level, Make(panel, active: false));

		var player = Make("Player", 0, 30, "Player", 1, false);
		player.AddComponent<FirstPersonController>();
		var dead = player.AddComponent<Dead>();
		dead.dead = Make("Dead panel", active: false);
		// The death panel shares the level's pause button.
		dead.pauzeButton = level._pauseButton;

		Make("Zebra", 0, 0, radius: 3).AddComponent<Zebra>();
		// Main's walk to (0, 20) ends inside this radius, about 7.8 from its centre.
		Make("ToGreen", -6, 15, radius: 8).AddComponent<ToGreen>();
		// Two markers sit on the car lanes 25 before the light, one per driving direction, and two
		// sit on the crossing line x 8 either side of the road.
		foreach (var (x, z) in new[] { (25, 5), (-25, -5), (8, 12), (8, -12) }) Make("Ride", x, z, radius: 1).AddComponent<Ride>();
		Make("DestroyPeople", 60, 40, radius: 5).AddComponent<DestroyPeople>();

		// Inactive template with a solid collider; the spawners are given it to copy.
		var car = Make("Car", tag: "Car", radius: 2, trigger: false, active: false);
		car.AddComponent<CarS>().start = car.transform;
		// side is 1, then -1: spawners at (150, 5) with yaw 0 and Xyz false, and at (-150, -5)
		// with yaw 180 and Xyz true.
		for (int side = 1; side >= -1; side -= 2) {
			var spavn = Make("Spavn", 150 * side, 5 * side).AddComponent<Spavn>();
			spavn.transform.rotation = Quaternion.Euler(0, side > 0 ? 0 : 180, 0);
			spavn.Xyz = side < 0;
			spavn.Car = new[] { car };
			spavn.timerSS = 200;
		}

		var man = Make("Pedestrian", tag: "People", radius: 1, trigger: false, active: false);
		man.AddComponent<People>();
		man.AddComponent<NavMeshAgent>().speed = 24;
		man.AddComponent<Animator>();
		var people = new GameObject("SpavnPeople").AddComponent<SpavnPeople>();
		people.people = new[] { man };
		// Pedestrians go between these two ends of the crossing line x 8.
		people.point = new[] { Make("Point", 8, 40), Make("Point", 8, -40) };
		people.timerSS = 100;
	}

	/// <summary>An object at (x, 0, z), with a sphere collider where a radius is given.</summary>
	public static GameObject Make(string name, float x = 0, float z = 0, string tag = "Untagged", float radius = 0, bool trigger = true, bool active = true) {
		var o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, 0, z);
		// A radius of 0 or less adds no collider; a collider is a trigger unless told otherwise.
		if (radius > 0) {
			var c = o.AddComponent<Collider>();
			c.radius = radius;
			c.isTrigger = trigger;
		}
		// Set last, so hidden objects are fully built first. GameObject.Find skips inactive
		// objects, which is what Shown relies on.
		o.SetActive(active);
		return o;
	}

	/// <summary>Plays frames until done, at most a minute of them; says whether it came.</summary>
	public static bool Until(Func<bool> done) {
		// 3600 frames is one minute at 60 frames a second. done is checked once more after the
		// loop, so success on the final frame still counts, and a lambda with side effects runs
		// one extra time.
		for (int i = 0; i < 3600 && !done(); i++) Engine.Frame();
		return done();
	}

	/// <summary>Walks the player to (x, z) as the user's keys would.</summary>
	public static bool Walk(float x, float z) {
		var player = GameObject.FindWithTag("Player");
		var to = new Vector3(x, 0, z);
		player.GetComponent<FirstPersonController>().target = to;
		// The walk also stops when control is turned off, as at the end trigger or on death, so it
		// can end short of the target.
		return Until(() => Vector3.Distance(player.transform.position, to) < 0.01f || !player.GetComponent<FirstPersonController>().enabled);
	}

	/// <summary>
	/// Throws if no active object has that name.
	/// </summary>
	public static T Find<T>(string name) { return GameObject.Find(name).GetComponent<T>(); }

	public static bool Shown(string name) { return GameObject.Find(name) != null; }

	static void Say(string line) { Console.WriteLine("[scene " + Application.loadedLevel + "] " + line); }

	static void Score() {
		int stars = 0;
		// Counts how many of the three star panels are active.
		foreach (string s in new[] { "Zvezda_1", "Zvezda_2", "Zvezda_3" }) if (Shown(s)) stars++;
		string errors = "";
		foreach (string e in new[] { "error", "error_1", "error_2", "error_3" }) if (Shown(e)) errors += " " + e;
		Say("end reached: " + stars + " stars" + (Shown("Otlicno") ? ", Otlicno" : "") + ", errors:" + (errors == "" ? " none" : errors));
	}

	public static void Main() {
		Register();
		Engine.Load(0);
		Say("intro fades in and out");
		Until(() => Application.loadedLevel == 1);
		// One more frame lets the new menu scene run before its buttons are used.
		Engine.Frame();
		Say("menu loaded");
		Find<Menu>("Menu").Starts();
		Say("Starts: level list " + Shown("Level list") + ", start panel " + Shown("Start panel"));
		Find<LevelButton>("Level 2").LevelLoading();
		Engine.Frame();
		Say("click on the locked level 2 ignored; its cross shown: " + Shown("Level 2 cross"));
		Find<LevelButton>("Level 1").LevelLoading();
		Engine.Frame();
		Engine.Frame();
		// ButtonStart hands control to the player.
		Find<Level>("Level").ButtonStart();
		Say("level 1: ButtonStart; waiting for the light");
		// Scene 2 has no button, so the run waits for the light to set Reg by itself.
		Until(() => Find<Svetofor>("Svetofor").Reg);
		Say("Reg is set: the cars stop; crossing by the zebra");
		Walk(0, -45);
		Score();
		Find<Level>("Level").Further();
		Engine.Frame();
		Say("Further: saved " + PlayerPrefs.GetInt("Level2") + " under Level2");
		Engine.Frame();
		Find<Level>("Level").ButtonStart();
		// Standing within the button's radius of 3 shows the prompt.
		Walk(-15, 25);
		Say("at the light's button: prompt shown " + Shown("Press prompt"));
		Find<Svet_Button>("Svet_Button").AcviveSvetofor();
		Until(() => Find<Svetofor>("Svetofor").Reg);
		Say("button pressed: Reg is set; crossing by the zebra");
		// A straight line from the button at (-15, 25) to (0, -45) crosses z 0 at about x -9.6,
		// off the zebra. Going to (0, 20) first keeps the last leg on x 0 through it.
		Walk(0, 20);
		Walk(0, -45);
		Score();
		Find<Level>("Level").Menu();
		// Three frames let the menu load and its buttons read the saved stars.
		Engine.Frames(3);
		Say("Menu: saved " + PlayerPrefs.GetInt("Level3") + " under Level3; stars shown: level 1 " + Find<LevelButton>("Level 1").points
			+ ", level 2 " + Find<LevelButton>("Level 2").points + "; level 2 open: " + !Find<LevelButton>("Level 2").Looc);
		Find<Menu>("Menu").Exits();
		Say("Exits: quit " + Engine.Quit);
	}
}
