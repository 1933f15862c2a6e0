// Stand-in for the Unity engine's built-in components (UnityEngine): animation, sound, renderers
// and physics. Nothing is drawn or animated here; a sound played is printed on standard output.
// Physics is axis-aligned boxes only, stepped by Engine.cs.
using System;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public float speed = 1;

		public void SetInteger (string name, int value)
		{
		}
	}

	// The legacy animation component: only the clip last faded to counts as playing.
	public class Animation : Behaviour
	{
		string clip;

		public bool IsPlaying (string name)
		{
			return clip == name;
		}

		public void CrossFade (string animation)
		{
			clip = animation;
		}
	}

	public class AudioSource : Behaviour
	{
		public void Play ()
		{
			Console.WriteLine ("Sound: " + gameObject.name);
		}

		public void Stop ()
		{
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
	}

	public class MeshRenderer : Renderer
	{
	}

	public class SkinnedMeshRenderer : Renderer
	{
	}

	public enum RigidbodyConstraints
	{
		None
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public RigidbodyConstraints constraints;

		// A force over one physics step, on a mass of 1.
		public void AddForce (float x, float y, float z)
		{
			velocity += new Vector3 (x, y, z) * Engine.FixedStep;
		}

		// Boxes do not turn, so the point does not matter.
		public void AddForceAtPosition (Vector3 force, Vector3 position)
		{
			AddForce (force.x, force.y, force.z);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	// Axis-aligned: the object's rotation does not turn the box.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3 (1, 1, 1);

		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }

		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }
	}

	public class Collision
	{
		public GameObject gameObject;
	}

	public static class Physics
	{
		// True when the segment passes through a box on a layer of the mask.
		public static bool Linecast (Vector3 start, Vector3 end, int layerMask)
		{
			foreach (BoxCollider box in Engine.Boxes ()) {
				if ((layerMask & 1 << box.gameObject.layer) != 0 && Crosses (box, start, end - start)) {
					return true;
				}
			}
			return false;
		}

		static bool Crosses (BoxCollider box, Vector3 start, Vector3 direction)
		{
			Vector3 min = box.min, max = box.max;
			float enter = 0, exit = 1;
			for (int axis = 0; axis < 3; axis++) {
				if (direction [axis] == 0) {
					if (start [axis] < min [axis] || start [axis] > max [axis]) {
						return false;
					}
					continue;
				}
				float a = (min [axis] - start [axis]) / direction [axis];
				float b = (max [axis] - start [axis]) / direction [axis];
				enter = Math.Max (enter, Math.Min (a, b));
				exit = Math.Min (exit, Math.Max (a, b));
			}
			return enter <= exit;
		}
	}
}
