// Stand-in for the Unity engine (UnityEngine): a plain scene of GameObjects with only the members
// that the game's scripts and the example host call. The host drives Awake, Start, Update and frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public string name;

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var source = (GameObject)original;
			var clone = new GameObject (source.name + "(Clone)");
			clone.tag = source.tag;
			clone.transform.position = position;
			clone.transform.localScale = source.transform.localScale;
			foreach (var component in source.components.Where (c => !(c is Transform))) {
				// Components are copied field by field, and the clone gets no Awake here; Unity's
				// Instantiate remaps references into the clone's own hierarchy and calls Awake at
				// once.
				var copy = (Component)component.MemberwiseClone ();
				copy.gameObject = clone;
				clone.components.Add (copy);
			}
			return clone;
		}

		public static void Destroy (Object obj) {
			// Removal here is immediate; Unity destroys the object only at the end of the frame.
			GameObject.scene.Remove ((GameObject)obj);
		}
	}

	public class GameObject : Object {
		/// <summary>
		/// The loaded scene's objects; a prefab is taken out of it, as it is an asset.
		/// </summary>
		public static List<GameObject> scene = new List<GameObject> ();
		public string tag = "Untagged";
		public bool activeSelf = true;
		public List<Component> components = new List<Component> ();
		public Transform transform;

		public GameObject (string name) {
			this.name = name;
			this.transform = this.AddComponent<Transform> ();
			GameObject.scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new() {
			var component = new T ();
			component.gameObject = this;
			this.components.Add (component);
			return component;
		}

		public Component GetComponent (Type type) {
			return this.components.FirstOrDefault (c => type.IsInstanceOfType (c));
		}

		public void SetActive (bool value) {
			this.activeSelf = value;
		}

		public void SendMessage (string methodName) {
			foreach (var behaviour in this.components.OfType<MonoBehaviour> ().ToList ()) {
				// A name that no behaviour has is silently ignored here; Unity's SendMessage logs
				// an error by default when there is no receiver.
				behaviour.Call (methodName);
			}
		}

		public static GameObject Find (string name) {
			return GameObject.scene.FirstOrDefault (g => g.activeSelf && g.name == name);
		}

		public static GameObject[] FindGameObjectsWithTag (string tag) {
			// A tag that was never defined gives an empty array here; Unity throws.
			return GameObject.scene.Where (g => g.activeSelf && g.tag == tag).ToArray ();
		}
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform {
			get { return this.gameObject.transform; }
		}

		public Component GetComponent (Type type) {
			return this.gameObject.GetComponent (type);
		}
	}

	public class Transform : Component {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1, 1, 1);
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		/// <summary>
		/// Running coroutines, each stepped once a frame by the host until it ends.
		/// </summary>
		public static List<IEnumerator> coroutines = new List<IEnumerator> ();
		public bool started;

		/// <summary>
		/// Calls this behaviour's method of that name, public or not, if it has one.
		/// </summary>
		public void Call (string methodName) {
			var method = this.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			if (method != null) {
				method.Invoke (this, null);
			}
		}

		public void StartCoroutine (IEnumerator routine) {
			if (routine.MoveNext ()) {
				// Yielded values are ignored, so each step takes one frame; Unity honours
				// WaitForSeconds and similar yields.
				MonoBehaviour.coroutines.Add (routine);
			}
		}
	}

	public class Camera : Behaviour {
		public static Camera main;
		public float orthographicSize = 5;
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
	}

	public class Collider2D : Behaviour {
	}

	public class AudioSource : Behaviour {
		public float volume = 1;
	}

	public struct Vector2 {
		public float x;
		public float y;
		public static Vector2 zero = new Vector2 (0, 0);

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static Vector2 operator * (Vector2 a, float d) {
			return new Vector2 (a.x * d, a.y * d);
		}

		public static float Distance (Vector2 a, Vector2 b) {
			return (float)Math.Sqrt ((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
		}

		public static implicit operator Vector3 (Vector2 v) {
			return new Vector3 (v.x, v.y, 0);
		}

		public static implicit operator Vector2 (Vector3 v) {
			return new Vector2 (v.x, v.y);
		}
	}

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}
	}

	public struct Quaternion {
		public static Quaternion identity = new Quaternion ();
	}

	public struct Color {
		public float r;
		public float g;
		public float b;
		public float a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf {
		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Math.Clamp (t, 0, 1);
		}

		public static float Round (float f) {
			return (float)Math.Round (f, MidpointRounding.ToEven);
		}
	}

	public static class Random {
		public static System.Random generator = new System.Random ();

		public static int Range (int min, int max) {
			return Random.generator.Next (min, max);
		}

		public static float Range (float min, float max) {
			return min + (float)Random.generator.NextDouble () * (max - min);
		}
	}

	public static class Time {
		public static float timeScale = 1;
		/// <summary>
		/// The frame's real time, set by the host.
		/// </summary>
		public static float unscaledDeltaTime = 0.02f;

		public static float deltaTime {
			get { return Time.unscaledDeltaTime * Time.timeScale; }
		}
	}

	public enum KeyCode {
		None,
		LeftArrow,
		RightArrow
	}

	public static class Input {
		/// <summary>
		/// The key pressed in this frame, set by the host.
		/// </summary>
		public static KeyCode keyDown;

		public static bool GetKeyDown (KeyCode key) {
			return key == Input.keyDown;
		}
	}

	public static class PlayerPrefs {
		static string path = Path.Combine (AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values = File.Exists (PlayerPrefs.path) ? File.ReadAllLines (PlayerPrefs.path).Select (l => l.Split ('=')).ToDictionary (p => p [0], p => int.Parse (p [1])) : new Dictionary<string, int> ();

		public static int GetInt (string key) {
			return PlayerPrefs.values.GetValueOrDefault (key);
		}

		public static void SetInt (string key, int value) {
			PlayerPrefs.values [key] = value;
		}

		public static void Save () {
			File.WriteAllLines (PlayerPrefs.path, PlayerPrefs.values.Select (p => p.Key + "=" + p.Value));
		}

		public static void DeleteAll () {
			PlayerPrefs.values.Clear ();
		}
	}

	public static class Application {
		/// <summary>
		/// The level a script asked for, for the host to load at the end of the frame.
		/// </summary>
		public static string levelAsked;

		public static void LoadLevel (string name) {
			Application.levelAsked = name;
		}

		public static void OpenURL (string url) {
			Console.WriteLine ("OpenURL " + url);
		}
	}

	public static class Debug {
		public static void Log (object message) {
			Console.WriteLine (message);
		}
	}
}
