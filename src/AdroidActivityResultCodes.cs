/*
 * Activity result codes with explicit values; RESULT_OK is -1, so casting 0 into this enum gives
 * RESULT_CANCELED.
 */
using UnityEngine;


////////////////////////////////////////////////////////////////////////////////
// public enumerations
////////////////////////////////////////////////////////////////////////////////



public enum AdroidActivityResultCodes  {
	RESULT_OK         = -1,
	RESULT_CANCELED    = 0,
	RESULT_FIRST_USER  = 1
}
