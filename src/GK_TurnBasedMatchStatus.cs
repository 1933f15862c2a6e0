/*
 * Four match statuses numbered 0 to 3, with Unknown as 0 and Matching placed last at 3.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


	public enum GK_TurnBasedMatchStatus {
		Unknown = 0,
		Open = 1,
		Ended = 2,
		Matching = 3
	}
