using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game through the host as a player would, with the saved progress given, and keeps what it prints.</summary>
public abstract class Play
{
	protected readonly List<string> output = new List<string>();

	/// <summary>Each pref is "key type value", as the host's prefs file keeps it.</summary>
	protected void Start(string scene, params string[] prefs)
	{
		string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		System.IO.File.WriteAllLines(file, Array.ConvertAll(prefs, p => p.Replace(' ', '\t')));
		Host.Print = output.Add;
		Host.Start(scene, file);
	}

	protected void Do(params string[] commands)
	{
		foreach (string c in commands) Host.Do(c);
		Host.Flush();
	}

	protected string Scene { get { return Application.loadedLevelName; } }

	protected bool Printed(string text) { return output.Exists(l => l.Contains(text)); }

	protected int Count(string text) { return output.FindAll(l => l.Contains(text)).Count; }

	protected static GameObject Find(string name) { return GameObject.Find(name); }

	protected static JControlledCar Car { get { return (JControlledCar)UnityEngine.Object.FindObjectOfType(typeof(JControlledCar)); } }

	protected static bool Drawn(string text) { return GUI.drawn.Exists(d => d.text == text); }

	/// <summary>Waits up to the given seconds until the condition holds.</summary>
	protected void Until(Func<bool> condition, float seconds)
	{
		for (float t = 0; t < seconds && !condition(); t += 0.1f) Do("wait 0.1");
	}

	/// <summary>Drives a level on until the condition holds (by default, until it ends), firing at each stop.</summary>
	protected void PlayThrough(Func<bool> done = null)
	{
		string level = Scene;
		for (int i = 0; i < 600 && Scene == level && (done == null || !done()); i++)
			Do(JControlledCar.stopvehicle ? "tap fire" : "wait 0.1");
	}
}
