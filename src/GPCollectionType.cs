/*
 * Two collection scopes where GLOBAL is 0 and FRIENDS is 1, the reverse of GK_CollectionType.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


	public enum GPCollectionType {
		GLOBAL = 0,
		FRIENDS = 1
	}
