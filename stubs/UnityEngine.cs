// A plain stand-in for the Unity engine, not Unity's code: only the types and members that src/ calls,
// written from those calls. There is no physics, rendering or sound; the host (example/ or a test) builds
// the scene in code, runs frames with Engine.Frame and delivers contacts with SendMessage.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public enum Space { World, Self }
	public enum KeyCode { Space, B, N, G, P, Q, Escape, Mouse0 }
	public static class SleepTimeout { public const int NeverSleep = -1; }

	public class Object {
		public virtual string name { get; set; }

		/// <summary>
		/// A destroyed object is only dropped from the lists when an Engine.Frame ends at or after
		/// the delay; no OnDestroy is sent and it never compares equal to null, unlike Unity, whose
		/// overloaded == reports destroyed objects as null.
		/// </summary>
		public static void Destroy(Object obj, float t = 0) {
			Engine.doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		/// <summary>
		/// Only a GameObject can be copied here (anything else fails the cast) and only its own
		/// components, each a memberwise copy whose fields still point at the source's objects;
		/// Unity also accepts a component, copies children and repoints references inside the copy.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			copy.SetActive(source.activeSelf);
			foreach (Component c in source.components.Where(c => !(c is Transform))) {
				Component k = c.Clone();
				k.gameObject = copy;
				copy.components.Add(k);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			copy.transform.localScale = source.transform.localScale;
			return copy;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public GameObject gameObject => this;
		public Renderer renderer => GetComponent<Renderer>();
		/// <summary>
		/// Only the flag changes, with no OnEnable or OnDisable, unlike Unity.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		/// <summary>
		/// Awake and OnEnable wait for the next Engine.Frame here, unlike Unity, which runs Awake
		/// at once for a component added to an active object.
		/// </summary>
		public T AddComponent<T>() where T : Component {
			T c = Activator.CreateInstance<T>();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>
		/// A message that no behaviour handles is dropped silently, whereas Unity by default logs
		/// an error for a missing receiver.
		/// </summary>
		public void SendMessage(string methodName, object value = null) {
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
				Engine.Call(b, methodName, value);
		}

		public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public AudioSource audio => GetComponent<AudioSource>();
		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		internal virtual Component Clone() => (Component)MemberwiseClone();
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool awoken, started;

		public void Invoke(string methodName, float time) { StartCoroutine(Later(methodName, time)); }

		IEnumerator Later(string methodName, float time) {
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}

		public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { owner = this, body = routine }); }

		internal override Component Clone() {
			MonoBehaviour b = (MonoBehaviour)base.Clone();
			b.awoken = b.started = false;
			return b;
		}
	}

	// Rotation is kept as the angles turned; there is no rotation maths, so Translate ignores it.
	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public void Translate(Vector3 translation, Space relativeTo) { position += translation; }
		public void Rotate(Vector3 eulerAngles, Space relativeTo) { rotation.eulerAngles += eulerAngles; }
	}

	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public override string ToString() => $"({x}, {y}, {z})";
	}

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf {
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) => random.Next(min, max);
		/// <summary>
		/// Never returns max, whereas Unity's float Range includes it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Time {
		public static float deltaTime, time;
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class Renderer : Component {
		public bool enabled = true;
		public Material material = new Material();
		public Material[] materials => new[] { material };

		internal override Component Clone() {
			Renderer r = (Renderer)base.Clone();
			r.material = new Material(material);
			return r;
		}
	}

	public class SpriteRenderer : Renderer { }

	public class Material : Object {
		public Texture mainTexture;
		Dictionary<string, float> floats = new Dictionary<string, float>();
		Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();

		public Material() { }
		public Material(Material source) {
			mainTexture = source.mainTexture;
			floats = new Dictionary<string, float>(source.floats);
			offsets = new Dictionary<string, Vector2>(source.offsets);
		}

		public void SetFloat(string propertyName, float value) { floats[propertyName] = value; }
		public float GetFloat(string propertyName) => floats.GetValueOrDefault(propertyName);
		public void SetTextureOffset(string propertyName, Vector2 offset) { offsets[propertyName] = offset; }
		public Vector2 GetTextureOffset(string propertyName) => offsets.GetValueOrDefault(propertyName);
	}

	// Named blanks: there is no art and no sound.
	public class Texture : Object { }
	public class AudioClip : Object { }

	public class TextMesh : Component {
		public string text;
	}

	public class Collider : Component {
		public bool isTrigger;
		public bool enabled = true;
	}

	public class BoxCollider : Collider { }

	public class Collision {
		public Collider collider;
	}

	// No physics: a force only adds to the velocity.
	public class Rigidbody : Component {
		public Vector3 velocity;
		public void AddForce(Vector3 force) { velocity += force; }
	}

	// No speaker: a clip played is printed by name.
	public class AudioSource : Component {
		public float volume = 1;
		public void Stop() { }
		public void PlayOneShot(AudioClip clip) { Console.WriteLine("sound " + clip.name); }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForEndOfFrame { }

	public static class Input {
		/// <summary>
		/// A pressed key counts as held for exactly one Engine.Frame, so GetKey is true in that
		/// frame only, unlike Unity, where it stays true while the key is down.
		/// </summary>
		public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
		public static bool GetKeyDown(KeyCode key) => Engine.held.Contains(key);
	}

	// Kept in a small file beside the program, so values outlast a run.
	public static class PlayerPrefs {
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");

		static Dictionary<string, int> Load() => !File.Exists(file) ? new Dictionary<string, int>()
			: File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]));

		static void Save(Dictionary<string, int> prefs) { File.WriteAllLines(file, prefs.Select(p => p.Key + "=" + p.Value)); }

		public static int GetInt(string key, int defaultValue = 0) => Load().GetValueOrDefault(key, defaultValue);

		public static void SetInt(string key, int value) {
			Dictionary<string, int> prefs = Load();
			prefs[key] = value;
			Save(prefs);
		}

		public static void DeleteAll() { Save(new Dictionary<string, int>()); }
	}

	public static class Screen {
		public static int width = 1024, height = 768, sleepTimeout;
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; }
	}

	public static class Application {
		public static string loadedLevelName { get; internal set; }
		/// <summary>
		/// Only the name changes: no scene is unloaded or built, unlike Unity, so the host clears
		/// and builds the next scene itself.
		/// </summary>
		public static void LoadLevel(string name) { loadedLevelName = name; Console.WriteLine("LoadLevel " + name); }
		public static void Quit() { Console.WriteLine("Quit"); }
		// No renderer: the file is written empty.
		public static void CaptureScreenshot(string filename) { File.WriteAllBytes(Path.Combine(AppContext.BaseDirectory, filename), new byte[0]); }
	}

	public static class Handheld {
		public static void Vibrate() { Console.WriteLine("Vibrate"); }
	}

	public static class GUI {
		public static void Label(Rect position, string text) { Engine.Labels.Add(text); }
		/// <summary>
		/// Returns true once for each Engine.Click queued with this text, in whatever frame the
		/// button is next drawn, and ignores the rectangle; Unity needs a real click inside it.
		/// </summary>
		public static bool Button(Rect position, string text) => Engine.clicks.Remove(text);
	}

	// The host's part, not Unity's API.
	public static class Engine {
		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public int frame;
			public float due;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static List<string> clicks = new List<string>();
		static List<Routine> routines = new List<Routine>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		static int frame;

		// The texts that GUI.Label drew in the last frame.
		public static List<string> Labels = new List<string>();

		public static void Press(KeyCode key) { pressed.Add(key); }
		public static void Click(string text) { clicks.Add(text); }

		public static void Frame(float deltaTime) {
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			frame++;
			held = pressed;
			pressed = new HashSet<KeyCode>();
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.awoken)) {
				b.awoken = true;
				Call(b, "Awake");
				Call(b, "OnEnable");
			}
			foreach (MonoBehaviour b in Behaviours().Where(b => !b.started && b.enabled)) {
				b.started = true;
				Call(b, "Start");
			}
			Send("Update");
			Run(r => !(r.body.Current is WaitForEndOfFrame) && r.frame < frame && Time.time >= r.due);
			Send("LateUpdate");
			Labels.Clear();
			Send("OnGUI");
			Run(r => r.body.Current is WaitForEndOfFrame);
			foreach (KeyValuePair<Object, float> d in doomed.Where(d => d.Value <= Time.time).ToList()) {
				doomed.Remove(d);
				if (d.Key is Component c) c.gameObject.components.Remove(c);
				else objects.Remove((GameObject)d.Key);
			}
		}

		public static void Clear() {
			objects.Clear();
			doomed.Clear();
			routines.Clear();
			pressed.Clear();
			held.Clear();
			clicks.Clear();
			Labels.Clear();
			Time.time = 0;
			Application.loadedLevelName = null;
		}

		static List<MonoBehaviour> Behaviours() => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

		static void Send(string message) {
			foreach (MonoBehaviour b in Behaviours().Where(b => b.started && b.enabled))
				Call(b, message);
		}

		internal static void Call(MonoBehaviour target, string name, object arg = null) {
			MethodInfo m = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke(target, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : new[] { arg }, null);
		}

		internal static void Resume(Routine r) {
			if (!r.body.MoveNext())
				return;
			r.frame = frame;
			r.due = r.body.Current is WaitForSeconds w ? Time.time + w.seconds : 0;
			routines.Add(r);
		}

		// Resumes the ready coroutines; those whose behaviour has left the scene stop.
		static void Run(Func<Routine, bool> ready) {
			foreach (Routine r in routines.ToList()) {
				bool live = objects.Contains(r.owner.gameObject) && r.owner.gameObject.components.Contains(r.owner);
				if (!live || ready(r)) {
					routines.Remove(r);
					if (live) Resume(r);
				}
			}
		}
	}
}
