/*
 * Two send modes with explicit values; RELIABLE is 0 and therefore the default for an unset field.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


	public enum GK_MatchSendDataMode  {
		RELIABLE = 0,
		UNRELIABLE = 1
	}
