/*
 * Two achievement kinds with explicit values; TYPE_STANDARD is 0 and TYPE_INCREMENTAL is 1.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


	public enum GPAchievementType {
		TYPE_STANDARD = 0,
		TYPE_INCREMENTAL = 1
	}
