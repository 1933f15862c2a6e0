// The host's part: starts the game and plays it from commands typed on standard input, one a line,
// each followed by a frame; after each, one line of what the screen shows. An optional argument
// names the platform (Android, the default, or IPhonePlayer).
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	static readonly string[] handlers = {
		"StartButtonDown", "LeftButtonDown", "LeftButtonUp", "RighttButtonDown", "RightButtonUp",
		"UpButtonDown", "UpButtonUp", "PauseButtonPressed", "SettingsButtonPressed", "ExitSettingsPressed",
		"EarnButtonPressed", "ExtraDownPressed", "LeadersPressed", "GooglePlayPressed", "RatePressed", "Reload"
	};

	public static void Main (string[] args)
	{
		if (args.Length > 0) {
			Engine.platform = (RuntimePlatform)Enum.Parse (typeof (RuntimePlatform), args [0]);
		}
		Scenes.Start ();
		Engine.Frame ();
		Console.WriteLine (Screen ());
		string line;
		while ((line = Console.ReadLine ()) != null) {
			if (line.Trim () == "") {
				continue;
			}
			if (Do (line.Trim ().Split (' '))) {
				Console.WriteLine (Screen ());
			} else {
				Console.WriteLine ("Unknown command: " + line.Trim ());
			}
		}
	}

	static bool Do (string[] words)
	{
		GameObject p = GameObject.FindGameObjectWithTag ("Player");
		Events events = p == null ? null : p.GetComponent<Player> ().events;
		float seconds;
		int scheme;
		if (words.Length == 1 && Array.IndexOf (handlers, words [0]) >= 0) {
			// As the scene's button would; the loading screen has none.
			if (events != null) {
				typeof (Events).GetMethod (words [0]).Invoke (events, null);
			}
		} else if (words.Length == 2 && words [0] == "toggle" && int.TryParse (words [1], out scheme)) {
			// As a toggle group would: the chosen one on, the others off.
			if (events != null) {
				Toggle[] toggles = { events.t1, events.t2, events.t3, events.t4 };
				for (int i = 0; i < toggles.Length; i++) {
					toggles [i].isOn = i + 1 == scheme;
				}
				events.ToggleChange ();
			}
		} else if (words.Length == 2 && words [0] == "key") {
			Engine.Press (words [1]);
		} else if (words.Length == 2 && words [0] == "wait" && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			Engine.Run (seconds);
			return true;
		} else {
			return false;
		}
		Engine.Frame ();
		return true;
	}

	static string Screen ()
	{
		List<string> shown = new List<string> { Application.loadedLevelName };
		GameObject p = GameObject.FindGameObjectWithTag ("Player");
		if (p == null) {
			shown.Add ("logo alpha " + Scenes.logo.canvasRenderer.GetAlpha ().ToString ("F1", CultureInfo.InvariantCulture));
			return string.Join (" | ", shown);
		}
		Player player = p.GetComponent<Player> ();
		foreach (Text text in new Text[] { player.playerScoreText, player.playerCoinsText, player.startButtonText }) {
			if (text && text.isActiveAndEnabled) {
				shown.Add (text.text);
			}
		}
		if (player.scoreCard.activeInHierarchy) {
			shown.Add ("score card: " + player.scoreCardYards.text + ", high score " + player.scoreCardHighscore.text);
		}
		shown.Add (Time.timeScale == 0 ? "paused" : "not paused");
		shown.Add ("settings " + (player.events.settingsCanvas.isActiveAndEnabled ? "open" : "closed"));
		shown.Add ("no-ads image " + (player.events.noAdsImage.isActiveAndEnabled ? "shown" : "hidden"));
		shown.Add ("player at " + p.transform.position);
		return string.Join (" | ", shown);
	}
}
