// Plain stand-in for the Unity engine's player loop, scenes, time, input, preferences and log.
// It is not the engine. Host is the stand-in's own addition, used only by the host example and the
// tests: it registers scenes, runs frames, presses keys and sets input axes.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public static class Host
	{
		internal class Call
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public float at;
			public bool nextFrame;
			public int frame;
		}

		public const float FrameTime = 1f / 30;
		internal static List<GameObject> objects = new List<GameObject> ();
		internal static List<Object> destroyQueue = new List<Object> ();
		internal static List<Call> invokes = new List<Call> ();
		static List<Call> routines = new List<Call> ();
		static List<Action> later = new List<Action> ();
		static Dictionary<string, Action> scenes = new Dictionary<string, Action> ();
		static HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)> ();
		internal static HashSet<KeyCode> keysDown = new HashSet<KeyCode> ();
		static HashSet<KeyCode> keysNext = new HashSet<KeyCode> ();
		internal static Dictionary<string, float> axes = new Dictionary<string, float> ();
		internal static string pendingScene;
		static int frameCount;

		public static string Scene { get; private set; }
		public static bool QuitCalled { get; internal set; }
		// What OnGUI drew in the last frame.
		public static List<string> Labels { get; private set; } = new List<string> ();

		public static void Register (string scene, Action build)
		{
			scenes [scene] = build;
		}

		// Makes an object a prefab: kept out of the scene, copied with Instantiate.
		public static GameObject Prefab (GameObject go)
		{
			go.asset = true;
			return go;
		}

		public static void Press (KeyCode key)
		{
			keysNext.Add (key);
		}

		public static void SetAxis (string axis, float value)
		{
			axes [axis] = value;
		}

		// Clears every object, timer, preference and input, for a new start.
		public static void Reset ()
		{
			objects.Clear ();
			destroyQueue.Clear ();
			invokes.Clear ();
			routines.Clear ();
			later.Clear ();
			contacts.Clear ();
			keysNext.Clear ();
			axes.Clear ();
			PlayerPrefs.DeleteAll ();
			pendingScene = Scene = null;
			QuitCalled = false;
			Time.time = 0;
			Time.timeScale = 1;
			AudioListener.pause = false;
			GUI.skin = null;
		}

		public static void Run (float seconds)
		{
			for (int i = 0; i < Math.Round (seconds / FrameTime); i++)
				Frame ();
		}

		public static void Frame ()
		{
			frameCount++;
			Time.deltaTime = FrameTime * Time.timeScale;
			Time.time += Time.deltaTime;
			keysDown = keysNext;
			keysNext = new HashSet<KeyCode> ();
			List<Action> due = later;
			later = new List<Action> ();
			foreach (Action a in due)
				a ();

			// What an Awake or Start switches on wakes and starts in the same frame.
			for (bool more = true; more;) {
				more = false;
				foreach (MonoBehaviour b in Behaviours ())
					if (!b.awoken && b.gameObject.activeInHierarchy) {
						b.awoken = more = true;
						Send (b, "Awake");
					}
				foreach (MonoBehaviour b in Behaviours ())
					if (!b.started && b.enabled && b.gameObject.activeInHierarchy) {
						b.started = more = true;
						Send (b, "Start");
					}
			}
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Send (b, "Update");
			foreach (GameObject go in Live ())
				foreach (Component c in go.components.ToArray ())
					if (!(c is Behaviour be) || be.enabled)
						c.Tick ();

			// Coroutines of an inactive object wait, Invoke fires on one; at timeScale 0 both wait.
			foreach (Call r in routines.ToArray ())
				if (!r.owner)
					routines.Remove (r);
				else if (r.owner.gameObject.activeInHierarchy && r.frame < frameCount && Time.timeScale > 0 && (r.nextFrame || r.at <= Time.time))
					Step (r);
			foreach (Call i in invokes.ToArray ())
				if (!i.owner)
					invokes.Remove (i);
				else if (Time.timeScale > 0 && i.at <= Time.time) {
					invokes.Remove (i);
					Send (i.owner, i.method);
				}

			Labels = new List<string> ();
			foreach (MonoBehaviour b in Behaviours ())
				if (b.started && b.enabled)
					Send (b, "OnGUI");
			Triggers ();

			foreach (Object o in destroyQueue.ToArray ())
				Remove (o);
			destroyQueue.Clear ();
			keysDown.Clear ();
			if (pendingScene != null)
				Load ();
		}

		internal static List<GameObject> Live ()
		{
			return objects.FindAll (go => go.activeInHierarchy);
		}

		static List<MonoBehaviour> Behaviours ()
		{
			var list = new List<MonoBehaviour> ();
			foreach (GameObject go in Live ())
				foreach (Component c in go.components)
					if (c is MonoBehaviour b)
						list.Add (b);
			return list;
		}

		// A script's fault is logged and the frame goes on, as in the engine.
		static void Send (MonoBehaviour b, string method, params object[] args)
		{
			if (!b || !b.gameObject)
				return;
			try {
				b.Send (method, args);
			} catch (Exception e) {
				Console.Error.WriteLine (b.GetType ().Name + "." + method + ": " + e);
			}
		}

		internal static void StartRoutine (MonoBehaviour owner, IEnumerator routine)
		{
			var r = new Call { owner = owner, routine = routine };
			routines.Add (r);
			Step (r);
		}

		static void Step (Call r)
		{
			if (!r.routine.MoveNext ()) {
				routines.Remove (r);
				return;
			}
			var wait = r.routine.Current as WaitForSeconds;
			r.frame = frameCount;
			r.nextFrame = wait == null;
			r.at = wait == null ? 0 : Time.time + wait.seconds;
		}

		// Calls an action at the start of the next frame (the outside SDKs' callbacks).
		internal static void Later (Action action)
		{
			later.Add (action);
		}

		static void Triggers ()
		{
			var colliders = new List<Collider> ();
			foreach (Object o in Object.FindObjectsOfType (typeof(Collider)))
				colliders.Add ((Collider)o);
			var now = new HashSet<(Collider, Collider)> ();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders [i], b = colliders [j];
					if ((a.isTrigger || b.isTrigger) && Vector3.Distance (a.transform.position, b.transform.position) <= a.Radius + b.Radius)
						now.Add ((a, b));
				}
			foreach (var pair in now)
				if (!contacts.Contains (pair)) {
					Tell (pair.Item1, "OnTriggerEnter", pair.Item2);
					Tell (pair.Item2, "OnTriggerEnter", pair.Item1);
				}
			foreach (var pair in contacts)
				if (!now.Contains (pair)) {
					Tell (pair.Item1, "OnTriggerExit", pair.Item2);
					Tell (pair.Item2, "OnTriggerExit", pair.Item1);
				}
			contacts = now;
		}

		static void Tell (Collider to, string method, Collider other)
		{
			if (!to || !to.gameObject.activeInHierarchy)
				return;
			foreach (Component c in to.gameObject.components.ToArray ())
				if (c is MonoBehaviour b)
					Send (b, method, other);
		}

		static void Remove (Object o)
		{
			if (o is GameObject go) {
				foreach (Transform child in go.transform)
					Remove (child.gameObject);
				foreach (Component c in go.components)
					c.destroyed = true;
				go.transform.SetParentLocal (null);
				objects.Remove (go);
			}
			o.destroyed = true;
		}

		static void Load ()
		{
			string name = pendingScene;
			pendingScene = null;
			foreach (GameObject go in objects.ToArray ())
				if (go.transform.parent == null && !go.keep)
					Remove (go);
			contacts.Clear ();
			Labels = new List<string> ();
			Action build;
			if (!scenes.TryGetValue (name, out build)) {
				Debug.LogError ("Scene '" + name + "' couldn't be loaded");
				return;
			}
			Scene = name;
			build ();
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		Escape
	}

	public static class Input
	{
		public static bool GetKey (KeyCode key)
		{
			return Host.keysDown.Contains (key);
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return Host.keysDown.Contains (key);
		}

		public static float GetAxis (string axisName)
		{
			float value;
			return Host.axes.TryGetValue (axisName, out value) ? value : 0;
		}
	}

	public enum ScreenOrientation
	{
		LandscapeLeft,
		AutoRotation
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
		public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : 0;
		}

		public static void SetInt (string key, int value)
		{
			ints [key] = value;
		}

		public static void DeleteAll ()
		{
			ints.Clear ();
		}
	}

	public static class Application
	{
		public static void Quit ()
		{
			Host.QuitCalled = true;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		// Takes effect at the end of the frame.
		public static void LoadScene (string sceneName)
		{
			Host.pendingScene = sceneName;
		}
	}
}
