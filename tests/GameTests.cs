using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests
{
	[Fact]
	public void LoadingScreenSwingsTheLogoAndLoadsMainSceneAfterThreeAndAHalfSeconds ()
	{
		// Play.Load is used rather than Play.Start, which would already have run 3.7 s, so that
		// the test sees the loading screen from its first frame.
		Play.Load ("");
		Engine.Frame ();
		// The logo's alpha is 0.9 after one frame, below 0.5 after 0.2 s more, and above 0.7 again
		// 0.15 s after that, so it falls and rises.
		Assert.Equal (0.9f, Scenes.logo.canvasRenderer.GetAlpha (), 3);
		Engine.Run (0.2f);
		Assert.InRange (Scenes.logo.canvasRenderer.GetAlpha (), 0.0f, 0.5f);
		Engine.Run (0.15f);
		Assert.InRange (Scenes.logo.canvasRenderer.GetAlpha (), 0.7f, 1.0f);
		// One frame plus 3.35 s is still LoadingScene; the next 0.2 s passes 3.5 s, and LoadLevel
		// only takes effect at the start of the following frame.
		Engine.Run (3.0f);
		Assert.Equal ("LoadingScene", Application.loadedLevelName);
		Engine.Run (0.2f);
		Assert.Equal ("MainScene", Application.loadedLevelName);
	}

	[Fact]
	public void StartButtonBeginsTheRun ()
	{
		Player player = Play.Start ();
		player.events.StartButtonDown ();
		Engine.Run (0.5f);
		Assert.False (player.startButton);
		// Half a second at about 5 units per second gives z near 2.5; the pause test expects the
		// same rate.
		Assert.InRange (player.transform.position.z, 2.4f, 2.6f);
		// AudioSource.Play prints "Sound: " and the object's name, and the regex needs a LetsGo or
		// LetsGetSome line directly followed by Running.
		Assert.Matches ("Sound: (LetsGo|LetsGetSome)\nSound: Running", Play.output.ToString ());
	}

	[Fact]
	public void YardsCountTheMarkersPassedAndRaiseTheSpeedAtTenAndTheHighScoreSoundPlaysOnce ()
	{
		Player player = Play.Start ("highscore=5\n");
		Engine.Run (1);
		Assert.Equal (0, player.playerScore);
		Play.ClearDefenders (player);
		player.events.StartButtonDown ();
		Engine.Run (2.4f);
		// The score must equal z rounded; 2.4 s at about 5 per second passes 10, where the speed
		// is expected to be 5.25.
		Assert.Equal ((int)Math.Round (player.transform.position.z), player.playerScore);
		Assert.Equal (player.playerScore + " Yds", player.playerScoreText.text);
		Assert.Equal (5.25f, player.playerSpeed);
		// The run passes the stored high score of 5 only once, and Assert.Single demands exactly
		// one HighScore sound line.
		Assert.Single (Play.output.ToString ().Split ('\n'), line => line == "Sound: HighScore");
	}

	[Fact]
	public void HoldingLeftTurnsAndMovesLeftUpToTheLimit ()
	{
		Player player = Play.Start ();
		Play.ClearDefenders (player);
		player.events.StartButtonDown ();
		player.events.LeftButtonDown ();
		Engine.Run (1);
		// rotation.y is a quaternion component, the sine of half the turn about y, so -0.42 to
		// -0.4 is a turn of about 47 to 50 degrees; the minus sign turns forward toward -x, that
		// is, left.
		float turned = player.transform.rotation.y;
		Assert.InRange (turned, -0.42f, -0.4f);
		Engine.Run (0.5f);
		// Half a second more leaves the rotation unchanged, so the turn has stopped at its limit
		// while x keeps falling below -2.
		Assert.Equal (turned, player.transform.rotation.y);
		Assert.True (player.transform.position.x < -2);
	}

	[Fact]
	public void JumpLiftsFromTheGroundOncePerPress ()
	{
		Player player = Play.Start ();
		Play.ClearDefenders (player);
		player.events.StartButtonDown ();
		player.events.UpButtonDown ();
		Engine.Run (0.3f);
		Assert.True (player.transform.position.y > 2);
		// The up button stays held, yet y is back at 0.1 after landing, so holding does not jump
		// again; a release, one frame, then a fresh press lifts the player again.
		Engine.Run (3);
		Assert.True (player.onGround);
		Engine.Run (0.5f);
		Assert.Equal (0.1f, player.transform.position.y, 2);
		player.events.UpButtonUp ();
		Engine.Frame ();
		player.events.UpButtonDown ();
		Engine.Run (0.3f);
		Assert.True (player.transform.position.y > 2);
	}

	[Theory]
	[InlineData ("OOB")]
	[InlineData ("Defender")]
	[InlineData ("Pylon")]
	public void RunEndsSavesAndShowsTheScoreCardAfterASecond (string tag)
	{
		Player player = Play.Start ("coins=7\n");
		player.events.StartButtonDown ();
		Engine.Run (1);
		// A pylon is made from the controller's prefab, while OOB and Defender objects are found
		// in the scene by tag.
		GameObject thing = tag == "Pylon" ? UnityEngine.Object.Instantiate (player.gc.pylon) : GameObject.FindGameObjectWithTag (tag);
		Play.Meet (player, thing);
		Assert.False (player.gc.gameStart);
		// The ragdoll shows for a defender or a pylon, not for out of bounds.
		Assert.Equal (tag != "OOB", player.playerRagDoll.activeSelf);
		int yards = player.playerScore;
		// With no stored high score, the yards of this run become the saved high score, read back
		// from the file on disk.
		Assert.Contains ("highscore=" + yards, Play.Saved ());
		Assert.Contains ("coins=" + player.coins, Play.Saved ());
		Engine.Run (0.9f);
		Assert.False (player.scoreCard.activeSelf);
		Engine.Run (0.2f);
		Assert.True (player.scoreCard.activeSelf);
		Assert.Equal (yards + " Yds", player.scoreCardYards.text);
		Assert.Equal (yards + " Yds", player.scoreCardHighscore.text);
	}

	[Fact]
	public void CoinStopWatchAndTrophyArePickedUp ()
	{
		Player player = Play.Start ();
		Play.ClearDefenders (player);
		player.events.StartButtonDown ();
		Engine.Run (1);
		// No coins are stored, so the one coin counted after a second was picked up during the
		// run.
		Assert.Equal (1, player.coins);
		Play.Meet (player, UnityEngine.Object.Instantiate (player.gc.stopWatch));
		Assert.Equal (3.75f, player.playerSpeed);
		int yards = player.playerScore;
		Play.Meet (player, UnityEngine.Object.Instantiate (player.gc.trophy));
		Assert.Equal (yards + 20, player.playerScore);
	}

	[Fact]
	public void PoweredUpPlayerSendsDefendersFlyingUntilHalfASecondAfterTheFirst ()
	{
		Player player = Play.Start ();
		player.events.StartButtonDown ();
		Engine.Run (0.5f);
		Play.Meet (player, UnityEngine.Object.Instantiate (player.gc.powerUp));
		Assert.True (player.poweredUp);
		Defender defender = GameObject.FindGameObjectWithTag ("Defender").GetComponent<Defender> ();
		// While powered up, meeting a defender keeps the run going and shows that defender's
		// ragdoll.
		Play.Meet (player, defender.gameObject);
		Assert.True (player.gc.gameStart);
		Assert.True (defender.defenderRagdoll.gameObject.activeSelf);
		Engine.Run (0.5f);
		Assert.False (player.poweredUp);
		Assert.False (defender.defenderRagdoll.gameObject.activeSelf);
		Assert.Contains ("Highlight: Player flashing\n", Play.output.ToString ());
		Assert.Contains ("Highlight: Player no longer flashing\n", Play.output.ToString ());
	}

	[Fact]
	public void RowsLeftBehindComeBackAheadAndEveryPooledRowCanBeDrawn ()
	{
		Player player = Play.Start ();
		// enemyRows is GameController's private row pool, read by reflection; moving the player
		// from the start to z 25 takes the row at z 10 away and puts one at z 90, 80 further on.
		List<GameObject> rows = Play.Rows (player.gc);
		Assert.Contains (rows, r => r.activeSelf && r.transform.position.z == 10);
		player.transform.position = new Vector3 (0, 0.1f, 25);
		Engine.Frame ();
		Assert.DoesNotContain (rows, r => r.activeSelf && r.transform.position.z == 10);
		Assert.Contains (rows, r => r.activeSelf && r.transform.position.z == 90);
		HashSet<int> drawn = new HashSet<int> ();
		// Each pass clears every row and adds one, so FindIndex gives the index of the row just
		// drawn, and 400 draws must reach 12 different indices.
		for (int i = 0; i < 400; i++) {
			Play.ClearDefenders (player);
			player.gc.AddEnemyRows (1);
			drawn.Add (rows.FindIndex (r => r.activeSelf));
		}
		Assert.Equal (12, drawn.Count);
	}

	[Fact]
	public void FieldTilesLeapfrogAheadAndEachLightsTwoSigns ()
	{
		Player player = Play.Start ();
		// The Field is found as the parent of a Coin object; its signs form two groups of five,
		// with exactly one lit sign in each.
		Field field = GameObject.FindGameObjectWithTag ("Coin").transform.parent.GetComponent<Field> ();
		Assert.Single (field.signs.Take (5), s => s.activeSelf);
		Assert.Single (field.signs.Skip (5), s => s.activeSelf);
		int ground = 1 << LayerMask.NameToLayer ("Ground");
		// The vertical segment at z 100 finds no Ground box at first; once the player is at z 15,
		// a tile must have moved ahead to cover it.
		Assert.False (Physics.Linecast (new Vector3 (0, 1, 100), new Vector3 (0, -1, 100), ground));
		player.transform.position = new Vector3 (0, 0.1f, 15);
		Engine.Frame ();
		Assert.True (Physics.Linecast (new Vector3 (0, 1, 100), new Vector3 (0, -1, 100), ground));
	}

	[Fact]
	public void DefendersTurnAtTheSidelines ()
	{
		Player player = Play.Start ();
		List<GameObject> rows = Play.Rows (player.gc);
		Play.ClearDefenders (player);
		// A single row is placed at x 6, z 40; its defender must pass x -6 within 240 frames and
		// end more than 3 above its least x, so it turned back.
		rows [0].transform.position = new Vector3 (6, 0.1f, 40);
		rows [0].SetActive (true);
		Transform defender = rows [0].transform.GetComponentInChildren<Defender> ().transform;
		float least = 6;
		for (int i = 0; i < 240; i++) {
			Engine.Frame ();
			least = Math.Min (least, defender.position.x);
		}
		Assert.True (least < -6);
		Assert.True (defender.position.x > least + 3);
	}

	[Fact]
	public void PauseStopsThePlayerAndASecondPressGoesOn ()
	{
		Player player = Play.Start ();
		Play.ClearDefenders (player);
		player.events.StartButtonDown ();
		// Pausing right after the start keeps z fixed for a second and shows playSprite; a second
		// press resumes at about 5 units per second.
		player.events.PauseButtonPressed ();
		float z = player.transform.position.z;
		Engine.Run (1);
		Assert.Equal (z, player.transform.position.z);
		Assert.Same (player.playSprite, player.pauseButton.image.overrideSprite);
		player.events.PauseButtonPressed ();
		Engine.Run (1);
		Assert.InRange (player.transform.position.z, z + 4.9f, z + 5.1f);
		Assert.Same (player.pauseSprite, player.pauseButton.image.overrideSprite);
	}

	[Fact]
	public void SettingsApplyAndSaveTheControlScheme ()
	{
		Player player = Play.Start ();
		Assert.Equal (new Vector2 (600, 159), player.events.jumpButton.GetComponent<RectTransform> ().anchoredPosition);
		player = Play.Start ("controlScheme=2\n");
		Events events = player.events;
		Assert.Equal (new Vector2 (0, 0), events.jumpButton.GetComponent<RectTransform> ().anchoredPosition);
		// Settings opens its canvas and pauses; t2 is on for scheme 2, and calling ToggleChange
		// after switching to t4 moves the jump and right buttons and saves 4.
		events.SettingsButtonPressed ();
		Assert.True (events.settingsCanvas.gameObject.activeSelf);
		Assert.True (player.gc.gamePaused);
		Assert.True (events.t2.isOn);
		events.t2.isOn = false;
		events.t4.isOn = true;
		events.ToggleChange ();
		Assert.Equal (new Vector2 (0, 159), events.jumpButton.GetComponent<RectTransform> ().anchoredPosition);
		Assert.Equal (new Vector2 (600, 0), events.rightButton.GetComponent<RectTransform> ().anchoredPosition);
		Assert.Contains ("controlScheme=4", Play.Saved ());
		events.ExitSettingsPressed ();
		Assert.False (events.settingsCanvas.gameObject.activeSelf);
	}

	[Fact]
	public void FinishedAdPaysTheRewardAndAPressInTheCooldownPaysNothing ()
	{
		Player player = Play.Start ("coins=5\n");
		// The reward is paid within the press, 5 coins becoming 15, and is saved; noAdsImage shows
		// at 30 s and is hidden by 61 s.
		player.events.EarnButtonPressed ();
		Assert.Equal (15, player.coins);
		Assert.Contains ("coins=15", Play.Saved ());
		Engine.Run (30);
		Assert.True (player.events.noAdsImage.gameObject.activeSelf);
		player.events.EarnButtonPressed ();
		Assert.Equal (15, player.coins);
		Assert.Contains ("Dialog: Notice: You must wait", Play.output.ToString ());
		Engine.Run (31);
		Assert.False (player.events.noAdsImage.gameObject.activeSelf);
	}

	[Fact]
	public void ExtraDownResumesTheYardsOncePerGameAndNeedsFiftyCoins ()
	{
		Play.Start ().events.ExtraDownPressed ();
		Assert.Contains ("Dialog: Not Enough Coins", Play.output.ToString ());
		// 110 coins cover two purchases of 50, so the second refusal below comes from the
		// once-per-game rule, not the price.
		Player player = Play.Start ("coins=110\n");
		Play.ClearDefenders (player);
		player.events.StartButtonDown ();
		Engine.Run (1.5f);
		int yards = player.playerScore, coins = player.coins;
		player.events.ExtraDownPressed ();
		Engine.Frame ();
		// The Player is looked up again after the frame; it keeps the yards and has paid 50 coins.
		player = Play.Player ();
		Assert.Equal (yards, player.playerScore);
		Assert.Equal (coins - 50, player.coins);
		Assert.Equal ("TOUCH TO CONTINUE", player.startButtonText.text);
		player.events.ExtraDownPressed ();
		Assert.Contains ("Dialog: Notice: You can only buy 1 extra down per game.", Play.output.ToString ());
		Assert.Same (player, Play.Player ());
	}

	[Fact]
	public void SignInLastsAcrossAReloadWithOneManager ()
	{
		Player player = Play.Start ();
		player.events.GooglePlayPressed ();
		IOSGameCenterManager manager = GameObject.FindGameObjectWithTag ("GameCenterManager").GetComponent<IOSGameCenterManager> ();
		Assert.False (manager.playerAuthenticated);
		Engine.Frame ();
		// Sign-in completes one frame after the press; after a reload, the same manager must
		// remain, and there is only one Connection Result line.
		Assert.True (manager.playerAuthenticated);
		Assert.Contains ("Status bar: Connecting to Play Service...\nStatus bar: Connection Result:  SUCCESS", Play.output.ToString ());
		player.events.Reload ();
		Engine.Run (0.1f);
		Assert.Same (manager, GameObject.FindGameObjectWithTag ("GameCenterManager").GetComponent<IOSGameCenterManager> ());
		Assert.True (manager);
		Assert.Single (Play.output.ToString ().Split ('\n'), line => line.StartsWith ("Status bar: Connection Result"));
	}

	[Fact]
	public void LeaderboardNeedsSignInAndShowsABeatenHighScore ()
	{
		// One second at about 5 per second beats the stored high score of 3 before the run goes
		// out of bounds.
		Player player = Play.Start ("highscore=3\n");
		player.events.LeadersPressed ();
		Assert.Contains ("Dialog: Error: Not currently signed into GooglePlay.", Play.output.ToString ());
		player.events.GooglePlayPressed ();
		player.events.StartButtonDown ();
		Engine.Run (1);
		Play.Meet (player, GameObject.FindGameObjectWithTag ("OOB"));
		player.events.LeadersPressed ();
		Assert.Contains ("Leaderboard YOUR_LEADERBOARD_ID: best " + player.playerScore, Play.output.ToString ());
	}

	[Fact]
	public void RateOpensTheStorePageOfThePlatform ()
	{
		Player player = Play.Start ();
		player.events.RatePressed ();
		// The first press uses the engine's default platform; the second, on IPhonePlayer, must
		// print its URL after the first.
		Engine.platform = RuntimePlatform.IPhonePlayer;
		player.events.RatePressed ();
		Assert.Contains ("Opened URL: market://details?id=YOUR_PACKAGE_NAME\nOpened URL: http://itunes.apple.com/app/idYOUR_APP_ID", Play.output.ToString ());
	}

	[Fact]
	public void RestartGivesAFreshSceneAndTheSavedCoinsCarryOver ()
	{
		// The 3 stored coins plus the coin from the first second give the 4 that the fresh scene
		// reads from the saved file; the r key then reloads once more.
		Player player = Play.Start ("coins=3\n");
		player.events.StartButtonDown ();
		Engine.Run (1);
		Play.Meet (player, GameObject.FindGameObjectWithTag ("OOB"));
		player.events.Reload ();
		Engine.Frame ();
		Player fresh = Play.Player ();
		Assert.NotSame (player, fresh);
		Assert.Equal (4, fresh.coins);
		Assert.Equal ("0 Yds", fresh.playerScoreText.text);
		Engine.Press ("r");
		Engine.Run (0.1f);
		Assert.NotSame (fresh, Play.Player ());
	}
}
