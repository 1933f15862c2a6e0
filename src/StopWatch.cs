/*
 * Pickup that, when a Player-tagged collider enters, cuts the player's speed by a quarter (8
 * becomes 6), plays the stopwatch sound, and removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class StopWatch : MonoBehaviour
{
	private GameController gameController;

	void Start ()
	{
		gameController = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("Player")) {
			gameController.player.playerSpeed -= gameController.player.playerSpeed * .25f;
			gameController.player.PlayStopWatchSound ();
			Destroy (this.gameObject);
		}
	}
}
