/*
 * Twelve months with implicit zero-based values, so JANUARY is 0 and casting the number 3 gives
 * APRIL.
 */
using UnityEngine;


////////////////////////////////////////////////////////////////////////////////
// public enumerations
////////////////////////////////////////////////////////////////////////////////


public enum AndroidMonth
{
	JANUARY,
	FEBRUARY,
	MARCH,
	APRIL,
	MAY,
	JUNE,
	JULY,
	AUGUST,
	SEPTEMBER,
	OCTOBER,
	NOVEMBER,
	DECEMBER
}
