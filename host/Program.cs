// The start: a console program that plays Unity's part. It opens a scene, reads one command a line from
// standard input, runs frames of 1/30 s of game time and prints what happens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using UnityEngine;

/// <summary>
/// Shared state of the driver: Emit's run of equal lines, the point of the last press, and the
/// snapshot of game statics that every Start after the first writes back.
/// </summary>
public static class Host
{
	/// <summary>
	/// Game time of one frame; Wait turns seconds into a count of these.
	/// </summary>
	public const float FrameTime = 1 / 30f;
	/// <summary>
	/// The last line Emit printed and how many equal lines came after it unprinted; Flush reports
	/// the count and clears both.
	/// </summary>
	static string lastLine;
	static int repeats;
	/// <summary>
	/// Set by press and used by release, so a release goes to the point of the last press; before
	/// any press it is (0, 0).
	/// </summary>
	static Vector2 pressedAt;
	/// <summary>
	/// Null until the first Start, then the value of each writable static field of the game's
	/// assembly, read just after its type was initialised.
	/// </summary>
	static Dictionary<FieldInfo, object> initial;
	public static Action<string> Print = Console.WriteLine;

	/// <summary>
	/// "--prefs" takes the next argument as the prefs file and any other argument is the scene, the
	/// last one winning: "level3 --prefs a.txt" loads level3 with a.txt, while a trailing "--prefs"
	/// with nothing after it becomes the scene name.
	/// </summary>
	public static int Main(string[] args)
	{
		string scene = "Menu", prefs = "playerprefs.txt";
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--prefs" && i + 1 < args.Length) prefs = args[++i];
			else scene = args[i];
		}
		Start(scene, prefs);
		string line;
		while ((line = Console.ReadLine()) != null) Do(line);
		// A run of equal lines still being counted at end of input is reported here.
		Flush();
		return 0;
	}

	/// <summary>As a fresh start of the game: the game's statics as at load, the engine at rest, then the scene.</summary>
	public static void Start(string scene, string prefs)
	{
		// The snapshot is taken once, so later Starts restore the values at load and not those a
		// previous run left.
		if (initial == null)
		{
			initial = new Dictionary<FieldInfo, object>();
			foreach (Type t in typeof(JCar).Assembly.GetTypes())
			{
				if (t.Namespace == "UnityEngine" || t.ContainsGenericParameters) continue;
				// Runs the type's static initialisers first, so the snapshot holds the values they
				// set.
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(t.TypeHandle);
				foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
					if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue(null);
			}
		}
		// Restored before the engine reset and the scene load, so code run while loading sees
		// load-time statics.
		foreach (KeyValuePair<FieldInfo, object> f in initial) f.Key.SetValue(null, f.Value);
		Runtime.Reset();
		Resources.assets.Clear();
		PlayerPrefs.path = prefs;
		Runtime.Output = Emit;
		Runtime.SceneNames = Scenes.Names;
		Runtime.SceneBuilder = Scenes.Build;
		Runtime.SceneWoken = Scenes.Woken;
		Runtime.loading = true;
		Scenes.RegisterResources();
		Runtime.loading = false;
		Runtime.LoadScene(scene);
	}

	/// <summary>Prints a line; a run of the same line is told once with its count.</summary>
	static void Emit(string line)
	{
		// Lines A, A, A, B print A, then "(the line above 2 more times)", then B; a count appears
		// only once a different line or a Flush comes.
		if (line == lastLine) { repeats++; return; }
		Flush();
		lastLine = line;
		Print(line);
	}

	public static void Flush()
	{
		if (repeats > 0) Print("  (the line above " + repeats + " more times)");
		repeats = 0;
		// Clearing lastLine means the next line is printed even if it equals the one before.
		lastLine = null;
	}

	public static void Frames(int n) { for (int i = 0; i < n; i++) Runtime.Frame(FrameTime); }

	/// <summary>
	/// The 1e-4 keeps float error from adding a frame: 1 s gives 30 frames, not 31, and 0.05 s
	/// gives 1.5, rounded up to 2.
	/// </summary>
	public static void Wait(float seconds) { Frames((int)Math.Ceiling(seconds / FrameTime - 1e-4)); }

	/// <summary>Where a name stands on the screen (bottom-left based): a GUI element, a GUI button or label, or a 3D object.</summary>
	public static Vector2? Locate(string name)
	{
		foreach (GameObject go in Runtime.objects)
		{
			GUIElement e = go.activeInHierarchy && go.name == name ? go.GetComponent<GUIElement>() : null;
			if (e != null && e.enabled) return e.GetScreenRect().center;
		}
		foreach (GUIDrawn d in GUI.drawn)
			if (d.text.Trim().Equals(name, StringComparison.OrdinalIgnoreCase))
				return new Vector2(d.rect.center.x, Screen.height - d.rect.center.y);
		GameObject found = GameObject.Find(name);
		if (found != null && Camera.main != null)
		{
			Collider c = found.GetComponent<Collider>();
			return Camera.main.WorldToScreenPoint(c != null ? c.transform.TransformPoint(c.center) : found.transform.position);
		}
		return null;
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	/// <summary>
	/// Exactly two numbers after the command are a screen point, as in "tap 300 200"; anything else
	/// is joined into a name and located, with a message and null when nothing is found.
	/// </summary>
	static Vector2? Place(string[] w)
	{
		float x, y;
		if (w.Length == 3 && float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out x) && float.TryParse(w[2], NumberStyles.Float, CultureInfo.InvariantCulture, out y))
			return new Vector2(x, y);
		string name = string.Join(" ", w, 1, w.Length - 1);
		Vector2? p = Locate(name);
		if (p == null) Emit("nothing called " + name + " is on the screen");
		return p;
	}

	/// <summary>Runs one typed command.</summary>
	public static void Do(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		Vector2? p;
		switch (w[0])
		{
			case "wait": Wait(Num(w[1])); break;
			// The button is down for one frame and up for the next, so scripts see the press and
			// the release in separate frames.
			case "tap":
				if ((p = Place(w)) == null) break;
				Input.SetMouse(p.Value, true);
				Frames(1);
				Input.SetMouse(p.Value, false);
				Frames(1);
				break;
			case "press":
				if ((p = Place(w)) == null) break;
				pressedAt = p.Value;
				Input.SetMouse(pressedAt, true);
				Frames(1);
				break;
			case "release":
				Input.SetMouse(pressedAt, false);
				Frames(1);
				break;
			case "key":
				Input.PressKey(string.Join(" ", w, 1, w.Length - 1));
				Frames(1);
				break;
			// Sets only the sideways component and runs no frame; the value stays until the next
			// tilt.
			case "tilt": Input.acceleration = new Vector3(Num(w[1]), 0, 0); break;
			case "axis": Input.SetAxis(w[1], Num(w[2])); break;
			case "drag":
				// The name is the single word after drag, followed by the x and y of the touch's
				// movement for its one frame.
				if ((p = Locate(w[1])) == null) { Emit("nothing called " + w[1] + " is on the screen"); break; }
				Input.AddTouch(new Touch { position = p.Value, deltaPosition = new Vector2(Num(w[2]), Num(w[3])), phase = TouchPhase.Moved });
				Frames(1);
				break;
			case "dump": Flush(); Print(Dump()); break;
			case "look": Look(string.Join(" ", w, 1, w.Length - 1)); break;
			default: Emit("unknown command: " + w[0]); break;
		}
	}

	/// <summary>Where an active object of the 3D world stands, how it is turned and, with a body, how it moves.</summary>
	static void Look(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) { Emit("nothing called " + name + " is on the screen"); return; }
		string line = name + " at " + go.transform.position + " turned " + go.transform.eulerAngles;
		if (go.rigidbody != null) line += " moving " + go.rigidbody.velocity;
		// Printed straight through Print, so equal look lines are not collapsed.
		Flush();
		Print(line);
	}

	/// <summary>
	/// Lists the scene header, then the GUI textures, texts and text meshes of active objects, then
	/// the immediate-mode GUI items, then every pref.
	/// </summary>
	public static string Dump()
	{
		StringBuilder s = new StringBuilder();
		s.AppendLine("scene: " + Application.loadedLevelName + "  time: " + Time.time.ToString("F1", CultureInfo.InvariantCulture) + "  timeScale: " + Time.timeScale.ToString(CultureInfo.InvariantCulture) + "  volume: " + AudioListener.volume.ToString(CultureInfo.InvariantCulture));
		foreach (GameObject go in Runtime.objects)
		{
			if (!go.activeInHierarchy) continue;
			GUITexture t = go.GetComponent<GUITexture>();
			GUIText g = go.GetComponent<GUIText>();
			TextMesh m = go.GetComponent<TextMesh>();
			if (t != null) s.AppendLine("texture " + go.name + " " + t.GetScreenRect());
			if (g != null) s.AppendLine("text " + go.name + " \"" + g.text + "\"");
			if (m != null) s.AppendLine("mesh " + go.name + " \"" + m.text + "\"");
		}
		foreach (GUIDrawn d in GUI.drawn) s.AppendLine("gui " + d);
		foreach (KeyValuePair<string, object> kv in PlayerPrefs.All) s.AppendLine("pref " + kv.Key + " = " + kv.Value);
		return s.ToString().TrimEnd();
	}
}
