// Stand-in for the Unity engine's object model (UnityEngine): objects, game objects, components,
// scripts and transforms. A plain replacement written for this project so that its scripts run
// without Unity; the frame loop that calls the scripts is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		// False once destroyed, as the engine's objects compare to null then.
		public static implicit operator bool (Object o)
		{
			return o != null && !o.destroyed;
		}

		internal Object Copy ()
		{
			return (Object)MemberwiseClone ();
		}

		public static T Instantiate<T> (T original) where T : Object
		{
			return Engine.Clone (original, null, null);
		}

		public static T Instantiate<T> (T original, Vector3 position, Quaternion rotation) where T : Object
		{
			return Engine.Clone (original, position, rotation);
		}

		// Takes effect at the end of the frame.
		public static void Destroy (Object obj)
		{
			Engine.destroyQueue.Add (obj);
		}

		public static void DontDestroyOnLoad (Object target)
		{
			GameObject g = target as GameObject ?? ((Component)target).gameObject;
			g.keep = true;
		}
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal bool keep;
		internal bool inScene = true;
		internal readonly List<Component> components = new List<Component> ();
		public readonly Transform transform;

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = new Transform ();
			transform.gameObject = this;
			components.Add (transform);
			Engine.objects.Add (this);
		}

		public GameObject gameObject { get { return this; } }

		public bool activeSelf { get { return active; } }

		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive (bool value)
		{
			if (value == active) {
				return;
			}
			bool was = activeInHierarchy;
			active = value;
			if (was && !value) {
				Engine.Sleep (this);
			} else if (!was && activeInHierarchy) {
				Engine.Wake (this);
			}
		}

		public T AddComponent<T> () where T : Component
		{
			T c = Activator.CreateInstance<T> ();
			c.gameObject = this;
			components.Add (c);
			Engine.Wake (c);
			return c;
		}

		public T GetComponent<T> ()
		{
			foreach (Component c in components) {
				if (c is T t) {
					return t;
				}
			}
			return default (T);
		}

		// Like the engine, skips inactive objects.
		public T GetComponentInChildren<T> ()
		{
			T[] found = GetComponentsInChildren<T> ();
			return found.Length > 0 ? found [0] : default (T);
		}

		public T[] GetComponentsInChildren<T> ()
		{
			List<T> found = new List<T> ();
			if (activeInHierarchy) {
				Collect (found);
			}
			return found.ToArray ();
		}

		void Collect<T> (List<T> found)
		{
			foreach (Component c in components) {
				if (c is T t) {
					found.Add (t);
				}
			}
			foreach (Transform child in transform.children) {
				if (child.gameObject.active) {
					child.gameObject.Collect (found);
				}
			}
		}

		public bool CompareTag (string tag)
		{
			return this.tag == tag;
		}

		// Active objects only.
		public static GameObject FindGameObjectWithTag (string tag)
		{
			return Engine.objects.Find (g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform { get { return gameObject.transform; } }

		public bool CompareTag (string tag)
		{
			return gameObject.CompareTag (tag);
		}

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}

		public T GetComponentInChildren<T> ()
		{
			return gameObject.GetComponentInChildren<T> ();
		}

		public T[] GetComponentsInChildren<T> ()
		{
			return gameObject.GetComponentsInChildren<T> ();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;

		public bool isActiveAndEnabled { get { return enabled && gameObject.activeInHierarchy; } }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken;
		internal bool started;

		// Runs to the first yield now; resumes after Update, and stops with its object.
		public void StartCoroutine (IEnumerator routine)
		{
			Engine.StartRoutine (this, routine);
		}
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;

		// Scaled time: the wait halts while Time.timeScale is 0.
		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public enum Space
	{
		World,
		Self
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform> ();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		// Setting the parent keeps the world position and rotation, as the engine does.
		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentTransform != null) {
					parentTransform.children.Remove (this);
				}
				parentTransform = value;
				if (value != null) {
					value.children.Add (this);
				}
				position = p;
				rotation = r;
			}
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse (parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation {
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse (parent.rotation) * value; }
		}

		// Moves in the object's own space.
		public void Translate (Vector3 translation)
		{
			position += rotation * translation;
		}

		public void Rotate (float xAngle, float yAngle, float zAngle, Space relativeTo)
		{
			Quaternion e = Quaternion.Euler (xAngle, yAngle, zAngle);
			rotation = relativeTo == Space.World ? e * rotation : rotation * e;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public sealed class SpaceAttribute : Attribute
	{
		public SpaceAttribute (float height)
		{
		}
	}
}
