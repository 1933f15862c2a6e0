using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Rewarded ads on Unity Ads' "rewardedVideo" placement; only a finished ad pays the reward.
/// </summary>
public class AdManager : MonoBehaviour {

	private const string rewardedPlacement = "rewardedVideo";

	public bool IsAdReady()
	{
		return Advertisement.IsReady(rewardedPlacement);
	}

	public void ShowAd()
	{
		ShowOptions options = new ShowOptions();
		options.resultCallback = HandleShowResult;
		Advertisement.Show(rewardedPlacement, options);
	}

	private void HandleShowResult(ShowResult result)
	{
		// A skipped or failed ad pays nothing.
		if(result == ShowResult.Finished)
		{
			GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().events.EarnReward();
		}
	}
}
