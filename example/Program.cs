// Does Unity's part around the game's scripts: the build's scenes (what the scene files hold, values as the inspector
// sets them) and the player's input, typed one command a line. The frame loop is Engine's, in the stand-in engine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene from code in place of scene files and turns typed commands into input and
/// frames for Engine. The static state lives in Engine, Time, Input and Application, so Main and
/// the tests drive the same game through start and run.
/// </summary>
public class host {
	/// <summary>
	/// One frame is 1/64 s, which a float holds exactly, so clock sums stay exact: "wait 1" runs 64
	/// frames and Time.time reads 1 afterwards.
	/// </summary>
	public const float step = 1f / 64;

	public static void Main(string[] args) {
		// A scene name missing from the levels gives index -1 in start, and Engine.Load then
		// throws when it indexes levels with it.
		start(args.Length > 0 ? args[0] : "splash");
		Console.WriteLine(status());
		// Engine.quit is checked before each read, so once a command quits, no further line is
		// read.
		for (string line; !Engine.quit && (line = Console.ReadLine()) != null;) {
			var shown = run(line);
			for (int i = 0, n; i < Engine.log.Count; i += n) {
				// Only adjacent equal entries collapse: three "play wind" in a row print once as
				// "log: play wind x3".
				for (n = 1; i + n < Engine.log.Count && Engine.log[i + n] == Engine.log[i]; n++) ;
				Console.WriteLine("log: " + Engine.log[i] + (n > 1 ? " x" + n : ""));
			}
			// Clearing here makes each printed log cover only the line just typed.
			Engine.log.Clear();
			Console.WriteLine(shown);
		}
	}

	public static void start(string scene) {
		Time.time = 0;
		Time.timeScale = 1;
		Engine.quit = false;
		Engine.log.Clear();
		Engine.levels = new[] { "splash", "menu", "game", "gameNightMode", "restart" };
		Engine.build = build;
		Engine.Load(Array.IndexOf(Engine.levels, scene));
	}

	public static string run(string line) {
		// The split is limited to two parts, so everything after the first space stays one
		// argument: "hit A B" gives "A B".
		var words = line.Trim().Split(' ', 2);
		var arg = words.Length > 1 ? words[1] : "";
		switch (words[0]) {
			case "wait":
				// Seconds round to whole frames: 1.95 / (1/64) = 124.8, so 125 frames run
				// (1.953125 s). Anything under half a frame runs none.
				for (var n = Math.Round(float.Parse(arg) / step); n > 0; n--) Engine.Frame(step);
				break;
			case "space":
				// The key is listed for exactly one frame, so GetKeyDown is true only in that
				// frame.
				Input.keysDown.Add(KeyCode.Space);
				Engine.Frame(step);
				Input.keysDown.Clear();
				break;
			case "tap":
				// A tap is two frames, Began and then Ended, and leaves no touches afterwards.
				Input.touches = new[] { new Touch { phase = TouchPhase.Began } };
				Engine.Frame(step);
				Input.touches = new[] { new Touch { phase = TouchPhase.Ended } };
				Engine.Frame(step);
				Input.touches = new Touch[0];
				break;
			case "click":
				// The argument is a method name called on every script of EventSystem. The
				// following frame applies any level load it requested, since Engine loads at the
				// end of a frame.
				Engine.Send(GameObject.Find("EventSystem"), arg);
				Engine.Frame(step);
				break;
			case "hit":
				var names = arg.Split(' ');
				// The first name is the object that enters, and its first Collider goes to
				// OnTriggerEnter on the second object's scripts.
				Engine.Send(GameObject.Find(names[1]), "OnTriggerEnter", GameObject.Find(names[0]).GetComponent(typeof(Collider)));
				Engine.Frame(step);
				break;
			case "show":
				// Runs no frame and returns no status: without a name it lists the scene's
				// objects, and with one it lists each component's public fields.
				return arg == "" ? string.Join(", ", Engine.objects) : string.Join("\n", GameObject.Find(arg).components.Select(c =>
					c.GetType().Name + ": " + string.Join(", ", c.GetType().GetFields().Select(f => f.Name + " = " + f.GetValue(c)))));
			default:
				return "commands: wait S, space, tap, click NAME, hit A B, show [NAME]";
		}
		return status();
	}

	/// <summary>
	/// Gives the scene name, seconds since level load and every enabled Text in object order, e.g.
	/// "game | 2.00 | 20 | Best: 42".
	/// </summary>
	public static string status() => string.Join(" | ", new[] { Engine.levels[Application.loadedLevel], Time.timeSinceLevelLoad.ToString("0.00") + " s" }
		.Concat(Engine.objects.SelectMany(o => o.components).OfType<Text>().Where(t => t.enabled).Select(t => t.text)));

	/// <summary>
	/// List order matters: Frame updates objects in this order, and Find returns the first object
	/// with a given name.
	/// </summary>
	static GameObject add(string name, params Component[] components) {
		var o = new GameObject(name, components);
		Engine.objects.Add(o);
		return o;
	}

	static Text text(string name, string value = "", bool enabled = true) {
		var t = new Text { text = value, enabled = enabled };
		add(name, t);
		return t;
	}

	/// <summary>
	/// Prefabs are not added to Engine.objects, so they never update and Find never sees them.
	/// Instantiate remaps their references (obj, attachedRigidbody) to the clone's own copies.
	/// </summary>
	static GameObject prefab(string name, string tag) {
		var body = new Rigidbody();
		return new GameObject(name, body, new Collider { attachedRigidbody = body, isTrigger = true }, new test { obj = body }) { tag = tag };
	}

	/// <summary>
	/// Engine.Load calls this after emptying the object list. Splash, menu and restart stop early,
	/// and both game scenes share the rest.
	/// </summary>
	static void build(string scene) {
		if (scene == "splash") add("splash", new fade());
		if (scene == "menu") {
			add("EventSystem", new buttons());
			var label = text("version");
			label.gameObject.add(new version { VersionText = label });
		}
		if (scene == "restart") add("restart", new restart());
		if (!scene.StartsWith("game")) return;
		var body = new Rigidbody();
		// Argument calls run first, so "air jumps" is listed before Player. That is why its text
		// leads the status line.
		var player = add("Player", body, new Renderer { material = new Material() }, new AudioSource(), new controll { obj = body, ugrik = text("air jumps") }, new Sound());
		// Sphere's Collider carries the player's Rigidbody, so hits sent from Sphere reach the
		// player's body.
		add("Sphere", new Collider { attachedRigidbody = body });
		// The six texts are added before "points" in this order, which fixes the order "Game over
		// | Points | Again | Exit" in the status line.
		add("points", new point { points = text("score"), best = text("best"), over = text("over", "Game over", false), points1 = text("points1", "", false),
			again = text("again", "Again", false), exit = text("exit", "Exit", false) }, new Points());
		add("EventSystem", new speedUp(), new buttons());
		foreach (var sound in new[] { "wind", "hit", "crash" }) add(sound, new AudioSource());
		add("ground", new Collider { isTrigger = true }, new groundTouch());
		add("destroyer", new Collider { isTrigger = true }, new destroy());
		add("background", new Renderer { material = new Material() }, new scroll());
		add("background2", new Renderer { material = new Material() }, new scroll2());
		var box = prefab("box", "box");
		// The Collider here is the prefab's own, and each clone gets it remapped to its copy.
		box.add(new trigger { cube = (Collider) box.GetComponent(typeof(Collider)) });
		add("cubeSpawner", new CubeSpawner { cube = box, spawnPosition = new Vector3(15, 0.5f, 0) });
		// Spawn point order is jump, speed, then night in night mode, and spawnPoints keeps that
		// order.
		var pickUps = new List<GameObject> { prefab("jumpPoint", "point"), prefab("speedPoint", "point") };
		pickUps[0].add(new jumpPoint { obj = pickUps[0] });
		pickUps[1].add(new speedPoint { obj = pickUps[1] });
		if (scene == "gameNightMode") {
			var sun = new Light { intensity = 1 };
			var lamp = new Light();
			add("lamp", lamp);
			add("nv", new AudioSource());
			add("Directional light", sun, new DayNightCycle { feny = sun, lamp = lamp, player = player, nvText = text("night vision"),
				normal = new Material { color = new Color(1, 1, 1) }, glow = new Material { color = new Color(1, 0.9f, 0.2f) },
				DayColor = new Color(0.8f, 0.8f, 0.8f), sunset = new Color(0.8f, 0.4f, 0.2f), night = new Color(0.05f, 0.05f, 0.2f), nvColor = new Color(0.2f, 1, 0.2f) });
			pickUps.Add(prefab("nightPoint", "point"));
			pickUps[2].add(new NightPoint { obj = pickUps[2] });
		}
		add("pickUpSpawner", new spawnPoint { spawnPoints = pickUps.ToArray(), spawnPosition = new Vector3(15, 2, 0) });
	}
}
