// Stand-in for the Unity engine's UI parts (UnityEngine and UnityEngine.UI): canvas, texts,
// images, buttons and toggles. Nothing is drawn; the example prints what the HUD holds.
namespace UnityEngine
{
	public class Canvas : Behaviour
	{
	}

	public class CanvasRenderer : Component
	{
		float alpha = 1;

		public float GetAlpha ()
		{
			return alpha;
		}

		public void SetAlpha (float alpha)
		{
			this.alpha = alpha;
		}
	}

	public class RectTransform : Component
	{
		public Vector2 anchoredPosition;
	}

	public class Sprite : Object
	{
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite overrideSprite;

		public CanvasRenderer canvasRenderer {
			get { return GetComponent<CanvasRenderer> () ?? gameObject.AddComponent<CanvasRenderer> (); }
		}
	}

	// The button's image is the Image on the same object.
	public class Button : Behaviour
	{
		public Image image { get { return GetComponent<Image> (); } }
	}

	public class Toggle : Behaviour
	{
		public bool isOn;
	}
}
