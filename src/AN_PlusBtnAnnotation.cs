using UnityEngine;


////////////////////////////////////////////////////////////////////////////////
// public enumerations
////////////////////////////////////////////////////////////////////////////////


public enum AN_PlusBtnAnnotation  {
	/// <summary>
	/// Zero, the default for an unset field, gives the button without a counter.
	/// </summary>
	ANNOTATION_NONE = 0,    // the button that is shown is +1 without a counter
	ANNOTATION_BUBBLE = 1,  // shows a bubble next to the button with the number of +1's
	ANNOTATION_INLINE = 2   // shows the number of +1's next to the button

}
