// The start: does Unity's part for the game's scripts. Unity scene and prefab files are not part of this
// project, so the prefabs and the two scenes are built here in code; typed commands stand for clicks,
// physics, AI and damage. See README.md for the commands.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the engine's part from standard input: Main opens the saved data, builds and loads the
/// garage through Start, then hands each line to Do until input ends. Prefabs live in static
/// fields, so they are built once per process.
/// </summary>
public static class Host {

	/// <summary>
	/// musicprefab stays null until Prefabs runs, so Start uses it to build prefabs and register
	/// the scenes only once.
	/// </summary>
	static GameObject musicprefab, boss;
	static GameObject[] enemies;

	static void Main () {
		PlayerPrefs.Open ("playerprefs.txt");
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			try {
				string shown = Do (line);
				if (shown != "") Console.WriteLine (shown);
			} catch (Exception e) {
				// A click reaches the game through reflection, which wraps what the game throws;
				// the inner exception gives the game's own message, and the loop goes on.
				Console.Error.WriteLine ("error: " + (e.InnerException ?? e).Message);
			}
		}
	}

	// Loads the garage and lets it run for a second, as the player first sees it.
	public static void Start () {
		if (musicprefab == null) {
			Prefabs ();
			// Scenes are numbered by the order added: 0 is the garage, 1 the race.
			Engine.scenes.Add (Garage);
			Engine.scenes.Add (Race);
		}
		Engine.Load (0);
		Do ("wait 1");
	}

	static GameObject Child (GameObject parent, string name, bool active = true) {
		GameObject go = new GameObject (name);
		go.transform.parent = parent.transform;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// Inactive children with the index appended: hood and 3 give hood0, hood1 and hood2.
	/// </summary>
	static GameObject[] Children (GameObject parent, string name, int count) {
		return Enumerable.Range (0, count).Select (i => Child (parent, name + i, false)).ToArray ();
	}

	/// <summary>
	/// A car prefab shared by player and enemy cars: Rigidbody, a VehicleParent reporting four
	/// grounded wheels, a Motor on an engine child, and a collider child whose tag is PL for
	/// players and II for enemies.
	/// </summary>
	static GameObject Car (string name, string tag, string collidertag) {
		GameObject car = Engine.Prefab (new GameObject (name));
		car.tag = tag;
		car.AddComponent<Rigidbody> ();
		car.AddComponent<VehicleParent> ().groundedWheels = 4;
		Child (car, "engine").AddComponent<Motor> ();
		GameObject collider = Child (car, "collider");
		collider.tag = collidertag;
		collider.AddComponent<Collider> ();
		return car;
	}

	/// <summary>
	/// Enemies add FollowAI and aiparts with three hoods, three bumpers and six doors, all hidden,
	/// and a hidden marker two units up holding a SpriteRenderer and the skull and aim sprites.
	/// </summary>
	static GameObject Enemy (string name) {
		GameObject car = Car (name, "Untagged", "II");
		car.AddComponent<FollowAI> ();
		aiparts parts = car.AddComponent<aiparts> ();
		parts.hood = Children (car, "hood", 3);
		parts.bumper = Children (car, "bumper", 3);
		parts.door = Children (car, "door", 6);
		parts.e1 = new bool[9];
		parts.skull = Child (car, "marker", false);
		parts.skull.transform.localPosition = new Vector3 (0, 2, 0);
		parts.skull.AddComponent<SpriteRenderer> ();
		parts.skull.AddComponent<Loock_tow> ().looker = parts.skull.transform;
		parts.skulli = new Sprite { name = "skull" };
		parts.aimi = new Sprite { name = "aim" };
		return car;
	}

	static void Prefabs () {
		string[] names = { "RALLY", "BUGGY", "MONSTER" };
		for (int n = 0; n < names.Length; n++) {
			GameObject car = Car (names [n], "Player", "PL");
			car.AddComponent<StuntDetect> ();
			carstatistica stat = car.AddComponent<carstatistica> ();
			stat.carnum = n;
			stat.name = names [n];
			// Prices by index: RALLY 0, BUGGY 5000, MONSTER 20000; only RALLY starts bought and
			// only MONSTER is marked for rent.
			stat.carprice = new[] { 0, 5000, 20000 } [n];
			stat.boughtthis = n == 0;
			stat.rent = n == 2;
			// RALLY gets 40, 50, 30, 30, BUGGY 60, 50, 40, 40 and MONSTER 80, 50, 50, 50.
			stat.stata = new[] { 40 + 20 * n, 50, 30 + 10 * n, 30 + 10 * n };
			stat.tstata = new[] { 5, 10, 15 };
			stat.tstata2 = new int[3];
			stat.h1 = Enumerable.Range (1, 9).Select (i => i * 500 * (n + 1)).ToArray ();
			stat.s1 = new bool[9];
			stat.e1 = new bool[9];
			stat.hood = Children (car, "hood", 3);
			stat.bumper = Children (car, "bumper", 3);
			stat.door = Children (car, "door", 6);
			Resources.Add ("cars", car);
		}
		// Five enemy prefabs, enemy0 to enemy4, become the race's AI vehicles; the boss is a sixth
		// with a monster component and two TextMesh children.
		enemies = Enumerable.Range (0, 5).Select (i => Enemy ("enemy" + i)).ToArray ();
		boss = Enemy ("boss");
		monster health = boss.AddComponent<monster> ();
		health.t1 = Child (boss, "t1").AddComponent<TextMesh> ();
		health.t2 = Child (boss, "t2").AddComponent<TextMesh> ();
		musicprefab = Engine.Prefab (new GameObject ("music"));
		musicprefab.tag = "music";
		musicprefab.AddComponent<AudioSource> ();
		musicprefab.AddComponent<music> ().mus = Enumerable.Range (1, 3).Select (i => new AudioClip { name = "track" + i, length = 2 + i }).ToArray ();
	}

	static GameObject Canvas (string name) {
		GameObject canvas = new GameObject (name);
		Settings settings = canvas.AddComponent<Settings> ();
		settings.musicpref = musicprefab;
		canvas.AddComponent<Adds> ();
		return canvas;
	}

	static void Garage () {
		GameObject canvas = Canvas ("Canvas");
		vehicles garage = canvas.AddComponent<vehicles> ();
		canvas.AddComponent<mobinnputmenu> ();
		garage.spawnRot = new Vector3 (0, 0, 1);
		garage.resourceName = "cars";
		garage.price1 = 3000;
		garage.price2 = 9999;
		garage.statam = new int[4];
		// Hidden names start inactive; array words pair a field with its length, so ppries 6 gives
		// ppries[0] to ppries[5].
		Fill (canvas, "tuningmenu buyen buynen take rentb renttimeb header2", "buyen1 4 buyen2 4 buyen3 4 ppries 6 har 4");
		// Part buttons and price texts move under tuningmenu, which starts hidden, so they show
		// only once it is turned on.
		foreach (GameObject part in garage.buyen1.Concat (garage.buyen2).Concat (garage.buyen3).Concat (garage.ppries.Select (p => p.gameObject)))
			part.transform.parent = garage.tuningmenu.transform;
	}

	static void Race () {
		// With no object named Canvas active, Find reaches this canvas through its canv tag.
		GameObject canvas = Canvas ("canv");
		canvas.tag = "canv";
		GAMEMODS game = canvas.AddComponent<GAMEMODS> ();
		VehicleMenu menu = canvas.AddComponent<VehicleMenu> ();
		menu.spawnRot = new Vector3 (0, 0, 1);
		game.winlooth = 4;
		game.winbon1 = 1000;
		game.winbon2 = 1500;
		game.winbon3 = 2000;
		game.spawnPoint1 = new Vector3 (-10, 0, 30);
		game.spawnPoint2 = new Vector3 (0, 0, 30);
		game.spawnPoint3 = new Vector3 (10, 0, 30);
		game.spawnPoint4 = new Vector3 (0, 0, 40);
		game.spawnRot5 = new Vector3 (0, 0, 1);
		game.AIvehicles = enemies;
		game.enemyboss = boss;
		Fill (canvas, "hud endmenu trig cam2 o3 o2 o1 go b1 b2 b3 WINt POSITIONt DAMAGEt TIMEt HILLt SCOREt CASHt TOTALt timeim scullim cupim endtext", "");
		Under ("hud", "timeText");
		// Under runs after Fill because only Fill makes these objects; moved under endmenu, they
		// hide and show with it.
		Under ("endmenu", "b01 b02 b03 b1 b2 b3 WINt POSITIONt DAMAGEt TIMEt HILLt SCOREt CASHt TOTALt timeim scullim cupim endtext");
		game.cam1.tag = "MainCamera";
		game.targetplace.transform.position = new Vector3 (0, 0, 15);
		game.trig.transform.position = new Vector3 (0, 0, 15);
		trigger hill = game.trig.AddComponent<trigger> ();
		game.trig.AddComponent<Renderer> ();
		hill.canv = canvas;
		hill.grn = new Texture { name = "green" };
		hill.yel = new Texture { name = "yellow" };
		hill.red = new Texture { name = "red" };
		hill.t1 = Child (game.trig, "t1", false).AddComponent<TextMesh> ();
		hill.t2 = Child (game.trig, "t2").AddComponent<TextMesh> ();
	}

	// Fills each empty object and UI field of the canvas's scripts with a child named after it (the scripts set the rest),
	// then lays out what both canvases share: the rent popup and the volume label.
	static void Fill (GameObject canvas, string hidden, string arrays) {
		string[] lengths = arrays.Split (' ');
		foreach (MonoBehaviour script in canvas.GetComponents<MonoBehaviour> ()) {
			foreach (var field in script.GetType ().GetFields ()) {
				Type type = field.FieldType.IsArray ? field.FieldType.GetElementType () : field.FieldType;
				int at = Array.IndexOf (lengths, field.Name);
				bool part = type == typeof (GameObject) || type == typeof (Light) || type.Namespace == "UnityEngine.UI";
				// Only empty fields of GameObject, Light or a UnityEngine.UI type are filled; the
				// listed names stay null.
				if (!part || field.GetValue (script) != null || "newVehicle targetplayer currentenemyone currentenemytwo currentenemythree musicprefinscene".Split (' ').Contains (field.Name)) continue;
				if (!field.FieldType.IsArray) {
					field.SetValue (script, Part (canvas, field.Name, type, !(hidden + " mx thisob rentendnotif").Split (' ').Contains (field.Name)));
				} else if (at >= 0) {
					Array array = Array.CreateInstance (type, int.Parse (lengths [at + 1]));
					for (int i = 0; i < array.Length; i++) array.SetValue (Part (canvas, field.Name + "[" + i + "]", type, true), i);
					field.SetValue (script, array);
				}
			}
		}
		Under ("thisob", "aenormr rentendnotif");
		canvas.GetComponent<Settings> ().stext.text = "100";
	}

	static object Part (GameObject canvas, string name, Type type, bool active) {
		GameObject go = Child (canvas, name, active);
		// A GameObject field gets the child itself; other types get a new component on the child,
		// so Find on that field returns the child.
		return type == typeof (GameObject) ? go : go.AddComponent (type);
	}

	static void Under (string parent, string children) {
		foreach (string name in children.Split (' ')) Find (name).transform.parent = Find (parent).transform;
	}

	// A scene object by its name, or by the name of an object field of a script on the canvas.
	public static GameObject Find (string name) {
		// GameObject.Find matches only active objects, so the garage canvas wins while active;
		// otherwise the active object tagged canv is used.
		GameObject canvas = GameObject.Find ("Canvas") ?? GameObject.FindWithTag ("canv");
		foreach (MonoBehaviour script in canvas.GetComponents<MonoBehaviour> ()) {
			// The first script whose public field of that name holds an object or component wins;
			// a null field falls through to the next.
			object value = script.GetType ().GetField (name)?.GetValue (script);
			if (value is GameObject go) return go;
			if (value is Component c) return c.gameObject;
		}
		return Engine.Scene ().FirstOrDefault (g => g.name == name) ?? throw new ArgumentException ("no object " + name);
	}

	static object Value (string text, Type type) {
		return Convert.ChangeType (text, type, CultureInfo.InvariantCulture);
	}

	// One command: what a click, physics, AI or damage would do; returns what show prints.
	public static string Do (string line) {
		string[] w = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault ()) {
		case null:
			break;
		case "click":
			// Clicks go to the first active script with a public method of that name declared in
			// the assembly holding GAMEMODS.
			MonoBehaviour button = Engine.Scene ().Where (g => g.activeInHierarchy).SelectMany (g => g.GetComponents<MonoBehaviour> ())
				.FirstOrDefault (c => c.GetType ().GetMethod (w [1])?.DeclaringType.Assembly == typeof (GAMEMODS).Assembly) ?? throw new ArgumentException ("no button calls " + w [1]);
			var method = button.GetType ().GetMethod (w [1]);
			// At most one argument, converted to the first parameter's type: click buymode 3000
			// passes the int 3000.
			method.Invoke (button, w.Length < 3 ? null : new[] { Value (w [2], method.GetParameters () [0].ParameterType) });
			break;
		case "on":
		case "off":
			Find (w [1]).SetActive (w [0] == "on");
			break;
		case "wait":
			// Frames are 0.02 seconds, rounded to whole frames: wait 0.6 runs 30 frames, wait 0.1
			// runs 5.
			for (int i = 0; i < Math.Round (double.Parse (w [1], CultureInfo.InvariantCulture) / 0.02); i++) Engine.Frame ();
			break;
		case "set":
			string[] names = w [2].Split ('.');
			// The first component of that class in the object or its children, so set
			// currentenemyone Motor.health 0 reaches the Motor on the engine child.
			Component target = Find (w [1]).GetComponentsInChildren<Component> ().First (c => c.GetType ().Name == names [0]);
			var field = target.GetType ().GetField (names [1]);
			field.SetValue (target, Value (w [3], field.FieldType));
			break;
		case "enter":
		case "exit":
			Collider other = Find (w [2]).GetComponentInChildren<Collider> ();
			// enter trig targetplayer passes targetplayer's first collider to OnTriggerEnter on
			// each component of trig.
			foreach (Component c in Find (w [1]).GetComponents<Component> ()) Engine.Call (c, w [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", other);
			break;
		case "show":
			return Show (w.Length > 1 ? w [1] : "");
		default:
			throw new ArgumentException ("unknown command " + w [0]);
		}
		return "";
	}

	static string Show (string word) {
		// One line per active object: its name, then state of each recognised component, e.g. a
		// Text adds its text and font size.
		var lines = Engine.Scene ().Where (g => g.activeInHierarchy).Select (g => g.name + string.Concat (g.GetComponents<Component> ().Select (c => c switch {
			Text t => " text=\"" + t.text + "\" fontSize=" + t.fontSize,
			TextMesh t => " text=\"" + t.text + "\"",
			Slider s => " value=" + s.value,
			Renderer r => " texture=" + r.material.mainTexture?.name,
			SpriteRenderer s => " sprite=" + s.sprite?.name,
			AudioSource a => " clip=" + a.clip?.name + " playing=" + a.isPlaying,
			Light l => " shadows=" + l.shadows,
			_ => ""
		}))).ToList ();
		// A last line carries quality, volume and time scale; lines are kept only when they
		// contain the word, in a name or a value.
		lines.Add ("quality=" + QualitySettings.GetQualityLevel () + " volume=" + AudioListener.volume + " timeScale=" + Time.timeScale);
		return string.Join ("\n", lines.Where (l => l.Contains (word)));
	}
}
