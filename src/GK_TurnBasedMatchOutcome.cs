/*
 * Ten match outcomes numbered 0 to 9; None is 0, and First through Fourth take the values 6 to 9.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


	public enum GK_TurnBasedMatchOutcome  {
		None = 0,
		Quit = 1,
		Won = 2,
		Lost = 3,
		Tied = 4,
		TimeExpired = 5,
		First = 6,
		Second = 7,
		Third = 8,
		Fourth = 9
	}
