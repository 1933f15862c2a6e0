/*
 * Activates one random sign from indices 0–4 and one from 5–9 of signs.
 */
using UnityEngine;

public class Field : MonoBehaviour {
	public GameObject[] signs;

	// Use this for initialization
	void Start () {
		int sign = Random.Range(0, 5);
		signs[sign].SetActive(true);
		sign = Random.Range(0, 5);
		signs[sign + 5].SetActive(true);
	}
	

}
