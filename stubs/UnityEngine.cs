// Stand-in for the Unity engine, the host of these scripts, which is not rebuilt here: just the members that
// the scripts call, plainly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public static implicit operator bool (Object o) => o != null && !o.destroyed;

		public static void Destroy (Object o)
		{
			o.destroyed = true;
			(o as GameObject)?.components.ForEach (c => c.destroyed = true);
		}

		// Copies a prefab GameObject with its components, into the scene, and wakes them.
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var copy = new GameObject ();
			foreach (var c in ((GameObject) original).components) {
				var clone = c.Clone ();
				clone.gameObject = copy;
				copy.components.Add (clone);
			}
			MonoBehaviour.Wake (copy.components);
			return copy;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		internal Component Clone () => (Component) MemberwiseClone ();
	}

	public class GameObject : Object
	{
		internal List<Component> components = new List<Component> ();
		public bool activeSelf = true;

		// A prefab is made with inScene false: it is not in the scene until it is instantiated.
		public GameObject (bool inScene = true)
		{
			if (inScene) Application.scene.Add (this);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		public void SetActive (bool value) => activeSelf = value;

		public void SendMessage (string methodName, object value = null)
		{
			if (components.OfType<MonoBehaviour> ().Count (b => b.Call (methodName, value)) == 0) Debug.Log ("SendMessage " + methodName + " has no receiver");
		}
	}

	public class MonoBehaviour : Component
	{
		public static void print (object message) => Debug.Log (message);

		public void Invoke (string methodName, float time) => Application.invokes.Add ((Time.time + time, this, methodName));

		// Calls a method by its name, whatever its access, as the engine does; false when there is none.
		internal bool Call (string name, object value = null)
		{
			var m = GetType ().GetMethod (name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			m?.Invoke (this, m.GetParameters ().Length == 0 ? null : new[] { value });
			return m != null;
		}

		internal static void Wake (IEnumerable<Component> components)
		{
			var behaviours = components.OfType<MonoBehaviour> ().ToList ();
			behaviours.ForEach (b => b.Call ("Awake"));
			behaviours.ForEach (b => b.Call ("Start"));
		}
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class AudioSource : Component
	{
		public void Play () { }
	}

	public class Camera : Component
	{
		public static Camera main = new Camera ();
		public float aspect;
	}

	public struct Vector3
	{
		public static Vector3 zero;
	}

	public struct Quaternion
	{
		public static Quaternion identity;
	}

	public enum KeyCode { None, X }

	public static class Input
	{
		internal static KeyCode held;

		public static bool GetKey (KeyCode key) => key == held;
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime = 1f / 16;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Application
	{
		static readonly string[] levelNames = { "Main Menu", "Game Play" };
		internal static Action[] scenes;
		internal static List<GameObject> scene = new List<GameObject> ();
		internal static List<(float time, MonoBehaviour target, string method)> invokes = new List<(float, MonoBehaviour, string)> ();
		public static int loadedLevel;

		public static string loadedLevelName => levelNames[loadedLevel];

		public static void LoadLevel (string name) => LoadLevel (Array.IndexOf (levelNames, name));

		public static void LoadLevel (int index)
		{
			scene.ForEach (Object.Destroy);
			scene = new List<GameObject> ();
			loadedLevel = index;
			scenes[index] ();
			MonoBehaviour.Wake (scene.SelectMany (o => o.components));
		}

		// One frame: Update on each live behaviour, then the Invokes that fall due.
		internal static void Frame ()
		{
			foreach (var b in scene.SelectMany (o => o.components).OfType<MonoBehaviour> ().ToList ()) {
				if (b) b.Call ("Update");
			}
			Time.time += Time.deltaTime;
			foreach (var i in invokes.Where (i => i.time <= Time.time).ToList ()) {
				invokes.Remove (i);
				if (i.target) i.target.Call (i.method);
			}
		}

		public static void OpenURL (string url) => Debug.Log ("OpenURL: " + url);
	}

	// Kept in a plain text file in the working folder, a key and its value a line, so that values outlast a run.
	public static class PlayerPrefs
	{
		const string path = "PlayerPrefs.txt";

		static Dictionary<string, int> Load () => !File.Exists (path) ? new Dictionary<string, int> ()
			: File.ReadAllLines (path).Select (l => l.Split ('\t')).ToDictionary (p => p[0], p => int.Parse (p[1]));

		public static int GetInt (string key, int defaultValue) => Load ().TryGetValue (key, out var v) ? v : defaultValue;

		public static void SetInt (string key, int value)
		{
			var prefs = Load ();
			prefs[key] = value;
			File.WriteAllLines (path, prefs.Select (p => p.Key + "\t" + p.Value));
		}

		public static void DeleteAll () => File.Delete (path);
	}
}
