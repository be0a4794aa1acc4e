// Stand-in for the Unity engine: only what the game's scripts call, and a plain frame loop (Engine) for the start to drive.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		// Takes the object out of the scene
		public static void Destroy(Object obj) {
			// The GameObject leaves the scene at once, not at the end of the frame as in Unity,
			// and a Component passed here is left in place, whereas Unity removes it.
			Engine.scene.Remove(obj as GameObject);
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public List<Component> components = new List<Component>();

		public GameObject(string name = "New Game Object") {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.scene.Add(this);
		}

		public static GameObject Find(string name) => Engine.scene.Find(o => o.name == name);
		/// <summary>
		/// A tag that no object carries gives null here, while Unity throws for a tag that is not
		/// defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Engine.scene.Find(o => o.tag == tag);

		public T AddComponent<T>() where T : Component, new() {
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
		public GUIText guiText => GetComponent<GUIText>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public AudioSource audio => GetComponent<AudioSource>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal bool started;
	}

	public class Transform : Component {
		/// <summary>
		/// A field, so callers can set position.x directly, which Unity's Transform.position
		/// property does not allow.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation;
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public void Normalize() {
			float m = (float)System.Math.Sqrt(x * x + y * y);
			this = m > 1e-5f ? new Vector2(x / m, y / m) : new Vector2();
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion {
		/// <summary>
		/// Angles are kept exactly as given, so z can be negative, such as -6, whereas Unity
		/// reports eulerAngles in the range 0 to 360.
		/// </summary>
		public Vector3 eulerAngles;

		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color red => new Color(1, 0, 0, 1);
		public static Color black => new Color(0, 0, 0, 1);
		public static Color blue => new Color(0, 0, 1, 1);
		public static Color clear => new Color(0, 0, 0, 0);
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public class Texture2D : Object {
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Component {
		public void PlayOneShot(AudioClip clip) {
			// Prints the clip's name instead of playing any sound.
			System.Console.WriteLine(clip.name);
		}
	}

	public class Rigidbody2D : Component {
		public Vector2 velocity;
	}

	public class Renderer : Component {
		public bool enabled = true;
	}

	public class Collider2D : Component {
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
	}

	public class GUIText : Component {
		public TextAnchor anchor;
		public Color color;
		public int fontSize;
		public string text;
	}

	public enum TextAnchor { UpperLeft, UpperCenter, MiddleCenter }

	public enum KeyCode { Escape, Mouse0 }

	public static class Screen {
		/// <summary>
		/// Fixed at 800 by 600 pixels, unlike Unity, which reports the real window size.
		/// </summary>
		public const int width = 800, height = 600;
	}

	public static class Time {
		public static float timeScale = 1;
		public static float deltaTime => Engine.step * timeScale;
	}

	public static class Mathf {
		// Nearest even on a tie, as the engine rounds
		public static float Round(float f) => (float)System.Math.Round(f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * System.Math.Clamp(t, 0, 1);
	}

	public static class Input {
		// Set by the start for one frame
		public static bool down, up, escape;
		public static Vector3 mousePosition;

		/// <summary>
		/// The button argument is ignored, and GetKeyDown answers with the mouse-press flag for any
		/// key other than Escape, unlike Unity, which tracks each button and key on its own.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => down;
		public static bool GetMouseButtonUp(int button) => up;
		public static bool GetKeyDown(KeyCode key) => key == KeyCode.Escape ? escape : down;
	}

	public static class GUIUtility {
		public static int hotControl;
	}

	public static class GUI {
		public static Color backgroundColor;
		internal static int controls;
		// Each open group: its origin and the x span it clips to, in screen pixels
		static Stack<float[]> groups = new Stack<float[]>();

		static float[] Top() => groups.Count > 0 ? groups.Peek() : new float[] { 0, 0, 0, Screen.width };

		public static void BeginGroup(Rect position) {
			float[] t = Top();
			float x = t[0] + position.x;
			groups.Push(new float[] { x, t[1] + position.y, System.Math.Max(t[2], x), System.Math.Min(t[3], x + position.width) });
		}

		public static void EndGroup() {
			groups.Pop();
		}

		// Notes the texture and the width of it that shows
		public static void DrawTexture(Rect position, Texture2D image) {
			float[] t = Top();
			float x = t[0] + position.x;
			Engine.drawn.Add(image.name + " " + System.Math.Max(0, System.Math.Min(t[3], x + position.width) - System.Math.Max(t[2], x)));
		}

		// True when the mouse is released over the button after being pressed there
		public static bool Button(Rect position, Texture2D image) {
			DrawTexture(position, image);
			float[] t = Top();
			float mx = Input.mousePosition.x - t[0] - position.x, my = Screen.height - Input.mousePosition.y - t[1] - position.y;
			bool over = mx >= 0 && mx < position.width && my >= 0 && my < position.height;
			int id = ++controls;
			if (Input.down && over) {
				GUIUtility.hotControl = id;
			}
			if (Input.up && GUIUtility.hotControl == id) {
				GUIUtility.hotControl = 0;
				return over;
			}
			return false;
		}
	}

	public static class PlayerPrefs {
		// Kept in a small file in the working folder, so that a value lasts from one start to the next
		public static string path = "PlayerPrefs.txt";

		static Dictionary<string, string> Load() {
			if (!File.Exists(path)) {
				return new Dictionary<string, string>();
			}
			return File.ReadAllLines(path).Select(l => l.Split('=')).ToDictionary(p => p[0], p => p[1]);
		}

		public static float GetFloat(string key) {
			string value;
			return Load().TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : 0;
		}

		public static void SetFloat(string key, float value) {
			Dictionary<string, string> prefs = Load();
			prefs[key] = value.ToString(CultureInfo.InvariantCulture);
			File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));
		}
	}

	public static class Application {
		// Noted for the start to act on
		public static bool quit;
		public static string levelToLoad;

		public static void Quit() {
			quit = true;
		}

		public static void LoadLevel(string name) {
			levelToLoad = name;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			System.Console.WriteLine(message);
		}
	}

	// The engine's frame loop, plainly
	public static class Engine {
		public const float step = 0.02f;
		public static List<GameObject> scene = new List<GameObject>();
		// What GUI drew this frame
		public static List<string> drawn = new List<string>();
		static HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();

		static void Call(MonoBehaviour script, string message, params object[] args) {
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke(script, args);
		}

		static void Send(GameObject o, string message, params object[] args) {
			foreach (MonoBehaviour script in o.components.OfType<MonoBehaviour>().ToList()) {
				Call(script, message, args);
			}
		}

		static void SendAll(string message) {
			foreach (GameObject o in scene.ToList()) {
				Send(o, message);
			}
		}

		public static void Frame() {
			foreach (MonoBehaviour script in scene.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).Where(s => !s.started)) {
				script.started = true;
				Call(script, "Start");
			}
			if (Time.timeScale > 0) {
				SendAll("FixedUpdate");
				Physics();
			}
			SendAll("Update");
			drawn.Clear();
			GUI.controls = 0;
			SendAll("OnGUI");
			Input.down = Input.up = Input.escape = false;
		}

		// Bodies move by their velocity; colliders that begin to overlap tell the scripts of both objects
		static void Physics() {
			// Velocity alone moves a body here: there is no gravity, unlike Unity's default
			// Rigidbody2D.
			foreach (Rigidbody2D body in scene.Select(o => o.rigidbody2D).Where(b => b != null)) {
				body.transform.position.x += body.velocity.x * step;
				body.transform.position.y += body.velocity.y * step;
			}
			List<BoxCollider2D> boxes = scene.Select(o => o.GetComponent<BoxCollider2D>()).Where(b => b != null).ToList();
			HashSet<(BoxCollider2D, BoxCollider2D)> now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider2D a = boxes[i], b = boxes[j];
					Vector3 p = a.transform.position, q = b.transform.position;
					// Any two overlapping boxes are reported, even with no trigger and no
					// Rigidbody2D on either, which Unity requires before it sends
					// OnTriggerEnter2D.
					if (System.Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && System.Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y) {
						now.Add((a, b));
						if (!touching.Contains((a, b))) {
							Send(a.gameObject, "OnTriggerEnter2D", b);
							Send(b.gameObject, "OnTriggerEnter2D", a);
						}
					}
				}
			}
			touching = now;
		}
	}
}
