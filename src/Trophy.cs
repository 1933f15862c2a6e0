/*
 * Pickup that, when a Player-tagged collider enters, adds 20 yards to the player's score, plays
 * the trophy sound, and removes itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class Trophy : MonoBehaviour
{
	private GameController gameController;

	void Start ()
	{
		gameController = GameObject.FindGameObjectWithTag ("GameController").GetComponent<GameController> ();
	}

	void OnTriggerEnter (Collider other)
	{
		if (other.CompareTag ("Player")) {
			gameController.player.playerScore += 20;
			gameController.player.PlayTrophySound ();
			Destroy (this.gameObject);
		}
	}
}
