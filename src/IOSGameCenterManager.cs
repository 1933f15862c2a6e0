/*
 * Keeps a single object across scene loads that connects to Google Play and records a successful
 * connection in playerAuthenticated.
 */
using UnityEngine;

public class IOSGameCenterManager : MonoBehaviour {

	public bool playerAuthenticated;
	static GameObject IOSManager;

	void Awake()
	{
		// The first instance is stored in the static IOSManager and survives scene loads; any
		// later copy destroys itself here.
		if(IOSManager)
		{
			Destroy(gameObject);
		}
		else
		{
			IOSManager = gameObject;
			DontDestroyOnLoad(gameObject);
		}
	}

	public void LoginGooglePlay()
	{

		// The handler is attached before Connect is called, so the connection result reaches
		// ActionConnectionResultReceived.
		GooglePlayConnection.ActionConnectionResultReceived += ActionConnectionResultReceived;
		SA_Singleton<GooglePlayConnection>.Instance.Connect();
		SA_StatusBar.text = "Connecting to Play Service...";
	}


	 void SetGameCenterAuth()
	{
		playerAuthenticated = true;
	}

	void ActionConnectionResultReceived (GooglePlayConnectionResult result)
	{
		// Only a success sets the flag; nothing here clears it again.
		if(result.IsSuccess) {
			SetGameCenterAuth();
		}
		
		SA_StatusBar.text = "Connection Result:  " + result.code.ToString();
		Debug.Log(result.code.ToString());
	}



}
