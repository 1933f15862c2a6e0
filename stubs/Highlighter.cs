// Stand-in for the Highlighting System plug-in. Nothing is drawn; the flashing is printed on
// standard output.
using System;
using UnityEngine;

namespace HighlightingSystem
{
	public class Highlighter : MonoBehaviour
	{
		public void FlashingOn (Color color1, Color color2, float freq)
		{
			Console.WriteLine ("Highlight: " + gameObject.name + " flashing");
		}

		public void FlashingOff ()
		{
			Console.WriteLine ("Highlight: " + gameObject.name + " no longer flashing");
		}
	}
}
