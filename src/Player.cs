/*
 * Drives the runner for one run, from loading saved progress to showing the score card. Awake
 * restores the high score, coins and any carried-over yards from PlayerPrefs. Start finds the
 * GameController and picks the control scheme. UI callbacks at the bottom set the button flags,
 * which Update reads each frame to move, turn and jump while gc.gameStart holds. OnTriggerEnter
 * routes contacts by tag: yard markers, coins and power-ups add to the run, while out-of-bounds,
 * defenders and pylons end it. Every ending saves through SetPlayerPrefs and then shows the score
 * card.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour
{
	/// <summary>
	/// Found or added in Start and used by Update; it is null before Start runs.
	/// </summary>
	private HighlightingSystem.Highlighter h;
	/// <summary>
	/// powerUp and powerUpOff are one-frame signals that Update clears after it starts or stops the
	/// flashing, while poweredUp lasts until NoMorePower clears it.
	/// </summary>
	public bool powerUp;
	public bool poweredUp;
	public bool powerUpOff;
	public GameObject scoreCard;
	public Text scoreCardYards;
	public Text scoreCardHighscore;
	public Button pauseButton;
	public Sprite pauseSprite;
	public Sprite playSprite;
	public Events events;
	public Text extraDownCoinsText;

	[HideInInspector]
	public int coins;

	[HideInInspector]
	public int highScore;

	public bool moveLeft;
	public bool moveRight;
	public bool onGround;

	public AudioSource crowd;
	public AudioSource tackle;
	public AudioSource whistle;
	public AudioSource running;
	public AudioSource outOfBounds;
	public AudioSource[] taunts;
	public AudioSource highScoreSound;
	/// <summary>
	/// Makes the high-score sound play at most once per run; Awake presets it when a continued run
	/// already starts above the high score.
	/// </summary>
	private bool highScoreSoundPlayed = false;

	public AudioSource trophySound;
	public AudioSource stopWatchSound;
	public AudioSource coinSound;

	public Button startButton;
	public Text startButtonText;
	public Button restartButton;

	[HideInInspector]
	public bool startButtonDown;

	/// <summary>
	/// Each up/down pair is always set in opposition by the button callbacks below; the Up flags
	/// start true, as if the button had not been pressed.
	/// </summary>
	[HideInInspector]
	public bool upButtonUp = true;

	[HideInInspector]
	public bool upButtonDown;

	[HideInInspector]
	public bool leftButtonUp = true;

	[HideInInspector]
	public bool leftButtonDown;

	[HideInInspector]
	public bool rightButtonUp = true;

	[HideInInspector]
	public bool rightButtonDown;

	/// <summary>
	/// Cleared by a jump and set again only once the up button is released, so holding the button
	/// does not jump again on landing.
	/// </summary>
	public bool playerCanJumpAgain = true;
	public bool playerJumping;
	public bool playerFinishedJumping;
	public bool playerLeftGround;

	public Animator anim;
	public GameObject groundCaster;
	private Rigidbody playerRigidBody;

	public bool playerHit;
	public bool playerOutOfBounds;

	public int playerScore;
	public bool playerContinuing;
	public int playerContinuingScore;
	public Text playerScoreText;
	public Text playerCoinsText;
	/// <summary>
	/// These limits are compared with transform.rotation.y, the quaternion's y component, not
	/// degrees; for a pure yaw 0.4 is about 47 degrees either way.
	/// </summary>
	private float maxLeftRotation = -0.4f;
	private float maxRightRotation = 0.4f;
	/// <summary>
	/// Score at which speed last rose; it keeps the 10-yard speed step from firing again on every
	/// frame the score stays at a multiple of 10.
	/// </summary>
	private int lastPlayerScoreUpdate = 0;
	private float playerTurnSpeed = 75f;
	public float playerSpeed = 5;

	public GameObject playerRagDoll;
	public SkinnedMeshRenderer playerRenderer;
	public GameObject football;
	public Rigidbody hips;

	public GameController gc;

	void Awake ()
	{
		Application.targetFrameRate = 60;
		playerRigidBody = GetComponent<Rigidbody> ();

		// GetInt returns 0 for a missing key, so a first launch starts with a high score of 0 and
		// no coins.
		highScore = PlayerPrefs.GetInt ("highscore");
		coins = PlayerPrefs.GetInt ("coins");

		Debug.Log ("highsscore: " + highScore);
		Debug.Log ("coins: " + coins);

		// A positive saved value resumes the run at that yardage; the key is zeroed at once so the
		// next scene load starts from scratch.
		playerContinuingScore = PlayerPrefs.GetInt ("continue_yards");

		if (playerContinuingScore > 0) {
			playerContinuing = true;
			playerScore = playerContinuingScore;
			PlayerPrefs.SetInt ("continue_yards", 0);
			startButtonText.text = "TOUCH TO CONTINUE";

			if (playerContinuingScore > highScore) {
				highScoreSoundPlayed = true;
			}
		} 
	}

	void Start ()
	{
		gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
		anim.SetInteger ("AnimState", 0);

		// A stored 0, which is also the result when the key was never saved, selects scheme 3.
		int controlScheme = PlayerPrefs.GetInt ("controlScheme");

		if (controlScheme == 0) {
			events.SetScheme (3);
		} else {
			events.SetScheme (controlScheme);
		}

		// Get or add Highlighter
		h = this.GetComponentInChildren<HighlightingSystem.Highlighter> ();

		if (h == null) {
			h = gameObject.AddComponent<HighlightingSystem.Highlighter> ();
		}
	}

	void Update ()
	{
		// PowerUp Alpha
		if (powerUp) {
			powerUp = false;
			h.FlashingOn (Color.blue, new Color (0.4f, 0.4f, 1), 6F);
		}

		if (powerUpOff) {
			powerUpOff = false;
			h.FlashingOff ();
		}
		
		// High Score Alpha
		if (!highScoreSoundPlayed && playerScore > highScore && highScore > 0) {
			highScoreSoundPlayed = true;
			highScoreSound.Play ();
		}

		playerScoreText.text = playerScore + " Yds";
		playerCoinsText.text = coins + " Coins";

		// At score 10, speed goes from 5 to 5.25 and the step is recorded, so it cannot repeat
		// until 20. Score 0 never steps because 0 is not below 0. A jump from 7 to 27 skips 20 and
		// waits until 30.
		if (playerScore % 10 == 0 && lastPlayerScoreUpdate < playerScore) {
			playerSpeed += 0.25f;
			lastPlayerScoreUpdate = playerScore;
		}

		// The start button is destroyed, so this start path runs only once per scene.
		if (startButtonDown && !gc.gameStart) {
			startButton.enabled = false;
			Destroy (startButton.gameObject);
			startButtonDown = false;
			gc.gameStart = true;
			anim.SetInteger ("AnimState", 1);
			running.Play ();

		}

		if (gc.gameStart) {

			transform.Translate (Vector3.forward * Time.deltaTime * playerSpeed);

			// Freezing the animator while airborne holds the running pose through a jump; landing
			// restores normal speed.
			if (!onGround) {
				playerLeftGround = true;
				anim.speed = 0;
			} else {
				anim.enabled = true;
				anim.speed = 1;
			}

			// A jump counts as finished only after the player has left the ground and landed
			// again; otherwise a frame that is still grounded right after takeoff would clear
			// playerJumping at once.
			if (onGround == true && playerLeftGround == true && playerJumping == true) {
				playerJumping = false;
				playerLeftGround = false;
			}

			// && binds tighter than ||, so left wins when both buttons are held, and right turns
			// only while left is up; each side stops at its rotation limit.
			if (leftButtonDown && transform.rotation.y > maxLeftRotation ||
				!leftButtonDown && rightButtonDown && transform.rotation.y < maxRightRotation) {

				int moveDirection = leftButtonDown ? -1 : 1;

				transform.Rotate (0, moveDirection * playerTurnSpeed * Time.deltaTime, 0, Space.World);
			}

			if (upButtonDown && !playerJumping && playerCanJumpAgain && onGround) {
				// Only the vertical velocity is replaced, with 13, so the forward and sideways
				// motion carry through the jump.
				playerRigidBody.velocity = new Vector3 (playerRigidBody.velocity.x, 13, playerRigidBody.velocity.z);
				playerJumping = true;
				playerCanJumpAgain = false;
			}

			if (upButtonUp) {
				playerCanJumpAgain = true;
			}
		}

		// The R key reloads the scene only while no run is active.
		if (Input.GetKeyDown ("r") && !gc.gameStart) {
			Application.LoadLevel (Application.loadedLevel);
		}

		// gamePaused or gameFanish
		if (!gc.gameStart || gc.gamePaused) {
			running.Stop ();
		}


	}

	private void FixedUpdate ()
	{
		// The ground test casts a line from the player to the groundCaster object, masked to the
		// Ground layer; FixedUpdate refreshes it each physics step for Update to read.
		onGround = Physics.Linecast (transform.position, groundCaster.transform.position, 1 << LayerMask.NameToLayer ("Ground"));

		// fixes clipping issues with pylons
		if (transform.position.y < 0.08f) {
			// Any height below 0.08 is snapped up to 0.106.
			transform.position = new Vector3 (transform.position.x, .106f, transform.position.z);
		}
			
	
	}

	void OnTriggerEnter (Collider other)
	{
		// Yard markers add to the score only while the run is active.
		if (other.CompareTag ("YardMarker") && gc.gameStart) {
			playerScore++;
		}

		// The out-of-bounds ending is not gated on gameStart, so it also runs if the player
		// touches the boundary after another ending.
		if (other.CompareTag ("OOB")) {
			PlayerOOB ();
			anim.enabled = false;
		}


		if (other.CompareTag ("Defender")) {
			PlayerHit ();
		}

		if (other.CompareTag ("Pylon")) {
			PlayerTrip ();
		}

		// The power-up only raises flags; Update starts the flashing, and PlayerHit reads
		// poweredUp to absorb a tackle.
		if (other.CompareTag ("PowerUp")) {
			powerUp = true;
			poweredUp = true;
			Destroy (other.gameObject);
			Debug.Log ("Powering Up!!!");
		}

		// Coins are counted in memory; SetPlayerPrefs saves them when the run ends.
		if (other.CompareTag ("Coin")) {
			Debug.Log ("Got Coin");
			coins++;
			coinSound.Play ();
			Destroy (other.gameObject);
		}
	}


	/// <summary>
	/// Marks the game over and saves coins on every ending. When the score beats the high score, it
	/// stores the new value and, if the Game Center manager reports an authenticated player,
	/// submits it under the leaderboard id. The Game Center manager must exist with its tag.
	/// </summary>
	public void SetPlayerPrefs ()
	{
		gc.gameOver = true;

		if (playerScore > highScore) {

			Debug.Log ("ps: " + playerScore + " hs: " + highScore);
			PlayerPrefs.SetInt ("highscore", playerScore);
			highScore = playerScore;

			IOSGameCenterManager gcm = GameObject.FindGameObjectWithTag ("GameCenterManager").GetComponent<IOSGameCenterManager> ();

			if (gcm.playerAuthenticated) {
				string leaderBoardId = "YOUR_LEADERBOARD_ID";
				GooglePlayManager.instance.SubmitScoreById (leaderBoardId, highScore);
			}
		}

		PlayerPrefs.SetInt ("coins", coins);
		PlayerPrefs.Save ();
	}


	void PlayerOOB ()
	{
		gc.gameStart = false;
		whistle.Play ();
		crowd.Stop ();
		SetPlayerPrefs ();
		outOfBounds.Play ();
		enableScoreCard ();
	}

	/// <summary>
	/// Tackles count only during an active run. While powered up, a tackle is absorbed and the
	/// power ends 0.5 s later, so any hit in that window is also absorbed. Random.Range with ints
	/// excludes the upper bound, so taunts must hold at least one source.
	/// </summary>
	void PlayerHit ()
	{
		if (gc.gameStart) {

			if (poweredUp) {
				StartCoroutine (NoMorePower (0.5f));

			} else {

				tackle.Play ();
				crowd.Stop ();
				whistle.Play ();
				gc.gameStart = false;
				int tauntPlayer = Random.Range (0, taunts.Length);
				taunts [tauntPlayer].Play ();

				// Swaps the animated mesh for the ragdoll, hides the football and launches the
				// hips to show the tackle.
				playerRenderer.enabled = false;
				playerRagDoll.SetActive (true);


				foreach (MeshRenderer mr in football.GetComponentsInChildren<MeshRenderer>()) {
					mr.enabled = false;
				}

				hips.AddForce (500, 3000, -5000);

				SetPlayerPrefs ();
				enableScoreCard ();
			}
		}
	}

	private IEnumerator NoMorePower (float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		powerUpOff = true;
		poweredUp = false;
	}

	/// <summary>
	/// Unlike PlayerHit, a pylon ends the run even when the player is powered up or the run is
	/// already over.
	/// </summary>
	void PlayerTrip ()
	{
		tackle.Play ();
		crowd.Stop ();
		whistle.Play ();
		gc.gameStart = false;

		playerRenderer.enabled = false;
		playerRagDoll.SetActive (true);

		foreach (MeshRenderer mr in football.GetComponentsInChildren<MeshRenderer>()) {
			mr.enabled = false;
		}

		hips.AddForce (0f, 100f, 3000);

		SetPlayerPrefs ();
		enableScoreCard ();
	}

	void enableScoreCard ()
	{
		StartCoroutine (delayedScoreCard ());
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so the score card waits a full game second before showing
	/// the final yards and high score.
	/// </summary>
	private IEnumerator delayedScoreCard ()
	{
		yield return new WaitForSeconds (1);
		scoreCard.gameObject.SetActive (true);
		scoreCardYards.text = playerScore + " Yds";
		scoreCardHighscore.text = highScore + " Yds";
	}

	/// <summary>
	/// Time.timeScale is the pause state: 0 resumes the game and any other value pauses it, while
	/// gc.gamePaused and the button sprite are kept in step.
	/// </summary>
	public void PauseGame ()
	{
		if (Time.timeScale == 0) {
			Debug.Log ("Starting");
			gc.gamePaused = false;
			Time.timeScale = 1;
			crowd.Play ();
			running.Play ();
			pauseButton.image.overrideSprite = pauseSprite;
		} else {
			Debug.Log ("Stopping");
			whistle.Play ();
			gc.gamePaused = true;
			Time.timeScale = 0;
			crowd.Stop ();
			running.Stop ();
			pauseButton.image.overrideSprite = playSprite;
		}

	}

	public void PlayStopWatchSound ()
	{
		stopWatchSound.Play ();
	}

	public void PlayTrophySound ()
	{
		trophySound.Play ();
	}

	public void UpButtonDown ()
	{
		upButtonDown = true;
		upButtonUp = false;
	}

	public void UpButtonUp ()
	{
		upButtonDown = false;
		upButtonUp = true;
	}

	public void LeftButtonDown ()
	{
		leftButtonDown = true;
		leftButtonUp = false;
	}

	public void LeftButtonUp ()
	{
		leftButtonDown = false;
		leftButtonUp = true;
	}

	public void RighttButtonDown ()
	{
		rightButtonDown = true;
		rightButtonUp = false;
	}

	public void RightButtonUp ()
	{
		rightButtonDown = false;
		rightButtonUp = true;
	}

	public void StartButtonDown ()
	{
		startButtonDown = true;
	}
}
