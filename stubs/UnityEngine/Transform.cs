// Stand-in for the engine's Transform: position, rotation and scale relative to a parent, with the parent/child tree and real local/world maths.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 ownPosition = Vector3.zero;
		Quaternion ownRotation = Quaternion.identity;
		Vector3 ownScale = Vector3.one;

		public Vector3 localPosition
		{
			get { return ownPosition; }
			set { ownPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return ownRotation; }
			set { ownRotation = value; }
		}

		public Vector3 localScale
		{
			get { return ownScale; }
			set { ownScale = value; }
		}

		public Vector3 position
		{
			get { return ReferenceEquals(parentTransform, null) ? ownPosition : parentTransform.TransformPoint(ownPosition); }
			set { ownPosition = ReferenceEquals(parentTransform, null) ? value : parentTransform.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return ReferenceEquals(parentTransform, null) ? ownRotation : parentTransform.rotation * ownRotation; }
			set { ownRotation = ReferenceEquals(parentTransform, null) ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles
		{
			get { return ownRotation.eulerAngles; }
			set { ownRotation = Quaternion.Euler(value); }
		}

		/// The world scale, as the product of the scales up the tree (rotations are not taken into account).
		public Vector3 lossyScale
		{
			get { return ReferenceEquals(parentTransform, null) ? ownScale : Vector3.Scale(parentTransform.lossyScale, ownScale); }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		/// Setting the parent keeps the world position, rotation and scale, as in the engine.
		public Transform parent
		{
			get { return parentTransform; }
			set { SetParentKeepingWorld(value); }
		}

		public Transform root
		{
			get
			{
				Transform t = this;
				while (!ReferenceEquals(t.parentTransform, null))
				{
					t = t.parentTransform;
				}
				return t;
			}
		}

		public int childCount
		{
			get { return children.Count; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		/// The descendant at the path of child names separated by '/', or null.
		public Transform Find(string name)
		{
			Transform current = this;
			foreach (string part in name.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.children)
				{
					if (child.name == part)
					{
						next = child;
						break;
					}
				}
				if (next == null)
				{
					return null;
				}
				current = next;
			}
			return current;
		}

		public Transform FindChild(string name)
		{
			return Find(name);
		}

		public Vector3 TransformPoint(Vector3 point)
		{
			Vector3 p = ownRotation * Vector3.Scale(ownScale, point) + ownPosition;
			return ReferenceEquals(parentTransform, null) ? p : parentTransform.TransformPoint(p);
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 p = ReferenceEquals(parentTransform, null) ? point : parentTransform.InverseTransformPoint(point);
			p = Quaternion.Inverse(ownRotation) * (p - ownPosition);
			return new Vector3(Divide(p.x, ownScale.x), Divide(p.y, ownScale.y), Divide(p.z, ownScale.z));
		}

		public Vector3 TransformDirection(Vector3 direction)
		{
			return rotation * direction;
		}

		/// Moves along the transform's own axes.
		public void Translate(Vector3 translation)
		{
			position += TransformDirection(translation);
		}

		public void LookAt(Vector3 worldPosition)
		{
			LookAt(worldPosition, Vector3.up);
		}

		public void LookAt(Vector3 worldPosition, Vector3 worldUp)
		{
			Vector3 direction = worldPosition - position;
			if (direction.sqrMagnitude > 0f)
			{
				rotation = Quaternion.LookRotation(direction, worldUp);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return new ChildEnumerator(this);
		}

		static float Divide(float value, float scale)
		{
			return scale == 0f ? 0f : value / scale;
		}

		void SetParentKeepingWorld(Transform newParent)
		{
			if (ReferenceEquals(newParent, parentTransform))
			{
				return;
			}
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			// No cycle check here. Unity refuses a parent that is this transform or one of its
			// descendants; here such a parent makes root loop and position recurse without end.
			SetParentRaw(newParent);
			position = worldPosition;
			rotation = worldRotation;
			Vector3 parentScale = ReferenceEquals(newParent, null) ? Vector3.one : newParent.lossyScale;
			ownScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
			EngineHost.RefreshActivation(gameObject, true);
		}

		/// Moves the transform under another parent, keeping its local values.
		internal void SetParentRaw(Transform newParent)
		{
			if (!ReferenceEquals(parentTransform, null))
			{
				parentTransform.children.RemoveAll(x => ReferenceEquals(x, this));
			}
			parentTransform = newParent;
			if (!ReferenceEquals(newParent, null))
			{
				newParent.children.Add(this);
			}
		}

		/// Walks the children by index, like the engine's enumerator.
		sealed class ChildEnumerator : IEnumerator
		{
			readonly Transform outer;
			int index = -1;

			public ChildEnumerator(Transform outer)
			{
				this.outer = outer;
			}

			public object Current
			{
				get { return outer.GetChild(index); }
			}

			public bool MoveNext()
			{
				index++;
				return index < outer.childCount;
			}

			public void Reset()
			{
				index = -1;
			}
		}
	}
}
