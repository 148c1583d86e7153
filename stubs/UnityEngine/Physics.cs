// Stand-in for Unity 4's physics, kept plain: bodies move by their velocity (loose ones fall to the floor and slide to rest), colliders overlap by world bounds, enter messages on new overlaps.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0 }
	public enum RigidbodyInterpolation { None = 0, Interpolate = 1 }
	[Flags]
	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionZ = 8, FreezeRotation = 112 }

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public float mass { get; set; } = 1f;
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public RigidbodyConstraints constraints { get; set; }
		/// <summary>
		/// This property and the three after it are only stored: nothing in this physics reads
		/// them, while in Unity they shape how the body moves and turns.
		/// </summary>
		public RigidbodyInterpolation interpolation { get; set; }
		public Vector3 centerOfMass { get; set; }
		public Vector3 inertiaTensor { get; set; } = Vector3.one;
		public Quaternion inertiaTensorRotation { get; set; } = Quaternion.identity;
		public float sleepVelocity { get; set; } = 0.14f;

		/// <summary>
		/// The sleep state is worked out from the current speed against sleepVelocity on each call,
		/// whereas Unity keeps its own sleep state for the body inside the engine.
		/// </summary>
		public bool IsSleeping() { return velocity.sqrMagnitude < sleepVelocity * sleepVelocity; }
		/// <summary>
		/// Sleep here only zeroes the velocity and WakeUp below does nothing, whereas in Unity the
		/// pair puts the body to sleep and wakes it again.
		/// </summary>
		public void Sleep() { velocity = Vector3.zero; }
		public void WakeUp() { }

		// ForceMode.Force: the force acts for one fixed step
		void AddForce(Vector3 force, ForceMode mode)
		{
			// AddForce is private in this stub, so only AddExplosionForce can reach it, while
			// Unity's AddForce is public to scripts.
			if (!isKinematic) velocity += force * (Time.fixedDeltaTime / (mass > 0f ? mass : 1f));
		}

		// adds velocity away from the centre (lowered by upwardsModifier), fading to nothing at the radius
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, upwardsModifier, ForceMode.Force); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
		{
			Vector3 center = explosionPosition - Vector3.up * upwardsModifier;
			Vector3 d = transform.position - center;
			float dist = d.magnitude;
			if (explosionRadius > 0f && dist > explosionRadius) return;
			float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
			Vector3 dir = dist > 1e-5f ? d / dist : Vector3.up;
			// Only the velocity changes here, so the body never gets spin from an explosion as it
			// can in Unity.
			AddForce(dir * (explosionForce * falloff), mode);
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }

		internal Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.m_Parent)
				{
					Rigidbody rb = t.m_GameObject.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}

		internal virtual Bounds LocalBounds() { return new Bounds(Vector3.zero, Vector3.one); }

		// world axis-aligned box around the collider's local box
		internal Bounds bounds
		{
			get
			{
				Bounds lb = LocalBounds();
				Transform t = transform;
				Vector3 pos = t.position, scale = t.lossyScale, c = lb.center, e = lb.extents;
				Quaternion rot = t.rotation;
				Bounds b = new Bounds(pos + rot * Vector3.Scale(scale, c), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(pos + rot * Vector3.Scale(scale, c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
				return b;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		internal override Bounds LocalBounds() { return new Bounds(center, size); }
	}

	public class SphereCollider : Collider
	{
		public float radius { get; set; } = 0.5f;
		/// <summary>
		/// The stub has no center property, and the sphere counts as the cube around it, so
		/// overlaps, contacts and raycasts reach its corners, unlike Unity's round SphereCollider.
		/// </summary>
		internal override Bounds LocalBounds() { return new Bounds(Vector3.zero, Vector3.one * (radius * 2f)); }
	}

	public struct ContactPoint
	{
		internal Vector3 m_Point, m_Normal;
		public Vector3 point { get { return m_Point; } }
		public Vector3 normal { get { return m_Normal; } }
	}

	public class Collision
	{
		internal Rigidbody m_Self, m_Other;
		internal Vector3 m_SelfVelocity, m_OtherVelocity;
		internal Collider m_Collider;
		internal ContactPoint[] m_Contacts;
		// a loose body's velocity is read when the message goes out: cars hitting it in one step push it one after the other
		public Vector3 relativeVelocity { get { return At(m_Self, m_SelfVelocity) - At(m_Other, m_OtherVelocity); } }
		static Vector3 At(Rigidbody rb, Vector3 atHit) { return rb != null && rb.useGravity ? rb.velocity : atHit; }
		public Rigidbody rigidbody { get { return m_Collider.attachedRigidbody; } }
		public Transform transform { get { Rigidbody rb = rigidbody; return rb != null ? rb.transform : m_Collider.transform; } }
		public GameObject gameObject { get { Rigidbody rb = rigidbody; return rb != null ? rb.gameObject : m_Collider.gameObject; } }
		public ContactPoint[] contacts { get { return m_Contacts; } }
	}

	public struct RaycastHit
	{
		internal Vector3 m_Point;
		internal Collider m_Collider;
		public Vector3 point { get { return m_Point; } }
		public Collider collider { get { return m_Collider; } }
	}

	public static class Physics
	{
		const int DefaultRaycastLayers = ~(1 << 2);
		const int GhostLayer = 14;    // collides with nothing (the respawn ghost)
		const float Gravity = 9.81f;
		const float Friction = 3f;    // on the floor a loose body loses three times its speed a second

		static HashSet<long> s_Touching = new HashSet<long>();

		static long Key(Object a, Object b)
		{
			int x = a.m_InstanceID, y = b.m_InstanceID;
			if (x > y) { int t = x; x = y; y = t; }
			return ((long)x << 32) | (uint)y;
		}

		internal static void Clear() { s_Touching.Clear(); }

		static List<Collider> LiveColliders()
		{
			List<Collider> l = new List<Collider>();
			foreach (Component c in Runtime.components)
			{
				Collider col = c as Collider;
				if (col != null && col.enabled && !col.m_InBuild && col.m_GameObject.activeInHierarchy) l.Add(col);
			}
			return l;
		}

		// one fixed step: move the bodies, then send the enter messages of new overlaps
		internal static void Step(float dt)
		{
			List<Collider> cols = LiveColliders();
			foreach (Component c in Runtime.components.ToArray())
			{
				Rigidbody rb = c as Rigidbody;
				if (rb == null || rb.isKinematic || rb.m_InBuild || !rb.m_GameObject.activeInHierarchy) continue;
				// Gravity here pulls only bodies that are already moving, at a fixed 9.81, down
				// onto static boxes under their centre. In Unity, a non-kinematic body with
				// useGravity also falls from rest.
				if (rb.useGravity && rb.velocity.sqrMagnitude > 0f && rb.GetComponent<Joint>() == null) Fall(rb, dt, cols);
				Vector3 v = rb.velocity;
				RigidbodyConstraints k = rb.constraints;
				if ((k & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
				if ((k & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
				if (v.sqrMagnitude > 0f) rb.transform.position = rb.transform.position + v * dt;
			}

			Bounds[] bounds = new Bounds[cols.Count];
			Rigidbody[] bodies = new Rigidbody[cols.Count];
			for (int i = 0; i < cols.Count; i++) { bounds[i] = cols[i].bounds; bodies[i] = cols[i].attachedRigidbody; }

			HashSet<long> touching = new HashSet<long>();
			List<Action> events = new List<Action>();
			Dictionary<long, Collision[]> collisions = new Dictionary<long, Collision[]>();
			for (int i = 0; i < cols.Count; i++)
			{
				if (cols[i].gameObject.layer == GhostLayer) continue;
				for (int j = i + 1; j < cols.Count; j++)
				{
					Collider a = cols[i], b = cols[j];
					if (b.gameObject.layer == GhostLayer) continue;
					Rigidbody ra = bodies[i], rbb = bodies[j];
					if (ra == null && rbb == null) continue;
					if (ra != null && ra == rbb) continue;
					// Overlapping bodies are neither pushed apart nor stopped here, and only the
					// enter messages go out. Unity also resolves the contact and sends the Stay
					// and Exit messages for collisions and triggers.
					if (!bounds[i].Intersects(bounds[j])) continue;
					if (a.isTrigger || b.isTrigger)
					{
						long key = Key(a, b);
						touching.Add(key);
						if (!s_Touching.Contains(key)) events.Add(() => { SendTrigger(a, b); SendTrigger(b, a); });
						continue;
					}
					bool dynamicA = ra != null && !ra.isKinematic, dynamicB = rbb != null && !rbb.isKinematic;
					if (!dynamicA && !dynamicB) continue;
					Object actorA = (Object)ra ?? a, actorB = (Object)rbb ?? b;
					long pair = Key(actorA, actorB);
					touching.Add(pair);
					if (s_Touching.Contains(pair)) continue;
					ContactPoint cpA, cpB;
					MakeContacts(a, b, bounds[i], bounds[j], out cpA, out cpB);
					Collision[] both;
					if (!collisions.TryGetValue(pair, out both))
					{
						Vector3 va = ra != null ? ra.velocity : Vector3.zero, vb = rbb != null ? rbb.velocity : Vector3.zero;
						both = new Collision[2];
						both[0] = new Collision { m_Collider = b, m_Self = ra, m_Other = rbb, m_SelfVelocity = va, m_OtherVelocity = vb, m_Contacts = new ContactPoint[0] };
						both[1] = new Collision { m_Collider = a, m_Self = rbb, m_Other = ra, m_SelfVelocity = vb, m_OtherVelocity = va, m_Contacts = new ContactPoint[0] };
						collisions[pair] = both;
						Collision toA = both[0], toB = both[1];
						events.Add(() => { SendCollision(a, toA); SendCollision(b, toB); });
					}
					both[0].m_Contacts = Append(both[0].m_Contacts, cpA);
					both[1].m_Contacts = Append(both[1].m_Contacts, cpB);
				}
			}
			s_Touching = touching;
			foreach (Action e in events) e();
		}

		// a loose body on the move (held by no joint) falls onto the static colliders under it, where friction slows it to rest
		static void Fall(Rigidbody rb, float dt, List<Collider> cols)
		{
			Bounds own = rb.collider != null ? rb.collider.bounds : new Bounds(rb.transform.position, Vector3.zero);
			Vector3 at = own.center, v = rb.velocity;
			float floor = float.NegativeInfinity;
			foreach (Collider c in cols)
			{
				Bounds b = c.bounds;
				if (!c.isTrigger && c.attachedRigidbody == null && b.max.y <= at.y && b.min.x <= at.x && at.x <= b.max.x && b.min.z <= at.z && at.z <= b.max.z) floor = Math.Max(floor, b.max.y);
			}
			v.y -= Gravity * dt;
			if (own.min.y + v.y * dt <= floor)
			{
				rb.transform.position = rb.transform.position + Vector3.up * (floor - own.min.y);
				v = new Vector3(v.x, 0f, v.z) * Math.Max(0f, 1f - Friction * dt);
				if (v.magnitude < rb.sleepVelocity) v = Vector3.zero;
			}
			rb.velocity = v;
		}

		static ContactPoint[] Append(ContactPoint[] a, ContactPoint p)
		{
			ContactPoint[] n = new ContactPoint[a.Length + 1];
			a.CopyTo(n, 0);
			n[a.Length] = p;
			return n;
		}

		// contact at the middle of the overlap, normal along the axis of least penetration, pointing at the receiver
		static void MakeContacts(Collider a, Collider b, Bounds ba, Bounds bb, out ContactPoint toA, out ContactPoint toB)
		{
			Vector3 min = new Vector3(Math.Max(ba.min.x, bb.min.x), Math.Max(ba.min.y, bb.min.y), Math.Max(ba.min.z, bb.min.z));
			Vector3 max = new Vector3(Math.Min(ba.max.x, bb.max.x), Math.Min(ba.max.y, bb.max.y), Math.Min(ba.max.z, bb.max.z));
			Vector3 point = (min + max) * 0.5f;
			Vector3 depth = max - min;
			Vector3 d = ba.center - bb.center;
			Vector3 n;
			if (depth.x <= depth.y && depth.x <= depth.z) n = new Vector3(d.x >= 0f ? 1f : -1f, 0f, 0f);
			else if (depth.y <= depth.z) n = new Vector3(0f, d.y >= 0f ? 1f : -1f, 0f);
			else n = new Vector3(0f, 0f, d.z >= 0f ? 1f : -1f);
			toA = new ContactPoint { m_Point = point, m_Normal = n };
			toB = new ContactPoint { m_Point = point, m_Normal = -n };
		}

		// to the collider's object, and to its body's object when that is another one (scripts enabled or not)
		static void SendTrigger(Collider self, Collider other)
		{
			Runtime.SendMessageTo(self.gameObject, "OnTriggerEnter", other);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) Runtime.SendMessageTo(rb.gameObject, "OnTriggerEnter", other);
		}

		static void SendCollision(Collider self, Collision collision)
		{
			Runtime.SendMessageTo(self.gameObject, "OnCollisionEnter", collision);
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) Runtime.SendMessageTo(rb.gameObject, "OnCollisionEnter", collision);
		}

		// ---- queries ----

		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			List<Collider> l = new List<Collider>();
			foreach (Collider c in LiveColliders())
			{
				Bounds b = c.bounds;
				Vector3 p = new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x), Mathf.Clamp(position.y, b.min.y, b.max.y), Mathf.Clamp(position.z, b.min.z, b.max.z));
				if ((p - position).sqrMagnitude <= radius * radius) l.Add(c);
			}
			return l.ToArray();
		}

		// the nearest non-trigger collider's box the ray meets (not the "Ignore Raycast" layer)
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance)
		{
			Ray ray = new Ray(origin, direction);
			hitInfo = new RaycastHit();
			float best = distance;
			bool hit = false;
			foreach (Collider c in LiveColliders())
			{
				if ((DefaultRaycastLayers & (1 << c.gameObject.layer)) == 0 || c.isTrigger) continue;
				float d;
				if (RayBox(ray, c.bounds, out d) && d <= best)
				{
					best = d;
					hitInfo = new RaycastHit { m_Collider = c, m_Point = ray.GetPoint(d) };
					hit = true;
				}
			}
			return hit;
		}

		// slab test; a ray starting inside the box hits at 0
		static bool RayBox(Ray ray, Bounds b, out float distance)
		{
			distance = 0f;
			float tmin = 0f, tmax = float.PositiveInfinity;
			Vector3 o = ray.origin, dir = ray.direction, min = b.min, max = b.max;
			for (int axis = 0; axis < 3; axis++)
			{
				float od = o[axis], dd = dir[axis], lo = min[axis], hi = max[axis];
				if (Math.Abs(dd) < 1e-8f)
				{
					if (od < lo || od > hi) return false;
					continue;
				}
				float t1 = (lo - od) / dd, t2 = (hi - od) / dd;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; }
				tmin = Math.Max(tmin, t1);
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			distance = tmin;
			return true;
		}
	}

	public enum ConfigurableJointMotion { Locked = 0 }

	public struct SoftJointLimit { }

	[RequireComponent(typeof(Rigidbody))]
	public class Joint : Component
	{
		public Rigidbody connectedBody { get; set; }
		public Vector3 anchor { get; set; }
		public Vector3 axis { get; set; } = Vector3.right;
		public float breakForce { get; set; } = float.PositiveInfinity;
		public float breakTorque { get; set; } = float.PositiveInfinity;
	}

	public class ConfigurableJoint : Joint
	{
		public Vector3 secondaryAxis { get; set; } = Vector3.up;
		public ConfigurableJointMotion xMotion { get; set; }
		public ConfigurableJointMotion yMotion { get; set; }
		public ConfigurableJointMotion zMotion { get; set; }
		public ConfigurableJointMotion angularXMotion { get; set; }
		public ConfigurableJointMotion angularYMotion { get; set; }
		public ConfigurableJointMotion angularZMotion { get; set; }
		public SoftJointLimit linearLimit { get; set; }
		public SoftJointLimit lowAngularXLimit { get; set; }
		public SoftJointLimit highAngularXLimit { get; set; }
		public SoftJointLimit angularYLimit { get; set; }
		public SoftJointLimit angularZLimit { get; set; }
	}
}
