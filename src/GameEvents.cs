/*
 * Relays button presses to the Player's moveLeft and moveRight flags: a press sets its flag true
 * and a release sets it false.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameEvents : MonoBehaviour {
	[Header("Player Object")]
	public Player player;

	public void leftButtonPressed()
	{
		// Logs the value from before this press.
		Debug.Log("left pressed: " + player.moveLeft);
		player.moveLeft = true;
	}

	public void rightButtonPressed()
	{
		player.moveRight = true;
	}

	public void jumpButtonPressed()
	{

	}
	
	public void leftButtonReleased()
	{
		player.moveLeft = false;
		Debug.Log("left released: "	+ player.moveLeft);
	}

	public void rightButtonReleased()
	{
		player.moveRight = false;
		Debug.Log("right released");
	}
}
