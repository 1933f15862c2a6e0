using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

// The engine stand-in is static, so the tests run one at a time.
[assembly: Xunit.CollectionBehavior (DisableTestParallelization = true)]

// Starts the game as the example does: a fresh engine, its own PlayerPrefs file, the example's
// scenes, and frames until the loading screen gives way to MainScene.
static class Play
{
	public static StringWriter output;

	public static void Load (string prefs)
	{
		Engine.Reset ();
		Engine.prefsPath = Path.GetTempFileName ();
		File.WriteAllText (Engine.prefsPath, prefs);
		output = new StringWriter ();
		Console.SetOut (output);
		Scenes.Start ();
	}

	public static Player Start (string prefs = "")
	{
		Load (prefs);
		Engine.Run (3.7f);
		return Player ();
	}

	public static Player Player ()
	{
		return GameObject.FindGameObjectWithTag ("Player").GetComponent<Player> ();
	}

	public static string Saved ()
	{
		return File.ReadAllText (Engine.prefsPath);
	}

	public static List<GameObject> Rows (GameController gc)
	{
		return (List<GameObject>)typeof (GameController).GetField ("enemyRows", BindingFlags.Instance | BindingFlags.NonPublic).GetValue (gc);
	}

	// Takes the defender rows off the field, so that a run goes on undisturbed.
	public static void ClearDefenders (Player player)
	{
		foreach (GameObject row in Rows (player.gc)) {
			row.SetActive (false);
		}
	}

	// Puts the object where the player is, so that their boxes meet in the next physics step.
	public static void Meet (Player player, GameObject thing)
	{
		thing.transform.position = player.transform.position;
		Engine.Run (0.05f);
	}
}
