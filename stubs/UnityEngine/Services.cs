// Stand-in for the Unity engine's static services (UnityEngine): time, logging, saved settings,
// the application, input and layers. What a player would see outside the game's HUD (an opened
// URL) is printed on standard output; Debug.Log goes to standard error.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		// Scaled by timeScale.
		public static float deltaTime { get; internal set; }

		public static float realtimeSinceStartup { get; internal set; }

		internal static float time;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	// Kept in a plain file of key=value lines, at Engine.prefsPath.
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values;

		static Dictionary<string, int> Values {
			get {
				if (values == null) {
					values = new Dictionary<string, int> ();
					if (File.Exists (Engine.prefsPath)) {
						foreach (string line in File.ReadAllLines (Engine.prefsPath)) {
							int i = line.LastIndexOf ('=');
							values [line.Substring (0, i)] = int.Parse (line.Substring (i + 1));
						}
					}
				}
				return values;
			}
		}

		internal static void Forget ()
		{
			values = null;
		}

		// 0 when nothing is stored.
		public static int GetInt (string key)
		{
			int value;
			Values.TryGetValue (key, out value);
			return value;
		}

		public static void SetInt (string key, int value)
		{
			Values [key] = value;
		}

		public static void Save ()
		{
			File.WriteAllLines (Engine.prefsPath, Values.Select (p => p.Key + "=" + p.Value));
		}
	}

	public enum RuntimePlatform
	{
		IPhonePlayer,
		Android
	}

	public static class Application
	{
		public static int targetFrameRate;

		public static int loadedLevel { get; internal set; }

		public static string loadedLevelName { get; internal set; }

		public static RuntimePlatform platform { get { return Engine.platform; } }

		// Takes effect at the start of the next frame.
		public static void LoadLevel (int index)
		{
			Engine.pendingLevel = index;
		}

		public static void LoadLevel (string name)
		{
			LoadLevel (Engine.sceneNames.IndexOf (name));
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("Opened URL: " + url);
		}
	}

	public enum TouchPhase
	{
		Began
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	public static class Input
	{
		// True in the frame the host presses the key.
		public static bool GetKeyDown (string name)
		{
			return Engine.keysDown.Contains (name);
		}

		// The host has no touch screen.
		public static int touchCount { get { return 0; } }

		public static Touch GetTouch (int index)
		{
			throw new ArgumentOutOfRangeException (nameof (index), "no touches on this host");
		}
	}

	public static class LayerMask
	{
		// -1 for a name that is not a layer.
		public static int NameToLayer (string layerName)
		{
			int layer;
			return Engine.layers.TryGetValue (layerName, out layer) ? layer : -1;
		}
	}
}
