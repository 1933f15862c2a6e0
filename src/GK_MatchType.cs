/*
 * Two match kinds; TurnBased is 0 and RealTime is 1, declared with explicit values.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


	public enum GK_MatchType {
		TurnBased = 0,
		RealTime = 1
	}
