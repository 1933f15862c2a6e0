/*
 * Six dialog outcomes numbered 0 to 5; YES is 0, so an unassigned field of this type reads YES.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


public enum AndroidDialogResult {
	YES = 0,
	NO = 1,
	RATED = 2, 
	REMIND = 3,
	DECLINED = 4,
	CLOSED = 5
}
