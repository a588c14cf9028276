// Stand-in for UnityEngine.dll (Unity 4): Rigidbody, RigidbodyConstraints, Collider, BoxCollider, Collision and
// Physics.OverlapSphere. No simulation runs: bodies hold their settings and no force moves them;
// colliders give their world-space bounds, which the host part (EngineHost) uses for trigger and collision tests.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RigidbodyConstraints { FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public float mass { get; set; } = 1f;
		public bool useGravity { get; set; } = true;
		public RigidbodyConstraints constraints { get; set; }

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) { }
	}

	public class Collider : Behaviour
	{
		public bool isTrigger { get; set; }

		// The Rigidbody on this object or its nearest parent that has one.
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					var body = t.GetComponent<Rigidbody>();
					if (body != null) return body;
				}
				return null;
			}
		}

		// World-space axis-aligned box around the collider; a plain collider is a point at its object.
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;
		public Vector3 size { get; set; } = Vector3.one;

		// The eight corners of the box, placed by the object's transform (scale and rotation included), enclosed.
		public override Bounds bounds
		{
			get
			{
				Transform t = transform;
				Vector3 h = size * 0.5f;
				Vector3 min = new Vector3(float.PositiveInfinity, float.PositiveInfinity, float.PositiveInfinity);
				Vector3 max = -min;
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z);
					Vector3 p = t.TransformPoint(corner);
					min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
					max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
				}
				return new Bounds((min + max) * 0.5f, max - min);
			}
		}
	}

	// What OnCollisionEnter receives: the object hit (its Rigidbody's, when it has one).
	public class Collision
	{
		internal Collision(Collider other)
		{
			Rigidbody body = other.attachedRigidbody;
			transform = body != null ? body.transform : other.transform;
		}
		public Transform transform { get; }
		public GameObject gameObject { get { return transform.gameObject; } }
	}

	public static class Physics
	{
		// Every enabled collider of the active scene whose bounds come within radius of position.
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			var found = new List<Collider>();
			foreach (Collider c in EngineHost.AllColliders())
			{
				if (c == null || !c.enabled) continue;
				Bounds b = c.bounds;
				Vector3 min = b.min, max = b.max;
				Vector3 near = new Vector3(Math.Max(min.x, Math.Min(position.x, max.x)), Math.Max(min.y, Math.Min(position.y, max.y)),
					Math.Max(min.z, Math.Min(position.z, max.z)));
				if ((near - position).sqrMagnitude <= radius * radius) found.Add(c);
			}
			return found.ToArray();
		}
	}
}
