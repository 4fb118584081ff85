// Stand-in for the Unity engine's physics: box colliders around their object, rigidbodies that move
// by their velocity under gravity, raycasts, and the trigger and collision messages sent when two
// colliders start to overlap. There is no collision response: bodies pass through each other.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Impulse
	}

	public struct LayerMask
	{
	}

	/// <summary>
	/// A box of size centred on the object, in world units, not turned with it.
	/// </summary>
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody body = t.GetComponent<Rigidbody>();
					if (body != null)
						return body;
				}
				return null;
			}
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 a = transform.position, b = other.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
				&& Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
				&& Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
		}

		/// <summary>
		/// The distance along the ray where it enters the box, or -1 when it misses.
		/// </summary>
		internal float Intersect(Ray ray)
		{
			Vector3 c = transform.position;
			float near = 0f, far = float.MaxValue;
			float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
			float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] min = { c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2 };
			float[] max = { c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2 };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(direction[i]) < 1e-8f)
				{
					if (origin[i] < min[i] || origin[i] > max[i])
						return -1f;
					continue;
				}
				float t1 = (min[i] - origin[i]) / direction[i], t2 = (max[i] - origin[i]) / direction[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far)
					return -1f;
			}
			return near;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (!isKinematic)
				velocity = velocity + (mode == ForceMode.Impulse ? force : force * (1f / 60f));
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}
	}

	public class Collision
	{
		internal Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public struct Ray
	{
		internal Vector3 origin;
		internal Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction.normalized;
		}
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }

		/// <summary>
		/// The object of the attached Rigidbody if any, else the collider's.
		/// </summary>
		public Transform transform
		{
			get
			{
				Rigidbody body = collider.attachedRigidbody;
				return body != null ? body.transform : collider.transform;
			}
		}
	}

	public static class Physics
	{
		static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		static List<Collider> ActiveColliders()
		{
			return PlayerLoop.SceneObjects().Where(go => go.activeInHierarchy)
				.SelectMany(go => go.components.OfType<Collider>()).Where(c => !c.destroyed).ToList();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in ActiveColliders())
			{
				float distance = c.Intersect(ray);
				if (distance >= 0f && distance < best)
				{
					best = distance;
					hit = new RaycastHit { collider = c };
				}
			}
			return hit.collider != null;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
		{
			return Raycast(new Ray(origin, direction), out hit);
		}

		internal static void Reset()
		{
			touching = new HashSet<(Collider, Collider)>();
		}

		/// <summary>
		/// Moves the bodies, then lists who must hear of each pair that started to overlap: a
		/// trigger message when either is a trigger and a body is involved, a collision message
		/// when a moving body is.
		/// </summary>
		internal static List<Tuple<Collider, object>> Step(float deltaTime)
		{
			List<Collider> colliders = ActiveColliders();
			foreach (Rigidbody body in colliders.Select(c => c.attachedRigidbody).Where(b => b != null && !b.isKinematic).Distinct())
			{
				body.velocity = body.velocity + gravity * deltaTime;
				body.transform.position = body.transform.position + body.velocity * deltaTime;
			}
			List<Tuple<Collider, object>> messages = new List<Tuple<Collider, object>>();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++)
			{
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider a = colliders[i], b = colliders[j];
					Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					bool trigger = a.isTrigger || b.isTrigger;
					bool moving = (ra != null && !ra.isKinematic) || (rb != null && !rb.isKinematic);
					if (ra == rb && ra != null || !(trigger ? ra != null || rb != null : moving) || !a.Overlaps(b))
						continue;
					now.Add((a, b));
					if (touching.Contains((a, b)))
						continue;
					messages.Add(Tuple.Create(a, trigger ? (object)b : new Collision { collider = b }));
					messages.Add(Tuple.Create(b, trigger ? (object)a : new Collision { collider = a }));
				}
			}
			touching = now;
			return messages;
		}
	}
}
