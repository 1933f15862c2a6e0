/*
 * Two collection scopes where FRIENDS is 0 and GLOBAL is 1, the reverse of GPCollectionType's
 * numbering.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////



	public enum GK_CollectionType {
		GLOBAL  = 1,
		FRIENDS = 0
	}
