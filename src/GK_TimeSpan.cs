/*
 * Three time spans declared in descending order but valued TODAY 0, WEEK 1, ALL_TIME 2, matching
 * GPBoardTimeSpan.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


	public enum GK_TimeSpan {
		ALL_TIME = 2,
		WEEK = 1,
		TODAY = 0
	}
