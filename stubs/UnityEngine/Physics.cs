// Stand-in for the engine's 3D physics: raycasts, sphere overlaps and trigger contacts over the scene's simple colliders; nothing moves.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Physics
	{
		private struct Pair
		{
			public Collider a;
			public Collider b;
		}

		/// The trigger contacts found by the last step, by the instance ids of the two colliders.
		private static Dictionary<long, Pair> contacts = new Dictionary<long, Pair>();

		private static List<Collider> LiveColliders()
		{
			List<Collider> live = new List<Collider>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = (Collider)o;
				if (c.isLive && c.hasShape)
				{
					live.Add(c);
				}
			}
			return live;
		}

		/// The nearest collider along the ray (triggers included, the "Ignore Raycast" layer left out).
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (Collider c in LiveColliders())
			{
				if (c.gameObject.layer == 2)
				{
					continue;
				}
				RaycastHit hit;
				if (c.Raycast(ray, out hit, float.PositiveInfinity) && (!found || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}

		/// Every collider that touches or lies inside the sphere.
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> result = new List<Collider>();
			foreach (Collider c in LiveColliders())
			{
				if ((c.ClosestPoint(position) - position).sqrMagnitude <= radius * radius)
				{
					result.Add(c);
				}
			}
			return result.ToArray();
		}

		/// One physics step, run by the frame loop before Update: sends OnTriggerEnter, OnTriggerStay and OnTriggerExit
		/// for pairs of overlapping colliders where one is a trigger and one has a rigidbody, as the engine does.
		/// A pair whose collider is gone, disabled or inactive is dropped without a message, as in the engine.
		internal static void Step()
		{
			List<Collider> live = LiveColliders();
			Dictionary<long, Pair> now = new Dictionary<long, Pair>();
			for (int i = 0; i < live.Count; i++)
			{
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i];
					Collider b = live[j];
					if (!a.isTrigger && !b.isTrigger)
					{
						continue;
					}
					Rigidbody ra = a.attachedRigidbody;
					Rigidbody rb = b.attachedRigidbody;
					if (ra == null && rb == null || ReferenceEquals(ra, rb))
					{
						continue;
					}
					if (Overlap(a, b))
					{
						now[Key(a, b)] = new Pair { a = a, b = b };
					}
				}
			}
			Dictionary<long, Pair> before = contacts;
			contacts = now;
			foreach (KeyValuePair<long, Pair> entry in before)
			{
				Pair p = entry.Value;
				if (!now.ContainsKey(entry.Key) && p.a.isLive && p.b.isLive)
				{
					Send(p, "OnTriggerExit");
				}
			}
			foreach (KeyValuePair<long, Pair> entry in now)
			{
				Pair p = entry.Value;
				if (p.a.isLive && p.b.isLive)
				{
					Send(p, before.ContainsKey(entry.Key) ? "OnTriggerStay" : "OnTriggerEnter");
				}
			}
		}

		private static long Key(Collider a, Collider b)
		{
			long x = a.GetInstanceID();
			long y = b.GetInstanceID();
			return x < y ? (x << 32) | (uint)y : (y << 32) | (uint)x;
		}

		private static void Send(Pair p, string message)
		{
			Notify(p.a, p.b, message);
			Notify(p.b, p.a, message);
		}

		/// Tells the collider's object, and its rigidbody's object when that is another one, about the other collider.
		private static void Notify(Collider self, Collider other, string message)
		{
			if (!self.isLive || !other.isLive)
			{
				return;
			}
			self.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
			Rigidbody body = self.attachedRigidbody;
			if (body != null && !ReferenceEquals(body.gameObject, self.gameObject) && self.isLive && other.isLive)
			{
				body.gameObject.SendMessage(message, other, SendMessageOptions.DontRequireReceiver);
			}
		}

		private static bool Overlap(Collider a, Collider b)
		{
			SphereCollider sa = a as SphereCollider;
			SphereCollider sb = b as SphereCollider;
			if (sa != null)
			{
				return TouchesSphere(b, sa.worldCenter, sa.worldRadius);
			}
			if (sb != null)
			{
				return TouchesSphere(a, sb.worldCenter, sb.worldRadius);
			}
			Bounds ba = a.WorldBounds();
			Bounds bb = b.WorldBounds();
			Vector3 d = ba.center - bb.center;
			Vector3 s = (ba.size + bb.size) / 2f;
			return Mathf.Abs(d.x) <= s.x && Mathf.Abs(d.y) <= s.y && Mathf.Abs(d.z) <= s.z;
		}

		private static bool TouchesSphere(Collider c, Vector3 center, float radius)
		{
			return (c.ClosestPoint(center) - center).sqrMagnitude <= radius * radius;
		}
	}
}
