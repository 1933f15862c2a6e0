/*
 * Recycles a defender row once the player has passed it by more than 10 units on z. The row
 * deactivates itself first, which returns it to the pool, then asks GameController.AddEnemyRows
 * for one row further ahead.
 */
using UnityEngine;

public class DefenderRow : MonoBehaviour {
	private GameController gameController;

	void Start () {
		gameController = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.z < gameController.player.transform.position.z - 10)
		{
			gameObject.SetActive(false);
			gameController.AddEnemyRows(1);
		}
	}

	private void OnDisable()
	{
		RagdollDefender[] r = gameObject.GetComponentsInChildren<RagdollDefender>();

		foreach(RagdollDefender rd in r)
		{
			Debug.Log("Rd...");
		}
	}
}
