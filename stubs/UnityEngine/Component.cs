// Stand-in for the engine's Component: a part of a GameObject, with shortcuts to its object's transform, name and components.
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;

		public GameObject gameObject
		{
			get { return owner; }
		}

		public Transform transform
		{
			get { return ReferenceEquals(owner, null) ? null : owner.transform; }
		}

		public override string name
		{
			get { return ReferenceEquals(owner, null) ? base.name : owner.name; }
			set
			{
				if (ReferenceEquals(owner, null))
				{
					base.name = value;
				}
				else
				{
					owner.name = value;
				}
			}
		}

		/// The object's Collider (the engine's old shortcut for GetComponent).
		public Collider collider
		{
			get { return owner.GetComponent<Collider>(); }
		}

		public Camera camera
		{
			get { return owner.GetComponent<Camera>(); }
		}

		public Renderer renderer
		{
			get { return owner.GetComponent<Renderer>(); }
		}

		public GUIText guiText
		{
			get { return owner.GetComponent<GUIText>(); }
		}

		public T GetComponent<T>()
		{
			return owner.GetComponent<T>();
		}

		public T[] GetComponents<T>()
		{
			return owner.GetComponents<T>();
		}

		public T GetComponentInChildren<T>()
		{
			return owner.GetComponentInChildren<T>();
		}

		public T GetComponentInChildren<T>(bool includeInactive)
		{
			return owner.GetComponentInChildren<T>(includeInactive);
		}

		public T[] GetComponentsInChildren<T>()
		{
			return owner.GetComponentsInChildren<T>();
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive)
		{
			return owner.GetComponentsInChildren<T>(includeInactive);
		}

		public T GetComponentInParent<T>()
		{
			return owner.GetComponentInParent<T>();
		}
	}
}
