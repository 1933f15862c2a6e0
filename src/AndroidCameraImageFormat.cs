/*
 * Two image formats with explicit values; JPG is 0, which is also this enum's default value.
 */
using UnityEngine;


                ////////////////////////////////////////////////////////////////////////////////
                // public enumerations
                ////////////////////////////////////////////////////////////////////////////////


	public enum AndroidCameraImageFormat {
		JPG     = 0,
		PNG     = 1
	}
