/*
 * Runner controller that turns through the moveLeft and moveRight flags. The first touch starts
 * the run, and a touch after a hit reloads the scene. Speed rises every second while a footstep
 * sound repeats. Enemy rows add yards that are shared with GameController, and an enemy collision
 * ends the run and knocks the player over.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_OLD : MonoBehaviour
{

	public bool playerHit;
	public bool isThirdPerson;
	public Animation thirdPersonAnimation;

	[Header ("Audio Sources")]
	public AudioSource runAudio;

	public AudioSource tackleAudio;
	public AudioSource whistleAudio;
	private float lastSoundTime;
	private float lastTime;

	[Header ("Model Settings")]
	private GameObject playerModel;

	[HideInInspector]
	private bool gameStart = false;


	[HideInInspector]
	public Text scoreText;


	public bool moveLeft;
	public bool moveRight;
	public bool jump;
	private int totalYards;
	private GameController gameController;

	[Header ("Settings")]

	public float playerStartSpeed = 10;
	public float playerSpeedIncreaseRatio = 1.1f;
	public float playerTurnSpeed = 50;
	public float playerMaxSpeed = 70;

	private float maxLeftRotation = -0.3f;
	private float maxRightRotation = 0.3f;



	void Start ()
	{
		gameController = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
	}


	void Update ()
	{
		if (moveLeft) {
			if (transform.rotation.y > maxLeftRotation) {
				transform.Rotate (0, -1 * playerTurnSpeed * Time.deltaTime, 0, Space.World);
			}
		}

		if (moveRight) {
			if (transform.rotation.y < maxRightRotation) {
				transform.Rotate (0, 1 * playerTurnSpeed * Time.deltaTime, 0, Space.World);
			}
		}

		// A touch starts the run only when no movement flag is set; after a hit the same touch
		// reloads the level.
		if (!moveRight && !moveLeft && !jump && Input.touchCount > 0) {
			if (Input.GetTouch (0).phase == TouchPhase.Began) {
				gameStart = true;

				if (playerHit) {
					Application.LoadLevel (Application.loadedLevelName);
				}
			}
		}


		if (gameStart && !playerHit && thirdPersonAnimation.IsPlaying ("idle")) {
			thirdPersonAnimation.CrossFade ("run");
		}

		// Player in out of bounds or tackled
		if (playerHit) {

			if (thirdPersonAnimation.IsPlaying ("run")) {
				thirdPersonAnimation.CrossFade ("idle");
			}
			// Returning here stops the speed-up, footstep sounds and forward movement for the rest
			// of the scene.
			return;
		}

		// The longer the run lasts, the faster the player gets.
		lastTime += Time.deltaTime;

		// Adds the increase once per second until the speed exceeds the cap; with a start of 10
		// and a ratio of 1.1, it stops at about 70.5, one step past 70.
		if (lastTime >= 1 && gameStart && playerStartSpeed <= playerMaxSpeed) {
			playerStartSpeed += playerSpeedIncreaseRatio;
			lastTime = 0;
			Debug.Log ("player speed: " + playerStartSpeed);

		}

		lastSoundTime += Time.deltaTime;

		// The footstep sound restarts every 0.55 s while the run is active.
		if (lastSoundTime >= 0.55f && gameStart) {
			runAudio.Play ();
			lastSoundTime = 0;
		}


		// Player Moves
		if (gameStart) {
			transform.Translate (Vector3.forward * Time.deltaTime * playerStartSpeed);
		}

	}

	void OnTriggerEnter (Collider other)
	{

		if (other.gameObject.CompareTag ("OOB")) {
			Debug.Log (gameObject.tag + " just hit OOB");
			playerHit = true;
			whistleAudio.Play ();
		
		}

		if (other.gameObject.CompareTag ("EnemyRow")) {
			totalYards++;
			// The running total is copied into GameController each time an enemy row is passed.
			gameController.totalYards = totalYards;
			scoreText.text = totalYards + " Pts";
		}
	}

	void OnCollisionEnter (Collision target)
	{
		
		Debug.Log ("Collision");
		// Contacts with untagged objects or the ground are ignored before any tag checks.
		if (target.gameObject.tag == "Untagged" || target.gameObject.tag == "Ground") {
			return;
		} 

		if (target.gameObject.CompareTag ("OOB")) {
			playerHit = true;
			whistleAudio.Play ();
		}


		if (target.gameObject.tag == "Enemy" && !playerHit) {
			Debug.Log ("Player Tackled by: " + target.gameObject.tag);

			playerHit = true;

			// Lifting all constraints lets the body tumble; the force is applied at height 5 above
			// the player and pushes back along z.
			GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.None;
			tackleAudio.Play ();
			whistleAudio.Play ();


			GetComponent<Rigidbody> ().AddForceAtPosition (new Vector3 (0, 150, -200), new Vector3 (transform.position.x, 5, transform.position.z));
		}
	
	}


}
