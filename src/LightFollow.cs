using UnityEngine;

public class LightFollow : MonoBehaviour {

	public Transform playerTransform;

	// Update is called once per frame
	void Update () {
		// Stays 20 units ahead of the player along z; x and y stay fixed.
		transform.position = new Vector3(transform.position.x, transform.position.y, playerTransform.position.z + 20);	
	}
}
