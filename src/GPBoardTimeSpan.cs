/*
 * Three time spans valued TODAY 0, WEEK 1, ALL_TIME 2, the same numbering as GK_TimeSpan.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


	public enum GPBoardTimeSpan {
		ALL_TIME = 2,
		WEEK = 1,
		TODAY = 0
	}
