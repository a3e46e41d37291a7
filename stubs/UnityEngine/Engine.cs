// Stand-in for the Unity engine's player loop and services (Time, Input, Application, PlayerPrefs,
// Debug): Engine.Step runs one frame as the host does; not Unity's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Engine
	{
		/// <summary>One frame: Start for new scripts, then FixedUpdate, Update, due Invokes and coroutines, LateUpdate.</summary>
		public static void Step (float deltaTime)
		{
			Time.deltaTime = deltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			foreach (Component component in Scripts ())
			{
				if (!component.started && component.Live)
				{
					component.started = true;
					component.Call ("Start");
				}
			}
			Each ("FixedUpdate");
			Each ("Update");
			MonoBehaviour.RunDue ();
			Each ("LateUpdate");
			Input.released.Clear ();
		}

		/// <summary>The scene loader's part: an object with one script on it, woken once its values are set.</summary>
		public static T Load<T> (string name, Action<T> set = null, Transform parent = null, bool active = true) where T : Component, new()
		{
			GameObject gameObject = new GameObject (name);
			gameObject.SetActive (false);
			gameObject.transform.parent = parent;
			T component = gameObject.GetComponent<T> () ?? gameObject.AddComponent<T> ();
			if (set != null)
				set (component);
			gameObject.SetActive (active);
			return component;
		}

		static void Each (string method)
		{
			foreach (Component component in Scripts ())
				if (component.started && component.Live)
					component.Call (method);
		}

		static Component[] Scripts ()
		{
			return GameObject.scene.Where (g => g.activeInHierarchy).SelectMany (g => g.components).ToArray ();
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1f;
	}

	public enum KeyCode
	{
		P = 112,
	}

	public static class Input
	{
		internal static HashSet<KeyCode> released = new HashSet<KeyCode> ();

		public static bool GetKeyUp (KeyCode key)
		{
			return released.Contains (key);
		}

		/// <summary>The keyboard's part: the key counts as released until the end of the current frame.</summary>
		public static void ReleaseKey (KeyCode key)
		{
			released.Add (key);
		}
	}

	public enum NetworkReachability
	{
		NotReachable,
		ReachableViaCarrierDataNetwork,
		ReachableViaLocalAreaNetwork,
	}

	public static class Application
	{
		public static string loadedLevelName { get; private set; }
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		/// <summary>Every object not kept by DontDestroyOnLoad is destroyed; the new level's objects are the caller's to create.</summary>
		public static void LoadLevel (string name)
		{
			foreach (GameObject gameObject in GameObject.scene.ToArray ())
				if (!gameObject.kept && gameObject.transform.parent == null)
					gameObject.Remove ();
			loadedLevelName = name;
			Console.WriteLine ("Level loaded: " + name);
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("Opening " + url);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, object> prefs = new Dictionary<string, object> ();

		static T Get<T> (string key, T defaultValue)
		{
			object value;
			return prefs.TryGetValue (key, out value) && value is T ? (T)value : defaultValue;
		}

		public static int GetInt (string key, int defaultValue = 0) { return Get (key, defaultValue); }
		public static float GetFloat (string key, float defaultValue = 0f) { return Get (key, defaultValue); }
		public static string GetString (string key, string defaultValue = "") { return Get (key, defaultValue); }
		public static void SetInt (string key, int value) { prefs[key] = value; }
		public static void SetFloat (string key, float value) { prefs[key] = value; }
		public static void SetString (string key, string value) { prefs[key] = value; }
		public static bool HasKey (string key) { return prefs.ContainsKey (key); }
		public static void DeleteAll () { prefs.Clear (); }
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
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

	public static class Random
	{
		static System.Random random = new System.Random ();

		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}
	}
}
