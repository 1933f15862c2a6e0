/*
 * Four connection states numbered 0 to 3 in the order unconfigured, disconnected, connecting,
 * connected.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


	public enum GPConnectionState { 
		STATE_UNCONFIGURED = 0,
		STATE_DISCONNECTED = 1,
		STATE_CONNECTING = 2,
		STATE_CONNECTED = 3
	}
