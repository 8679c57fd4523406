// Stand-in for the Unity 4 engine, which can't run here: only the members that the scripts, the
// example and the tests call. Player plays the engine's own loop; reflection stands in for JNI.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		public static void DontDestroyOnLoad(Object target)
		{
			((target as Component)?.gameObject ?? (GameObject)target).kept = true;
		}
	}

	public class AudioClip : Object {}
	public class Texture : Object {}
	public class GUISkin : Object {}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		internal bool kept;

		public GameObject(string name)
		{
			this.name = name;
			all.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			(component as MonoBehaviour)?.Send("Awake");
			return component;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public AudioSource audio { get { return (AudioSource)gameObject.components.Find(c => c is AudioSource); } }
	}

	public class AudioSource : Component
	{
		public float volume = 1f;
		public AudioClip clip;
		public bool loop;

		public void Play() { Debug.Log("play " + clip.name + (loop ? ", looped" : "")); }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { Debug.Log("play once " + clip.name); }
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		internal object Send(string message)
		{
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method?.Invoke(this, null);
		}

		public void StartCoroutine(string methodName)
		{
			Routine routine = new Routine { owner = this, name = methodName, steps = (IEnumerator)Send(methodName) };
			if (routine.Step())
				Player.routines.Add(routine);
		}

		public void StopCoroutine(string methodName)
		{
			Player.routines.RemoveAll(r => r.owner == this && r.name == methodName);
		}
	}

	class Routine
	{
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator steps;
		internal decimal at;

		internal bool Step()
		{
			if (!steps.MoveNext())
				return false;
			at = Player.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0);
			return true;
		}
	}

	public class WaitForSeconds
	{
		internal decimal seconds;
		public WaitForSeconds(float seconds) { this.seconds = (decimal)seconds; }
	}

	// The host's part of the loop: one frame per call, a fixed 0.1 s apart.
	public static class Player
	{
		internal static decimal time;
		internal static List<Routine> routines = new List<Routine>();
		internal static string level;

		public static void Frame()
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				if (!behaviour.started)
				{
					behaviour.started = true;
					behaviour.Send("Start");
				}
			Send("Update");
			foreach (Routine routine in routines.ToArray())
				if (routine.at <= time && routines.Contains(routine) && !routine.Step())
					routines.Remove(routine);
			Send("OnGUI");
			GUI.tap = null;
			if (level != null)
				Load();
			time += 0.1m;
		}

		public static void Tap(float x, float y) { GUI.tap = new[] { x, y }; }

		public static void Reset()
		{
			GameObject.all.Clear();
			routines.Clear();
			time = 0;
			level = null;
			GUI.tap = null;
			Screen.width = 800;
			Screen.height = 480;
		}

		static void Load()
		{
			GameObject.all.RemoveAll(g => !g.kept);
			Application.loadedLevelName = level;
			level = null;
			Debug.Log("level loaded: " + Application.loadedLevelName);
			Send("OnLevelWasLoaded");
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour behaviour in Behaviours())
				behaviour.Send(message);
		}

		static List<MonoBehaviour> Behaviours()
		{
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in GameObject.all.ToArray())
				foreach (Component component in gameObject.components)
					if (component is MonoBehaviour behaviour)
						behaviours.Add(behaviour);
			return behaviours;
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";
		public static void LoadLevel(string name) { Player.level = name; }
		/// <summary>
		/// Only logs the URL in this stub, unlike Unity, which opens it in the device's browser.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("open URL: " + url); }
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static bool HasKey(string key) { return ints.ContainsKey(key); }
		public static int GetInt(string key) { return ints.GetValueOrDefault(key); }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Resources
	{
		// A GUISkin named after the path, when such a file lies in Resources beside the program.
		public static Object Load(string path)
		{
			// Returns an empty GUISkin named after the path whatever the file holds, unlike Unity,
			// which loads the asset itself and gives its real type.
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".guiskin");
			return File.Exists(file) ? new GUISkin { name = path } : null;
		}
	}

	public static class Screen
	{
		/// <summary>
		/// Plain settable fields here, unlike Unity's read-only Screen properties, so tests can
		/// resize the screen between frames.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI
	{
		public static GUISkin skin;
		internal static float[] tap;

		/// <summary>
		/// Draws nothing in this stub, unlike Unity, which renders the texture into the rectangle.
		/// </summary>
		public static void DrawTexture(Rect position, Texture image) {}

		// True in the frame whose tap lies inside the button.
		public static bool Button(Rect position, Texture image)
		{
			return tap != null && tap[0] >= position.x && tap[0] < position.x + position.width
				&& tap[1] >= position.y && tap[1] < position.y + position.height;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public class AndroidJavaObject : IDisposable
	{
		internal object target;

		public void Call(string methodName, params object[] args) { Invoke(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return (T)Invoke(methodName, args); }
		/// <summary>
		/// Does nothing in this stub, unlike Unity, which releases the underlying Java reference.
		/// </summary>
		public void Dispose() {}

		object Invoke(string methodName, object[] args)
		{
			return target.GetType().GetMethod(methodName).Invoke(target, args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		Type type;

		public AndroidJavaClass(string className) { type = Type.GetType(className); }

		public T GetStatic<T>(string fieldName)
		{
			object value = type.GetField(fieldName).GetValue(null);
			return (T)(typeof(T) == typeof(AndroidJavaObject) ? new AndroidJavaObject { target = value } : value);
		}
	}
}
