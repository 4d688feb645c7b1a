// Engine stand-in (Unity 4's UnityEngine): time, screen, input, levels, saved preferences, resources and logging.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class Time
	{
		internal static long fixedSteps;
		internal static bool inFixedStep;
		static float frameDelta;
		/// <summary>The clock, summed in double so that it does not fall behind the fixed steps.</summary>
		internal static double clock;
		public static float time { get { return (float)clock; } }
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime * timeScale : frameDelta; } internal set { frameDelta = value; } }
		public static float fixedTime { get { return (float)(fixedSteps / 50.0); } }
		public static float fixedDeltaTime { get { return 0.02f; } }
		public static float timeScale = 1;
	}

	public static class Screen
	{
		public static int width = 1280;
		public static int height = 720;
	}

	public enum KeyCode { None, Space }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	/// <summary>Input as the host feeds it: the mouse (button 0), named keys, axes, tilt and touches.</summary>
	public static class Input
	{
		static bool held, down, up;
		static readonly HashSet<string> keysDown = new HashSet<string>(), keysHeld = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly List<Touch> touchList = new List<Touch>();
		public static Vector3 mousePosition;
		public static Vector3 acceleration;

		public static void SetMouse(Vector2 position, bool pressed)
		{
			mousePosition = position;
			if (pressed && !held) down = true;
			if (!pressed && held) up = true;
			held = pressed;
		}
		public static void PressKey(string name) { keysDown.Add(name.ToLowerInvariant()); keysHeld.Add(name.ToLowerInvariant()); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static void AddTouch(Touch t) { touchList.Add(t); }
		internal static void Clear()
		{
			EndFrame();
			held = false;
			axes.Clear();
			mousePosition = acceleration = Vector3.zero;
		}
		internal static void EndFrame()
		{
			down = up = false;
			keysDown.Clear();
			keysHeld.Clear();
			touchList.Clear();
		}

		public static bool GetMouseButtonDown(int button) { return button == 0 && down; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && up; }
		public static bool GetMouseButton(int button) { return button == 0 && (held || down); }
		public static bool GetKeyDown(string name) { return keysDown.Contains(name.ToLowerInvariant()); }
		public static bool GetKey(string name) { return keysHeld.Contains(name.ToLowerInvariant()); }
		public static bool GetKey(KeyCode key) { return GetKey(key.ToString()); }
		public static float GetAxis(string name) { float v; return axes.TryGetValue(name, out v) ? v : 0; }
		public static Touch[] touches { get { return touchList.ToArray(); } }
		public static int touchCount { get { return touchList.Count; } }
		public static Touch GetTouch(int i) { return touchList[i]; }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }
		public static int loadedLevel { get { return Array.IndexOf(Runtime.SceneNames, loadedLevelName); } }
		public static void LoadLevel(string name)
		{
			if (Array.IndexOf(Runtime.SceneNames, name) < 0) Debug.Log("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
			else Runtime.pendingLevel = name;
		}
		public static void LoadLevel(int index) { Runtime.pendingLevel = Runtime.SceneNames[index]; }
		public static float GetStreamProgressForLevel(string name) { return 1; }
	}

	/// <summary>Typed preferences kept in a file, so progress outlives a run.</summary>
	public static class PlayerPrefs
	{
		static string file = "playerprefs.txt";
		static Dictionary<string, object> values;

		public static string path
		{
			get { return file; }
			set { file = value; values = null; }
		}
		static Dictionary<string, object> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, object>();
				if (File.Exists(file))
					foreach (string line in File.ReadAllLines(file))
					{
						string[] p = line.Split(new[] { '\t' }, 3);
						if (p.Length < 3) continue;
						if (p[1] == "int") values[p[0]] = int.Parse(p[2], CultureInfo.InvariantCulture);
						else if (p[1] == "float") values[p[0]] = float.Parse(p[2], CultureInfo.InvariantCulture);
						else values[p[0]] = p[2];
					}
				return values;
			}
		}
		static void Set(string key, object value)
		{
			Values[key] = value;
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, object> kv in values)
				lines.Add(kv.Key + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string") + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture));
			File.WriteAllLines(file, lines);
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { object v; return Values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { object v; return Values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value); }
		public static void SetString(string key, string value) { Set(key, value); }
		public static IDictionary<string, object> All { get { return Values; } }
	}

	/// <summary>What the game loads by path: prefabs, textures and fonts that the host registers.</summary>
	public static class Resources
	{
		public static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Object Load(string path) { Object o; return assets.TryGetValue(path, out o) ? o : null; }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public static class Debug
	{
		public static void Log(object message) { Runtime.Log(message == null ? "Null" : message.ToString()); }
	}

	/// <summary>Drawing is a renderer's work: these only take the calls.</summary>
	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
	}
}
