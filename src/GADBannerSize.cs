/*
 * Five banner sizes numbered 1 to 5; no member is 0, so a default-initialized value matches none
 * of them.
 */
using UnityEngine;


////////////////////////////////////////////////////////////////////////////////
// public enumerations
////////////////////////////////////////////////////////////////////////////////



public enum GADBannerSize {
	BANNER = 1,
	SMART_BANNER = 2,
	FULL_BANNER = 3,
	LEADERBOARD = 4,
	MEDIUM_RECTANGLE = 5
}
