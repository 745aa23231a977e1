// Stand-in for Unity's engine: not Unity, only the members that the game's scripts call, doing their work plainly,
// and Engine, the host's frame loop that Unity's player runs (scenes, Start, Update, coroutines, level loads).
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		/// <summary>
		/// Only null converts to false here, while Unity also gives false for an object that has
		/// been destroyed.
		/// </summary>
		public static implicit operator bool(Object o) => o != null;
		public override string ToString() => name;

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			var prefab = (GameObject) original;
			var clone = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag, position = position };
			var copies = prefab.components.Select(c => (Component) c.MemberwiseClone()).ToList();
			Object map(object v) => v == prefab ? clone : v is Component c && c.gameObject == prefab ? copies[prefab.components.IndexOf(c)] : null;
			foreach (var c in copies) {
				clone.add(c);
				for (var t = c.GetType(); t != null; t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (map(f.GetValue(c)) is Object o) f.SetValue(c, o);
			}
			Engine.objects.Add(clone);
			return clone;
		}

		public static void Destroy(Object obj) {
			// The object leaves the list at once, while Unity destroys it at the end of the
			// current frame.
			Engine.objects.Remove((GameObject) obj);
		}
	}

	public class GameObject : Object {
		public string tag;
		public Vector3 position;
		public List<Component> components = new List<Component>();
		public GameObject(string name, params Component[] components) {
			this.name = name;
			foreach (var c in components) add(c);
		}
		public virtual void add(Component component) {
			component.gameObject = this;
			components.Add(component);
		}
		public virtual Component GetComponent(System.Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name);
	}

	public class Component : Object {
		public GameObject gameObject;
		public override string name => gameObject.name;
		public string tag => gameObject.tag;
		public virtual T GetComponent<T>() where T : Component => (T) gameObject.GetComponent(typeof(T));
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Collider : Component {
		public Rigidbody attachedRigidbody;
		public bool isTrigger;
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public bool useGravity;
	}

	public class Renderer : Component {
		Material own; // as in Unity, each renderer's material is its own copy
		public Material material { get => own; set => own = new Material(value); }
	}

	public class Material : Object {
		public Color color;
		public Vector2 mainTextureOffset;
		public Material() {
		}
		public Material(Material source) {
			color = source.color;
			mainTextureOffset = source.mainTextureOffset;
		}
		public virtual void Lerp(Material start, Material end, float t) {
			color = Color.Lerp(start.color, end.color, t);
		}
	}

	public class Light : Component {
		public float intensity;
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public bool mute;
		public virtual void Play() => Debug.Log("play " + name);
		public virtual void Stop() => Debug.Log("stop " + name);
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() => $"({x}, {y})";
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Quaternion {
		public static Quaternion identity;
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color Lerp(Color a, Color b, float t) {
			t = System.Math.Clamp(t, 0, 1);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
		public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
	}

	public static class Time {
		public static float deltaTime, time, timeSinceLevelLoad, timeScale = 1;
	}

	public static class Random {
		static System.Random source = new System.Random();
		public static int Range(int min, int max) => source.Next(min, max);
	}

	public static class Mathf {
		public static int RoundToInt(float f) => (int) System.Math.Round(f);
		public static float PingPong(float t, float length) => length - System.Math.Abs(t % (length * 2) - length);
	}

	public static class Debug {
		public static void Log(object message) => Engine.log.Add(message + "");
	}

	public static class Application {
		public static int loadedLevel;
		public static string version => Assembly.Load("Assembly-CSharp").GetCustomAttribute<AssemblyInformationalVersionAttribute>().InformationalVersion;
		public static void LoadLevel(string name) => LoadLevel(System.Array.IndexOf(Engine.levels, name));
		public static void LoadLevel(int index) => Engine.next = index;
		public static void Quit() => Engine.quit = true;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in memory for the process, unlike Unity, which saves PlayerPrefs
		/// between runs.
		/// </summary>
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key) => ints.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => ints[key] = value;
	}

	public static class RenderSettings {
		public static Color ambientLight;
	}

	public enum TouchPhase { Began, Stationary, Ended }

	public struct Touch {
		public TouchPhase phase;
	}

	public enum KeyCode { Space }

	public static class Input {
		public static Touch[] touches = { };
		public static List<KeyCode> keysDown = new List<KeyCode>();
		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
	}

	public static class Handheld {
		public static void Vibrate() => Debug.Log("vibrate");
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// What Unity's player does around the scripts: the loaded scene, the frame loop and the log.
	public static class Engine {
		public static string[] levels;
		public static System.Action<string> build;
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> log = new List<string>();
		public static int next = -1;
		public static bool quit;
		static List<(IEnumerator routine, float wake)> routines = new List<(IEnumerator, float)>();

		public static void Load(int level) {
			objects = new List<GameObject>();
			routines.Clear();
			Application.loadedLevel = level;
			Time.timeSinceLevelLoad = 0;
			build(levels[level]);
		}

		public static void Send(GameObject target, string message, params object[] args) {
			foreach (var c in target.components.OfType<MonoBehaviour>().ToList()) Call(c, message, args);
		}

		static object Call(MonoBehaviour c, string message, params object[] args) => c.GetType().GetMethod(message)?.Invoke(c, args);

		static void Resume(IEnumerator routine) {
			// A yield of null or anything other than WaitForSeconds wakes at the current time and
			// resumes later in the same Frame, while Unity resumes it on the next frame.
			if (routine.MoveNext()) routines.Add((routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public static void Frame(float step) {
			Time.deltaTime = step * Time.timeScale;
			Time.time += Time.deltaTime;
			Time.timeSinceLevelLoad += Time.deltaTime;
			foreach (var o in objects.ToList())
				foreach (var c in o.components.OfType<MonoBehaviour>().ToList()) {
					if (!objects.Contains(o)) break;
					if (!c.started) {
						c.started = true;
						if (Call(c, "Start") is IEnumerator routine) Resume(routine);
					}
					Call(c, "Update");
				}
			foreach (var r in routines.ToList())
				if (Time.time >= r.wake) {
					routines.Remove(r);
					Resume(r.routine);
				}
			if (next >= 0) Load(next);
			next = -1;
		}
	}
}

namespace UnityEngine.UI {
	public class Text : Component {
		public string text;
		public bool enabled = true;
	}
}
