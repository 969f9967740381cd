// Stand-in for the Unity engine, which is not rebuilt: time, input, screen, prefs, application, resources and
// physics as these scripts call them, and the engine side (Scene) that the Player drives: the live objects, the
// frame loop and scene loading.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		const float step = 0.02f;
		public static float timeScale = 1;
		public static float time;

		public static float deltaTime {
			get { return step * timeScale; }
		}
	}

	public enum KeyCode { Escape }

	public static class Input
	{
		public static bool GetKeyDown (KeyCode key)
		{
			return Scene.keys.Contains (key);
		}

		public static float GetAxis (string axisName)
		{
			float value;
			Scene.axes.TryGetValue (axisName, out value);
			return value;
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720, sleepTimeout;
	}

	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}
	}

	// Kept for the run only.
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> ints = new Dictionary<string, int> ();

		public static int GetInt (string key, int defaultValue)
		{
			int value;
			return ints.TryGetValue (key, out value) ? value : defaultValue;
		}

		public static void SetInt (string key, int value)
		{
			ints[key] = value;
		}

		public static bool HasKey (string key)
		{
			return ints.ContainsKey (key);
		}

		public static void Save ()
		{
		}
	}

	public static class Application
	{
		public static int loadedLevel {
			get { return Scene.level; }
		}

		public static void LoadLevel (int index)
		{
			LoadLevel (index >= 0 && index < Scene.levels.Length ? Scene.levels[index] : index.ToString ());
		}

		// As in Unity, the load happens at the end of the frame.
		public static void LoadLevel (string name)
		{
			int index = Array.IndexOf (Scene.levels, name);
			if (index < 0)
				Debug.Log ("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else
				Scene.pending = index;
		}

		public static void Quit ()
		{
			Scene.quit = true;
		}

		public static void OpenURL (string url)
		{
			Debug.Log ("OpenURL " + url);
		}
	}

	public static class Resources
	{
		public static Object Load (string path)
		{
			if (!File.Exists (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png")))
				return null;
			return new Texture2D { name = Path.GetFileName (path) };
		}
	}

	public struct RaycastHit
	{
		public float distance;
	}

	// The world's one collider is flat ground at y = 0.
	public static class Physics
	{
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit ();
			float down = -direction.y / direction.magnitude;
			if (origin.y < 0 || down <= 0)
				return false;
			hitInfo.distance = origin.y / down;
			return true;
		}
	}

	/// <summary>
	/// The engine side: the scene's objects, one frame at a time, and scene loading through the Player's build.
	/// </summary>
	public static class Scene
	{
		public static List<GameObject> objects = new List<GameObject> ();
		public static string[] levels;
		public static int level;
		public static bool quit;
		public static HashSet<KeyCode> keys = new HashSet<KeyCode> ();
		public static Dictionary<string, float> axes = new Dictionary<string, float> ();
		// The touch point of the next frame, x and y from the top left.
		public static float[] touch;
		internal static int pending = -1;
		internal static List<(float due, MonoBehaviour script, string method)> invokes = new List<(float, MonoBehaviour, string)> ();
		static Action<string> build;

		public static void Reset (string[] levels, Action<string> build)
		{
			objects.Clear ();
			invokes.Clear ();
			PlayerPrefs.ints.Clear ();
			axes.Clear ();
			Time.timeScale = 1;
			Time.time = 0;
			quit = false;
			Scene.levels = levels;
			Scene.build = build;
			Load (0);
		}

		static void Load (int index)
		{
			objects.RemoveAll (o => !o.kept);
			level = index;
			pending = -1;
			build (levels[index]);
		}

		// Start before a script's first update; physics steps only while time runs.
		public static void Frame ()
		{
			Time.time += Time.deltaTime;
			Each ("Start");
			if (Time.timeScale > 0)
				Each ("FixedUpdate");
			Each ("Update");
			foreach (var invoke in invokes.ToArray ())
				if (invoke.due <= Time.time) {
					invokes.Remove (invoke);
					if (objects.Contains (invoke.script.gameObject))
						Call (invoke.script, invoke.method);
				}
			GUI.drawn.Clear ();
			Each ("OnGUI");
			keys.Clear ();
			touch = null;
			if (pending >= 0)
				Load (pending);
		}

		static void Each (string method)
		{
			foreach (GameObject o in objects.ToArray ())
				foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour> ())
					if (script.enabled && o.activeSelf && objects.Contains (o) && script.started == (method != "Start")) {
						script.started = true;
						Call (script, method);
					}
		}

		// Calls a script's method by name whatever its access; an exception is printed, as Unity's console does.
		internal static bool Call (object target, string method, object arg = null)
		{
			MethodInfo m = target.GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return false;
			try {
				m.Invoke (target, m.GetParameters ().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Debug.Log (e.InnerException.GetType ().Name + " in " + target.GetType ().Name + "." + method + ": " + e.InnerException.Message);
			}
			return true;
		}
	}
}
