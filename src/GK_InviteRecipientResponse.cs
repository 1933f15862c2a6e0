/*
 * Six invite responses numbered 0 to 5; Accepted is 0, so it is also the default value.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


	public enum GK_InviteRecipientResponse {
		Accepted = 0,
		Declined = 1,
		Failed = 2,
		Incompatible = 3,
		UnableToConnect = 4,
		NoAnswer = 5
	}
