// Stand-in for the Unity Ads plug-in (UnityEngine.Advertisements). No ad service is reached: an
// ad is always ready, and showing one prints it and lets it play to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool IsReady (string placementId)
		{
			return true;
		}

		public static void Show (string placementId, ShowOptions options)
		{
			Console.WriteLine ("Ad: " + placementId + " shown to the end");
			options.resultCallback?.Invoke (ShowResult.Finished);
		}
	}
}
