/*
 * Holds the game-state flags and spawns the course ahead of the player. Start builds a pool of
 * enemyRowPoolAmount inactive defender rows and activates four of them. AddEnemyRows places pooled
 * rows 20 units apart, starting at z 10; DefenderRow also calls it each time a row falls behind.
 * Once the player reaches nextSpawnZ, Update rolls each frame for a rare pickup and pushes
 * nextSpawnZ ahead when one spawns.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	private const string unityAdsIdIOS = "YOUR_UNITY_ADS_IOS_ID";
	private const string unityAdsIdAndroid = "YOUR_UNITY_ADS_ANDROID_ID";
	private string unityAdsId = string.Empty;

	public bool gameStart;
	public bool gameOver;
	public bool gamePaused;
	public Player player;
	public Button googlePlayButton;
	public Button earnButton;

	[Header("Prefab Items")]
	public GameObject rowOf1;
	public GameObject rowOf2;
	public GameObject rowOf3;
	private List<GameObject> enemyRows;

	[Header("Settings")]
	[Space(10)]
	public int enemyRowPoolAmount = 12;
	[HideInInspector]
	public int totalYards;
	/// <summary>
	/// z position where the next activated row is placed; AddEnemyRows advances it by
	/// spawnPointSpacing.
	/// </summary>
	private float furthestSpawnPoint = 10;
	private float spawnPointSpacing = 20;
	private float nextSpawnZ = 10;
	private float spawnDistance = 40;
	public GameObject stopWatch;
	public GameObject trophy;
	public GameObject pylon;
	public GameObject powerUp;

	public Button leftButton;
	public Button rightButton;
	public Button startButton;
	public Button jumpbutton;

	// Use this for initialization
	void Start () {

		player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();

		enemyRows = new List<GameObject>();

		// Indices 0–3 use rowOf1, 4–7 use rowOf2 and the rest use rowOf3; the default of 12 gives
		// four of each.
		for(int i = 0; i < enemyRowPoolAmount; i++)
		{
			GameObject g = null;
			if(i < 4)
			{
				g = Instantiate(rowOf1);
			}else if(i >= 4 && i < 8)
			{
				g = Instantiate(rowOf2);
			}else
			{
				g = Instantiate(rowOf3);
			}
			g.SetActive(false);
			enemyRows.Add(g);
		}
		
		// Places rows at z 10, 30, 50 and 70, leaving furthestSpawnPoint at 90.
		AddEnemyRows(4);

		unityAdsId = unityAdsIdAndroid;

		Debug.Log("ADs ID: " + unityAdsId);
		
	}
	
	// Update is called once per frame
	void Update () {
		if(player.transform.position.z >= nextSpawnZ)
		{
			// Only four of the 1000 values spawn something: 60 a stopwatch, 70 a trophy, 80 a
			// pylon, 568 a powerUp. Any other roll leaves nextSpawnZ unchanged, so the roll
			// repeats next frame.
			int rand = UnityEngine.Random.Range(0, 1000);

			if(rand == 60)
			{
				Debug.Log("Spawning stopwatch");
				// Example with player z 57.3: (int)57 % 40 = 17, 40 − 17 = 23, so nextSpawnZ =
				// 57.3 + 23 + 40 = 120.3.
				nextSpawnZ = player.transform.position.z + (spawnDistance - ((int)player.transform.position.z % spawnDistance)) + spawnDistance;
				Instantiate(stopWatch, new Vector3(0, 1, nextSpawnZ), Quaternion.identity);
			}else if(rand == 70)
			{
				Debug.Log("Spawning trophy");
				nextSpawnZ = player.transform.position.z + (spawnDistance - ((int)player.transform.position.z % spawnDistance)) + spawnDistance;
				Instantiate(trophy, new Vector3(0, 0.42f, nextSpawnZ), Quaternion.identity);

			}else if(rand == 80)
			{
				Debug.Log("Spawning pylon");
				nextSpawnZ = player.transform.position.z + (spawnDistance - ((int)player.transform.position.z % spawnDistance)) + spawnDistance;
				Instantiate(pylon, new Vector3(0, 0.22f, nextSpawnZ), Quaternion.identity);

			}else if(rand == 568)
			{
				Debug.Log("Spawning powerUp");
				nextSpawnZ = player.transform.position.z + (spawnDistance - ((int)player.transform.position.z % spawnDistance)) + spawnDistance;
				Instantiate(powerUp, new Vector3(0, 0.22f, nextSpawnZ), Quaternion.identity);
			}
		}

	}

	/// <summary>
	/// For each requested row, random pool indices are drawn until an inactive row turns up. That
	/// row is moved to furthestSpawnPoint on z, keeping its x and y, and activated; then the spawn
	/// point moves 20 units on.
	/// </summary>
	public void AddEnemyRows(int count)
	{
		for(int i = 1; i <= count; i++)
		{

			GameObject g;
			while(true)
			{
				int randomNum = UnityEngine.Random.Range(0, enemyRowPoolAmount);
				g = enemyRows[randomNum];

				if(!g.activeSelf)
				{
					break;
				}
			}
			
			g.transform.position = new Vector3(g.transform.position.x, g.transform.position.y, furthestSpawnPoint);
			g.SetActive(true);
			furthestSpawnPoint += spawnPointSpacing;
		}
	}
}
