/*
 * Four log levels numbered 0 to 3 in rising order, from VERBOSE at 0 to ERROR at 3.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////



	public enum GPLogLevel  {
		VERBOSE = 0,
		INFO = 1,
		WARNING = 2,
		ERROR = 3
	}
