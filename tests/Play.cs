using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Plays the example's scenes from a new game: no saved data, the scripts' static fields as at first start.
static class Play {

	/// <summary>
	/// The static flags are reset along with the saved data, so the settings and music objects are
	/// created again as on a first launch.
	/// </summary>
	public static void NewGame () {
		// Objects left by the previous test are destroyed before the saved data is deleted.
		foreach (GameObject go in Engine.Scene ()) UnityEngine.Object.Destroy (go);
		PlayerPrefs.DeleteAll ();
		Settings.muscreated = false;
		music.playthis = music.stopthis = true;
		Time.timeScale = 1;
		Host.Start ();
	}

	// Commands separated by ';'; returns what the ads wrote.
	public static string Do (string commands) {
		// Console output is captured for the duration of the commands because the ads report by
		// writing to the console.
		TextWriter console = Console.Out;
		StringWriter written = new StringWriter ();
		Console.SetOut (written);
		foreach (string line in commands.Split (';')) Host.Do (line);
		Console.SetOut (console);
		return written.ToString ();
	}

	public static GameObject Find (string name) => Host.Find (name);
	public static T Get<T> (string name) => Find (name).GetComponent<T> ();
	public static string Text (string name) => Get<Text> (name).text;
	public static bool Shown (string name) => Find (name).activeInHierarchy;
	public static carstatistica Car => Get<carstatistica> ("newVehicle");
	public static GAMEMODS Game => GameObject.FindWithTag ("canv").GetComponent<GAMEMODS> ();

	// A new game's race in mode i, past the countdown.
	public static void Race (int mode) {
		NewGame ();
		// Waiting 6 s passes the countdown. The HUD shows by then (see RaceTests).
		Do ("click LunchGame " + mode + "; wait 6");
	}
}
