/*
 * Backs the UI buttons. Movement buttons write paired down/up flags on the Player. Other buttons
 * pause, open settings, show ads, buy an extra down, open the leaderboard or the store page. An ad
 * cooldown lives in nextInterval and noAdsImage: Update polls the AdManager and hides the image
 * once an ad is ready, and EarnButtonPressed pushes nextInterval 60 seconds ahead after showing an
 * ad. Control schemes 1–4 are stored under controlScheme in PlayerPrefs and applied by SetScheme,
 * which moves the three buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class Events : MonoBehaviour {

	public Image noAdsImage;

	/// <summary>
	/// Realtime second until which noAdsImage stays shown. It starts at 0, so the first Update
	/// polls ad readiness at once.
	/// </summary>
	private float nextInterval;
	private Player player;
	public Canvas settingsCanvas;

	public Toggle t1;
	public Toggle t2;
	public Toggle t3;
	public Toggle t4;
	public Button leftButton;
	public Button rightButton;
	public Button jumpButton;
	public AudioSource letsGo;
	public AudioSource letsGetSome;

	private AdManager am;
	private int coinsForExtraDown = 50;
	private int coinsForReward = 10;

	// Use this for initialization
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
		am = GameObject.FindGameObjectWithTag("GameController").GetComponent<AdManager>();
	}
	
	// Update is called once per frame
	void Update () {
		// realtimeSinceStartup keeps counting while the game is paused. When the wait is over and
		// the image is showing, an ad that is not ready pushes the next check 5 seconds out.
		if(Time.realtimeSinceStartup > nextInterval && noAdsImage.isActiveAndEnabled)
		{
			
			if(am.IsAdReady())
			{
				Debug.Log("Ads ARE ready...");
				noAdsImage.gameObject.SetActive(false);
			}
			else
			{
				Debug.Log("Ads NOT ready...");
				nextInterval = Time.realtimeSinceStartup + 5;
			}
			
			
		}
		else if(Time.realtimeSinceStartup <= nextInterval && !noAdsImage.isActiveAndEnabled)
		{
			// While still inside a wait, the image is shown again; this is how the 60-second wait
			// after an ad becomes visible.
			noAdsImage.gameObject.SetActive(true);
		}
	}

	public void Reload()
	{
		// ExtraDownPressed relies on this reload of the current scene after saving continue_yards.
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// Each press or release sets the down and up flags to opposite values, so after either event
	/// exactly one of the pair is true.
	/// </summary>
	public void UpButtonDown()
	{
		player.upButtonDown = true;
		player.upButtonUp = false;
	}

	public void UpButtonUp()
	{
		player.upButtonDown = false;
		player.upButtonUp = true;
	}

	public void LeftButtonDown()
	{
		player.leftButtonDown = true;
		player.leftButtonUp = false;
	}
	
	public void LeftButtonUp()
	{
		player.leftButtonDown = false;
		player.leftButtonUp = true;
	}

	public void RighttButtonDown()
	{
		player.rightButtonDown = true;
		player.rightButtonUp = false;
	}
	
	public void RightButtonUp()
	{
		player.rightButtonDown = false;
		player.rightButtonUp = true;
	}

	public void StartButtonDown()
	{
		player.startButtonDown = true;

		if(Random.Range(0, 2) == 0)
		{
			letsGo.Play();
		}
		else
		{
			letsGetSome.Play();
		}
	}

	public void PauseButtonPressed()
	{
		Debug.Log("Pause");
		player.PauseGame();

	}

	public void SettingsButtonPressed()
	{
		Debug.Log("Settings");
		// PauseGame is skipped when the game is already paused.
		if(!player.gc.gamePaused)
		{
			player.PauseGame();
		}

		settingsCanvas.gameObject.SetActive(true);
	
		// GetInt returns 0 for a missing key. A value of 0, or any value outside 1–4, leaves all
		// toggles as they were.
		int c = PlayerPrefs.GetInt("controlScheme");

		if(c == 1) t1.isOn = true;
		else if (c == 2) t2.isOn = true;
		else if (c == 3) t3.isOn = true;
		else if (c == 4) t4.isOn = true;
		
	}

	public void EarnButtonPressed()
	{
		Debug.Log("Earn");

		// The game is paused only while a run is in progress: started, not over and not already
		// paused.
		if(!player.gc.gamePaused && !player.gc.gameOver && player.gc.gameStart)
		{
			player.PauseGame();
		}
		
		// A visible image means the wait or the ready check has not cleared. Otherwise the ad is
		// shown and a 60-second wait starts.
		if(noAdsImage.isActiveAndEnabled)
		{
			AndroidMessage.Create("Notice", "You must wait a little while before earning more coins.");
		}
		else
		{
			am.ShowAd();
			nextInterval = Time.realtimeSinceStartup + 60;
		}
	}

	public void EarnReward()
	{
		// Adds 10 coins and saves them right away.
		player.coins += coinsForReward;
		PlayerPrefs.SetInt("coins", player.coins);
		PlayerPrefs.Save();
	}

	public void LeadersPressed()
	{
		Debug.Log("Leaders");

		IOSGameCenterManager gcm = GameObject.FindGameObjectWithTag("GameCenterManager").GetComponent<IOSGameCenterManager>();

		// playerAuthenticated becomes true in IOSGameCenterManager only after a successful Google
		// Play connection.
		if(gcm.playerAuthenticated)
		{
			string leaderBoardId = "YOUR_LEADERBOARD_ID";
			SA_Singleton<GooglePlayManager>.instance.ShowLeaderBoardById(leaderBoardId);
		}
		else
		{
			AndroidMessage.Create("Error", "Not currently signed into GooglePlay.");
		}
	}

	public void RatePressed()
	{
		Debug.Log("Rate");
		// On platforms other than iPhone and Android nothing happens.
		if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			Application.OpenURL("http://itunes.apple.com/app/idYOUR_APP_ID");
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
			Application.OpenURL("market://details?id=YOUR_PACKAGE_NAME");
		}
	}

	public void ExtraDownPressed()
	{
		Debug.Log("Extra Down");
		// The coin check runs before the one-per-game check. On success the score is saved as
		// continue_yards, 50 coins are taken (120 becomes 70) and saved, and the scene reloads.
		if(player.coins < coinsForExtraDown){
			AndroidMessage.Create("Not Enough Coins", "You need " + coinsForExtraDown + " coins to keep running!  You can earn coins by either collecting them during gameplay or watching advertisements by clicking the $ icon.");
		}else if(player.playerContinuing)
		{
			AndroidMessage.Create("Notice", "You can only buy 1 extra down per game.");
		}
		else
		{
			PlayerPrefs.SetInt("continue_yards", player.playerScore);

			player.coins -= coinsForExtraDown;
			PlayerPrefs.SetInt("coins", player.coins);

			PlayerPrefs.Save();

			Reload();
		}
	}

	public void GooglePlayPressed()
	{
		AndroidMessage.Create("TEST", "TEST");

		IOSGameCenterManager gcm = GameObject.FindGameObjectWithTag("GameCenterManager").GetComponent<IOSGameCenterManager>();


		gcm.LoginGooglePlay();
	}

	public void ExitSettingsPressed()
	{
		Debug.Log("Exit Settings");
		settingsCanvas.gameObject.SetActive(false);
	}

	public void ToggleChange()
	{
		// The first toggle that is on, in order t1 to t4, wins; with none on, nothing is applied
		// or saved.
		if(t1.isOn)
		{
			SetScheme(1);
		}
		else if(t2.isOn)
		{
			SetScheme(2);
		}
		else if(t3.isOn)
		{
			SetScheme(3);
		}
		else if(t4.isOn)
		{
			SetScheme(4);
		}
	}

	/// <summary>
	/// Moves the left, right and jump buttons by anchored position and stores the scheme; for
	/// example, scheme 2 puts jump at (0, 0) and left and right at x 393 and 600. Any other value
	/// only calls PlayerPrefs.Save.
	/// </summary>
	public void SetScheme(int s){


		if(s == 1)
		{
			Debug.Log("Ctrl Scheme 1");

			leftButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
			rightButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(207.1f, 0);
			jumpButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(600, 0);

			PlayerPrefs.SetInt("controlScheme", 1);

		}else if(s == 2)
		{
			Debug.Log("Ctrl Scheme 2");

			leftButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(393, 0);
			rightButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(600, 0);
			jumpButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);

			PlayerPrefs.SetInt("controlScheme", 2);
		}else if(s == 3)
		{
			Debug.Log("Ctrl Scheme 3");

			leftButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
			rightButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(600, 0);
			jumpButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(600, 159);

			PlayerPrefs.SetInt("controlScheme", 3);
		}else if(s == 4)
		{
			Debug.Log("Ctrl Scheme 4");

			leftButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
			rightButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(600, 0);
			jumpButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 159);

			PlayerPrefs.SetInt("controlScheme", 4);
		}

		PlayerPrefs.Save();
	}

}
