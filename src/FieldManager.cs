/*
 * Keeps an endless field from ten recycled tiles. Start places them 10 units apart at z 0 to 90.
 * Update moves any tile more than 10 units behind the player forward by 100, the length of the
 * whole strip.
 */
using UnityEngine;
using System.Collections.Generic;

public class FieldManager : MonoBehaviour {

	public Transform fieldPrefab;
	
	private List<Transform> fields;
	private float fieldDistance = 10;
	private int numberOfFields = 10;
	private GameController gc;

	// Use this for initialization
	void Start () {
		gc = GameObject.FindGameObjectWithTag("GameController").GetComponent<GameController>();

		fields = new List<Transform>();
		
		for (int i = 0; i < numberOfFields; i++)
		{
			Transform f = Instantiate(fieldPrefab, new Vector3(0, 0, fieldDistance * i), Quaternion.identity) as Transform;
			fields.Add(f);
		}

	}
	
	// Update is called once per frame
	void Update () {
		foreach(Transform f in fields)
		{
			if(f.position.z < gc.player.transform.position.z - 10)
			{
				// Example: the tile at z 0 moves to z 100 once the player passes z 10, landing
				// right after the tile at 90.
				f.position = new Vector3(f.position.x, f.position.y, f.position.z + fieldDistance * numberOfFields);
			}
		}

	}

}
