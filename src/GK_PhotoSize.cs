/*
 * Two photo sizes with explicit values; the small size is 0 and the normal size is 1.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


	public enum GK_PhotoSize {
		GKPhotoSizeSmall = 0,
		GKPhotoSizeNormal = 1
	}
