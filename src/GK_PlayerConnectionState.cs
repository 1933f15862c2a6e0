/*
 * Three connection states numbered 0 to 2, with Unknown as 0 and therefore the default value.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


	public enum GK_PlayerConnectionState {
		Unknown = 0,
		Connected = 1,
		Disconnected = 2
	}
