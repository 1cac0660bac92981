// Stand-in for the Unity engine (not rebuilt): the scene, its frame loop, and the engine's static
// services (time, input, screen, random, application, player prefs, resources).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	/// <summary>
	/// Does the engine's part for the start: Reset empties the scene, Frame runs one frame.
	/// </summary>
	public static class Engine
	{
		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		private static List<Routine> routines = new List<Routine>();
		private static bool loaded;

		/// <summary>
		/// A new, empty scene, as at a start of the program: what the old one held counts as destroyed.
		/// </summary>
		public static void Reset()
		{
			foreach (GameObject item in scene.ToArray())
			{
				Kill(item);
			}
			scene.Clear();
			destroys.Clear();
			routines.Clear();
			Resources.assets.Clear();
			PlayerPrefs.values = null;
			Time.time = 0;
			Time.timeScale = 1;
			Input.mouseHeld = Input.wasHeld = false;
			Application.isPlaying = true;
			loaded = false;
		}

		/// <summary>
		/// Takes an object built for the scene out of it as a prefab asset.
		/// </summary>
		public static void Prefab(GameObject obj)
		{
			scene.Remove(obj);
			foreach (Transform child in obj.transform)
			{
				Prefab(child.gameObject);
			}
		}

		/// <summary>
		/// Awake for every active object of the scene, before any Start.
		/// </summary>
		public static void Load()
		{
			if (!loaded)
			{
				loaded = true;
				foreach (GameObject item in scene.ToArray())
				{
					Awaken(item);
				}
			}
		}

		public static void Frame(float seconds)
		{
			Load();
			Time.deltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;

			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject item in scene.ToArray())
			{
				scripts.AddRange(item.components.OfType<MonoBehaviour>());
			}
			foreach (MonoBehaviour item in scripts)
			{
				if (Live(item) && !item.started)
				{
					item.started = true;
					Call(item, "Start", null);
				}
			}
			Physics2D.Step(Time.deltaTime);
			Run(scripts, "Update");
			foreach (Routine item in routines.ToArray())
			{
				if (Live(item.owner) && Time.time >= item.resumeTime)
				{
					routines.Remove(item);
					Resume(item.owner, item.steps);
				}
			}
			Run(scripts, "LateUpdate");

			foreach (var item in destroys.ToArray())
			{
				if (item.Value <= Time.time)
				{
					destroys.Remove(item);
					Kill(item.Key);
				}
			}
			Input.wasHeld = Input.mouseHeld;
		}

		private static bool Live(MonoBehaviour script)
		{
			return !script.destroyed && script.enabled && script.gameObject.activeInHierarchy;
		}

		private static void Run(List<MonoBehaviour> scripts, string method)
		{
			foreach (MonoBehaviour item in scripts)
			{
				if (Live(item) && item.started)
				{
					Call(item, method, null);
				}
			}
		}

		private class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator steps;
			public float resumeTime;
		}

		/// <summary>
		/// Runs a coroutine to its next yield, and keeps it until the time it waits for.
		/// </summary>
		internal static void Resume(MonoBehaviour owner, IEnumerator steps)
		{
			if (steps.MoveNext())
			{
				WaitForSeconds wait = steps.Current as WaitForSeconds;
				routines.Add(new Routine { owner = owner, steps = steps, resumeTime = Time.time + (wait == null ? 0 : wait.seconds) });
			}
		}

		/// <summary>
		/// Unity's message methods are private and found by name.
		/// </summary>
		internal static void Call(Component target, string method, object value)
		{
			MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (info == null || target.destroyed)
			{
				return;
			}
			try
			{
				info.Invoke(target, info.GetParameters().Length == 0 ? null : new object[] { value });
			}
			catch (TargetInvocationException e)
			{
				ExceptionDispatchInfo.Capture(e.InnerException).Throw();
			}
		}

		/// <summary>
		/// Awake, once, for the scripts of an object that is active in a loaded scene, and its
		/// children.
		/// </summary>
		internal static void Awaken(GameObject obj)
		{
			if (!loaded || !obj.activeInHierarchy || !scene.Contains(obj))
			{
				return;
			}
			foreach (MonoBehaviour item in obj.components.OfType<MonoBehaviour>().ToArray())
			{
				if (!item.awoken)
				{
					item.awoken = true;
					Call(item, "Awake", null);
				}
			}
			foreach (Transform child in obj.transform)
			{
				Awaken(child.gameObject);
			}
		}

		private static void Kill(Object obj)
		{
			obj.destroyed = true;
			if (obj is Component)
			{
				((Component)obj).gameObject.components.Remove((Component)obj);
				return;
			}
			GameObject gameObject = (GameObject)obj;
			gameObject.transform.parent = null;
			scene.Remove(gameObject);
			foreach (Component item in gameObject.components)
			{
				item.destroyed = true;
			}
			foreach (Transform child in gameObject.transform)
			{
				Kill(child.gameObject);
			}
		}

		/// <summary>
		/// Copies a whole object tree; references into the copied tree point into the copy.
		/// </summary>
		internal static GameObject Copy(GameObject original)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = Clone(original, map);
			copy.name = original.name + "(Clone)";
			foreach (var pair in map)
			{
				if (pair.Key is Component)
				{
					foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
					{
						object value = field.GetValue(pair.Key);
						Object target;
						if (value is Object && map.TryGetValue((Object)value, out target))
						{
							value = target;
						}
						field.SetValue(pair.Value, value);
					}
					if (pair.Key is Behaviour)
					{
						((Behaviour)pair.Value).enabled = ((Behaviour)pair.Key).enabled;
					}
				}
			}
			Awaken(copy);
			return copy;
		}

		private static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(original.name);
			copy.activeSelf = original.activeSelf;
			copy.layer = original.layer;
			copy.tag = original.tag;
			map[original] = copy;
			map[original.transform] = copy.transform;
			foreach (Component item in original.components.Skip(1))
			{
				Component component = (Component)Activator.CreateInstance(item.GetType());
				component.gameObject = copy;
				copy.components.Add(component);
				map[item] = component;
			}
			foreach (Transform child in original.transform)
			{
				Clone(child.gameObject, map).transform.parent = copy.transform;
			}
			return copy;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
		public static float timeScale = 1;
	}

	/// <summary>
	/// Mouse button 0 only; the start sets whether it is held each frame.
	/// </summary>
	public static class Input
	{
		public static bool mouseHeld;
		internal static bool wasHeld;

		public static bool GetMouseButton(int button)
		{
			return mouseHeld;
		}

		public static bool GetMouseButtonDown(int button)
		{
			return mouseHeld && !wasHeld;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return !mouseHeld && wasHeld;
		}
	}

	public static class Screen
	{
		public static int width = 800;
		public static int height = 480;
	}

	public static class Random
	{
		private static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return min < max ? random.Next(min, max) : min;
		}

		public static float Range(float min, float max)
		{
			return min + (float)random.NextDouble() * (max - min);
		}
	}

	public static class Application
	{
		public static bool isPlaying = true;

		public static void OpenURL(string url)
		{
			Console.WriteLine("Open URL " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("Quit");
			isPlaying = false;
		}
	}

	/// <summary>
	/// Kept in a file in the working directory, so the values are there after a restart.
	/// </summary>
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";
		internal static Dictionary<string, string> values;

		private static Dictionary<string, string> Values
		{
			get
			{
				if (values == null)
				{
					values = new Dictionary<string, string>();
					if (File.Exists(path))
					{
						foreach (string line in File.ReadAllLines(path))
						{
							values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
						}
					}
				}
				return values;
			}
		}

		public static int GetInt(string key, int defaultValue)
		{
			return Values.ContainsKey(key) ? int.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue;
		}

		public static float GetFloat(string key, float defaultValue)
		{
			return Values.ContainsKey(key) ? float.Parse(Values[key], CultureInfo.InvariantCulture) : defaultValue;
		}

		public static void SetInt(string key, int value)
		{
			Values[key] = value.ToString(CultureInfo.InvariantCulture);
		}

		public static void SetFloat(string key, float value)
		{
			Values[key] = value.ToString("R", CultureInfo.InvariantCulture);
		}

		public static void Save()
		{
			File.WriteAllLines(path, Values.Select(item => item.Key + "=" + item.Value));
		}
	}

	/// <summary>
	/// Serves the assets that the start adds, by path.
	/// </summary>
	public static class Resources
	{
		internal static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Add(string path, Object asset)
		{
			if (asset is GameObject)
			{
				Engine.Prefab((GameObject)asset);
			}
			assets[path] = asset;
		}

		public static T Load<T>(string path) where T : Object
		{
			Object asset;
			assets.TryGetValue(path, out asset);
			return asset is GameObject ? ((GameObject)asset).GetComponent<T>() : asset as T;
		}

		public static T[] LoadAll<T>(string path) where T : Object
		{
			return assets.Keys.Where(item => item.StartsWith(path + "/")).OrderBy(item => item, StringComparer.Ordinal)
				.Select(item => Load<T>(item)).Where(item => item != null).ToArray();
		}
	}
}
