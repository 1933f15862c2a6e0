// Stand-in for the Google Play parts of the Android Native plug-in. No Google service is reached:
// a connection succeeds a frame later, leaderboards are kept in memory, and the status bar, the
// dialogs and a shown leaderboard are printed on standard output.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// One object of T, made on first use, that survives scene loads.
public abstract class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
	static T made;

	public static T instance {
		get {
			if (!made) {
				GameObject g = new GameObject (typeof (T).Name);
				DontDestroyOnLoad (g);
				made = g.AddComponent<T> ();
			}
			return made;
		}
	}

	public static T Instance { get { return instance; } }
}

public enum GooglePlayConnectionCode
{
	SUCCESS
}

public class GooglePlayConnectionResult
{
	public GooglePlayConnectionCode code;

	public bool IsSuccess { get { return code == GooglePlayConnectionCode.SUCCESS; } }
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	public static Action<GooglePlayConnectionResult> ActionConnectionResultReceived;

	// Answers on a later frame, as the service does.
	public void Connect ()
	{
		StartCoroutine (Answer ());
	}

	IEnumerator Answer ()
	{
		yield return null;
		ActionConnectionResultReceived?.Invoke (new GooglePlayConnectionResult { code = GooglePlayConnectionCode.SUCCESS });
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	readonly Dictionary<string, long> best = new Dictionary<string, long> ();

	// Each leaderboard keeps its best score.
	public void SubmitScoreById (string leaderboardId, long score)
	{
		long old;
		if (!best.TryGetValue (leaderboardId, out old) || score > old) {
			best [leaderboardId] = score;
		}
	}

	public void ShowLeaderBoardById (string leaderboardId)
	{
		long score;
		Console.WriteLine ("Leaderboard " + leaderboardId + ": " + (best.TryGetValue (leaderboardId, out score) ? "best " + score : "no score yet"));
	}
}

public static class SA_StatusBar
{
	static string shown;

	public static string text {
		get { return shown; }
		set {
			shown = value;
			Console.WriteLine ("Status bar: " + value);
		}
	}
}

public static class AndroidMessage
{
	public static void Create (string title, string message)
	{
		Console.WriteLine ("Dialog: " + title + ": " + message);
	}
}
