// Stand-in for Unity 4's physics, kept plain: bodies move by their velocity, colliders overlap by world bounds, enter messages on new overlaps.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }
	public enum RigidbodyInterpolation { None = 0, Interpolate = 1, Extrapolate = 2 }
	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity { get; set; }
		public Vector3 angularVelocity { get; set; }
		public float mass { get; set; } = 1f;
		public float drag { get; set; }
		public float angularDrag { get; set; } = 0.05f;
		public bool useGravity { get; set; } = true;
		public bool isKinematic { get; set; }
		public RigidbodyConstraints constraints { get; set; }
		public RigidbodyInterpolation interpolation { get; set; }
		public Vector3 centerOfMass { get; set; }
		public Vector3 inertiaTensor { get; set; } = Vector3.one;
		public Quaternion inertiaTensorRotation { get; set; } = Quaternion.identity;
		public float sleepVelocity { get; set; } = 0.14f;
		public float sleepAngularVelocity { get; set; } = 0.14f;
		public bool detectCollisions { get; set; } = true;

		public Vector3 position { get { return transform.position; } set { transform.position = value; } }
		public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

		public bool IsSleeping() { return velocity.sqrMagnitude < sleepVelocity * sleepVelocity && angularVelocity.sqrMagnitude < sleepAngularVelocity * sleepAngularVelocity; }
		public void Sleep() { velocity = Vector3.zero; angularVelocity = Vector3.zero; }
		public void WakeUp() { }

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic) return;
			float m = mass > 0f ? mass : 1f;
			switch (mode)
			{
				case ForceMode.Force: velocity += force * (Time.fixedDeltaTime / m); break;
				case ForceMode.Acceleration: velocity += force * Time.fixedDeltaTime; break;
				case ForceMode.Impulse: velocity += force / m; break;
				case ForceMode.VelocityChange: velocity += force; break;
			}
		}
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z), ForceMode.Force); }
		public void AddRelativeForce(Vector3 force) { AddForce(transform.TransformDirection(force), ForceMode.Force); }
		public void AddRelativeForce(Vector3 force, ForceMode mode) { AddForce(transform.TransformDirection(force), mode); }
		public void AddTorque(Vector3 torque) { }
		public void AddTorque(Vector3 torque, ForceMode mode) { }

		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, 0f, ForceMode.Force); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) { AddExplosionForce(explosionForce, explosionPosition, explosionRadius, upwardsModifier, ForceMode.Force); }
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier, ForceMode mode)
		{
			Vector3 center = explosionPosition - Vector3.up * upwardsModifier;
			Vector3 d = transform.position - center;
			float dist = d.magnitude;
			if (explosionRadius > 0f && dist > explosionRadius) return;
			float falloff = explosionRadius > 0f ? 1f - dist / explosionRadius : 1f;
			Vector3 dir = dist > 1e-5f ? d / dist : Vector3.up;
			AddForce(dir * (explosionForce * falloff), mode);
		}

		public void MovePosition(Vector3 position) { transform.position = position; }
		public void MoveRotation(Quaternion rot) { transform.rotation = rot; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
		public PhysicMaterial material { get; set; }
		public PhysicMaterial sharedMaterial { get; set; }

		public Rigidbody attachedRigidbody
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
		public Bounds bounds
		{
			get
			{
				Bounds lb = LocalBounds();
				Vector3 c = lb.center, e = lb.extents;
				Bounds b = new Bounds(transform.TransformPoint(c), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -e.x : e.x, (i & 2) == 0 ? -e.y : e.y, (i & 4) == 0 ? -e.z : e.z)));
				return b;
			}
		}

		public bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			float d;
			Vector3 n;
			if (!Physics.RayBox(ray, bounds, out d, out n) || d > distance) return false;
			hitInfo = Physics.MakeHit(this, ray, d, n);
			return true;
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
		public Vector3 center { get; set; }
		public float radius { get; set; } = 0.5f;
		internal override Bounds LocalBounds() { return new Bounds(center, Vector3.one * (radius * 2f)); }
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh { get; set; }
		public bool convex { get; set; }
		internal override Bounds LocalBounds() { return sharedMesh != null ? sharedMesh.bounds : new Bounds(Vector3.zero, Vector3.one); }
	}

	public class PhysicMaterial : Object
	{
		public float bounciness { get; set; }
		public float dynamicFriction { get; set; }
		public float staticFriction { get; set; }
	}

	public struct ContactPoint
	{
		internal Vector3 m_Point, m_Normal;
		internal Collider m_This, m_Other;
		public Vector3 point { get { return m_Point; } }
		public Vector3 normal { get { return m_Normal; } }
		public Collider thisCollider { get { return m_This; } }
		public Collider otherCollider { get { return m_Other; } }
	}

	public class Collision
	{
		internal Vector3 m_RelativeVelocity;
		internal Collider m_Collider;
		internal ContactPoint[] m_Contacts;
		public Vector3 relativeVelocity { get { return m_RelativeVelocity; } }
		public Collider collider { get { return m_Collider; } }
		public Rigidbody rigidbody { get { return m_Collider.attachedRigidbody; } }
		public Transform transform { get { Rigidbody rb = rigidbody; return rb != null ? rb.transform : m_Collider.transform; } }
		public GameObject gameObject { get { return m_Collider.gameObject; } }
		public ContactPoint[] contacts { get { return m_Contacts; } }
	}

	public struct RaycastHit
	{
		internal Vector3 m_Point, m_Normal;
		internal float m_Distance;
		internal Collider m_Collider;
		public Vector3 point { get { return m_Point; } set { m_Point = value; } }
		public Vector3 normal { get { return m_Normal; } set { m_Normal = value; } }
		public float distance { get { return m_Distance; } set { m_Distance = value; } }
		public Collider collider { get { return m_Collider; } }
		public Rigidbody rigidbody { get { return m_Collider != null ? m_Collider.attachedRigidbody : null; } }
		public Transform transform { get { Rigidbody rb = rigidbody; return rb != null ? rb.transform : m_Collider != null ? m_Collider.transform : null; } }
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);
		public const int AllLayers = ~0;
		const int GhostLayer = 14;    // collides with nothing (the respawn ghost)

		public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);

		static HashSet<long> s_Touching = new HashSet<long>();
		static HashSet<long> s_IgnoredPairs = new HashSet<long>();

		static long Key(Object a, Object b)
		{
			int x = a.GetInstanceID(), y = b.GetInstanceID();
			if (x > y) { int t = x; x = y; y = t; }
			return ((long)x << 32) | (uint)y;
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2) { IgnoreCollision(collider1, collider2, true); }
		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			if (ignore) s_IgnoredPairs.Add(Key(collider1, collider2)); else s_IgnoredPairs.Remove(Key(collider1, collider2));
		}

		internal static void Clear() { s_Touching.Clear(); s_IgnoredPairs.Clear(); }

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
			foreach (Component c in Runtime.components.ToArray())
			{
				Rigidbody rb = c as Rigidbody;
				if (rb == null || rb.isKinematic || rb.m_InBuild || !rb.m_GameObject.activeInHierarchy) continue;
				Vector3 v = rb.velocity;
				RigidbodyConstraints k = rb.constraints;
				if ((k & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0f;
				if ((k & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0f;
				if ((k & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0f;
				if (v.sqrMagnitude > 0f) rb.transform.position = rb.transform.position + v * dt;
			}

			List<Collider> cols = LiveColliders();
			Bounds[] bounds = new Bounds[cols.Count];
			Rigidbody[] bodies = new Rigidbody[cols.Count];
			for (int i = 0; i < cols.Count; i++) { bounds[i] = cols[i].bounds; bodies[i] = cols[i].attachedRigidbody; }

			HashSet<long> touching = new HashSet<long>();
			List<Action> events = new List<Action>();
			Dictionary<long, Collision[]> collisions = new Dictionary<long, Collision[]>();
			List<long> collisionOrder = new List<long>();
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
					if (!bounds[i].Intersects(bounds[j]) || s_IgnoredPairs.Contains(Key(a, b))) continue;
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
						both[0] = new Collision { m_Collider = b, m_RelativeVelocity = va - vb, m_Contacts = new ContactPoint[0] };
						both[1] = new Collision { m_Collider = a, m_RelativeVelocity = vb - va, m_Contacts = new ContactPoint[0] };
						collisions[pair] = both;
						collisionOrder.Add(pair);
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
			toA = new ContactPoint { m_Point = point, m_Normal = n, m_This = a, m_Other = b };
			toB = new ContactPoint { m_Point = point, m_Normal = -n, m_This = b, m_Other = a };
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

		public static Collider[] OverlapSphere(Vector3 position, float radius) { return OverlapSphere(position, radius, AllLayers); }
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> l = new List<Collider>();
			foreach (Collider c in LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				Vector3 p = new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x), Mathf.Clamp(position.y, b.min.y, b.max.y), Mathf.Clamp(position.z, b.min.z, b.max.z));
				if ((p - position).sqrMagnitude <= radius * radius) l.Add(c);
			}
			return l.ToArray();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance, int layerMask) { RaycastHit h; return Raycast(new Ray(origin, direction), out h, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo) { return Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance) { return Raycast(new Ray(origin, direction), out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray, out hitInfo, distance, DefaultRaycastLayers); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = distance;
			bool hit = false;
			foreach (Collider c in LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0 || c.isTrigger) continue;
				float d;
				Vector3 n;
				if (RayBox(ray, c.bounds, out d, out n) && d <= best)
				{
					best = d;
					hitInfo = MakeHit(c, ray, d, n);
					hit = true;
				}
			}
			return hit;
		}

		internal static RaycastHit MakeHit(Collider c, Ray ray, float d, Vector3 n)
		{
			RaycastHit h = new RaycastHit();
			h.m_Collider = c;
			h.m_Distance = d;
			h.m_Point = ray.GetPoint(d);
			h.m_Normal = n;
			return h;
		}

		// slab test; a ray starting inside the box hits at 0
		internal static bool RayBox(Ray ray, Bounds b, out float distance, out Vector3 normal)
		{
			distance = 0f;
			normal = Vector3.zero;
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
				float sign = -1f;
				if (t1 > t2) { float t = t1; t1 = t2; t2 = t; sign = 1f; }
				if (t1 > tmin)
				{
					tmin = t1;
					normal = Vector3.zero;
					normal[axis] = sign;
				}
				tmax = Math.Min(tmax, t2);
				if (tmin > tmax) return false;
			}
			distance = tmin;
			return true;
		}
	}

	public enum ConfigurableJointMotion { Locked = 0, Limited = 1, Free = 2 }

	public struct SoftJointLimit
	{
		public float limit { get; set; }
		public float spring { get; set; }
		public float damper { get; set; }
		public float bounciness { get; set; }
	}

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
