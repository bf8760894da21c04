// Stand-in for the Unity engine's physics, nav-mesh agents and particle collisions, plainly: colliders as
// oriented boxes, spheres and capsules in world space; raycasts and overlaps; trigger and collision
// messages each fixed step; rigidbodies that fall and are pushed; a character controller that stops at
// solid colliders; agents that walk straight to their destination; particles that land where one ray does.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Physics.Step runs the fixed step in order: nav-mesh agents walk, each rigidbody falls and
	/// moves axis by axis until blocked, trigger pairs get enter, stay or exit messages against the
	/// previous step's set, and particle systems with a pending Play or Emit cast their ray.
	/// Queries and movement share one picture of the world, the enabled colliders on live objects,
	/// measured by ray hits and point distances on their box, sphere or capsule shapes.
	/// </summary>
	public enum ForceMode
	{
		Force,
		Acceleration,
		Impulse,
		VelocityChange
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Collider collider;

		public Transform transform
		{
			get { return collider == null ? null : collider.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return collider == null ? null : collider.attachedRigidbody; }
		}

		public GameObject gameObject
		{
			get { return collider == null ? null : collider.gameObject; }
		}
	}

	public struct Bounds
	{
		public Vector3 min;
		public Vector3 max;

		public Vector3 center
		{
			get { return (min + max) * 0.5f; }
		}

		public Vector3 size
		{
			get { return max - min; }
		}

		public bool Intersects(Bounds o)
		{
			return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y && min.z <= o.max.z && max.z >= o.min.z;
		}

		public Vector3 ClosestPoint(Vector3 p)
		{
			return new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector3 center;
		public PhysicMaterial material;

		public Rigidbody attachedRigidbody
		{
			get { return gameObject.GetComponentInParent<Rigidbody>(); }
		}

		// The collider's shape as a box in its own space (centre and half extents), for boxes and meshes.
		internal virtual Vector3 HalfExtents
		{
			get { return new Vector3(0.5f, 0.5f, 0.5f); }
		}

		// Ray in world space; distance along it to the surface, or false.
		internal virtual bool RayHit(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
		{
			Transform t = transform;
			Vector3 s = t.lossyScale;
			Vector3 ext = HalfExtents;
			ext = new Vector3(Mathf.Abs(ext.x * s.x), Mathf.Abs(ext.y * s.y), Mathf.Abs(ext.z * s.z));
			Quaternion inv = Quaternion.Inverse(t.rotation);
			Vector3 c = t.TransformPoint(center);
			Vector3 o = inv * (origin - c);
			Vector3 d = inv * dir;
			float tMin = float.NegativeInfinity, tMax = float.PositiveInfinity;
			int axis = -1;
			float sign = 1f;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z;
				float di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float e = i == 0 ? ext.x : i == 1 ? ext.y : ext.z;
				if (Mathf.Abs(di) < 1e-8f)
				{
					if (oi < -e || oi > e)
					{
						distance = 0f;
						normal = Vector3.zero;
						return false;
					}
					continue;
				}
				float t1 = (-e - oi) / di, t2 = (e - oi) / di;
				float sg = -1f;
				if (t1 > t2)
				{
					float tmp = t1;
					t1 = t2;
					t2 = tmp;
					sg = 1f;
				}
				if (t1 > tMin)
				{
					tMin = t1;
					axis = i;
					sign = sg;
				}
				tMax = Mathf.Min(tMax, t2);
			}
			distance = Mathf.Max(0f, tMin);
			Vector3 n = axis == 0 ? new Vector3(sign, 0f, 0f) : axis == 1 ? new Vector3(0f, sign, 0f) : new Vector3(0f, 0f, sign);
			normal = axis < 0 ? -dir : t.rotation * n;
			return tMax >= Mathf.Max(tMin, 0f);
		}

		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				Vector3 e = HalfExtents;
				e = new Vector3(Mathf.Abs(e.x * s.x), Mathf.Abs(e.y * s.y), Mathf.Abs(e.z * s.z));
				Quaternion r = transform.rotation;
				Vector3 c = transform.TransformPoint(center);
				Vector3 ax = r * new Vector3(e.x, 0f, 0f), ay = r * new Vector3(0f, e.y, 0f), az = r * new Vector3(0f, 0f, e.z);
				var half = new Vector3(Mathf.Abs(ax.x) + Mathf.Abs(ay.x) + Mathf.Abs(az.x), Mathf.Abs(ax.y) + Mathf.Abs(ay.y) + Mathf.Abs(az.y), Mathf.Abs(ax.z) + Mathf.Abs(ay.z) + Mathf.Abs(az.z));
				return new Bounds { min = c - half, max = c + half };
			}
		}

		// Distance from a point to the collider (0 inside).
		internal virtual float DistanceTo(Vector3 p)
		{
			return Vector3.Distance(p, bounds.ClosestPoint(p));
		}

		/// <summary>
		/// The point comes from the world-aligned bounds for every shape, so for a sphere, capsule
		/// or rotated box it can lie off the surface, unlike Unity, which uses the collider's real
		/// shape.
		/// </summary>
		public Vector3 ClosestPoint(Vector3 p)
		{
			return bounds.ClosestPoint(p);
		}
	}

	public class PhysicMaterial : Object
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal override Vector3 HalfExtents
		{
			get { return size * 0.5f; }
		}
	}

	/// <summary>
	/// Collides as a box of size, unlike Unity's MeshCollider, which has no size and collides with
	/// its mesh.
	/// </summary>
	public class MeshCollider : Collider
	{
		public bool convex;
		public Vector3 size = new Vector3(1f, 1f, 1f);

		internal override Vector3 HalfExtents
		{
			get { return size * 0.5f; }
		}
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;

		internal float WorldRadius
		{
			get
			{
				Vector3 s = transform.lossyScale;
				return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
			}
		}

		internal override Vector3 HalfExtents
		{
			get { return new Vector3(radius, radius, radius); }
		}

		internal override bool RayHit(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
		{
			Vector3 c = transform.TransformPoint(center);
			return Physics.RaySphere(origin, dir, c, WorldRadius, out distance, out normal);
		}

		internal override float DistanceTo(Vector3 p)
		{
			return Mathf.Max(0f, Vector3.Distance(p, transform.TransformPoint(center)) - WorldRadius);
		}
	}

	public class CapsuleCollider : Collider
	{
		public float radius = 0.5f;
		public float height = 2f;
		public int direction = 1;

		internal virtual int Axis
		{
			get { return direction; }
		}

		internal override Vector3 HalfExtents
		{
			get
			{
				float h = Mathf.Max(height * 0.5f, radius);
				return Axis == 0 ? new Vector3(h, radius, radius) : Axis == 1 ? new Vector3(radius, h, radius) : new Vector3(radius, radius, h);
			}
		}

		internal void Segment(out Vector3 a, out Vector3 b, out float r)
		{
			Vector3 s = transform.lossyScale;
			float along = Axis == 0 ? s.x : Axis == 1 ? s.y : s.z;
			float across = Axis == 0 ? Mathf.Max(s.y, s.z) : Axis == 1 ? Mathf.Max(s.x, s.z) : Mathf.Max(s.x, s.y);
			r = radius * Mathf.Abs(across);
			float half = Mathf.Max(0f, height * 0.5f * Mathf.Abs(along) - r);
			Vector3 axis = Axis == 0 ? transform.right : Axis == 1 ? transform.up : transform.forward;
			Vector3 c = transform.TransformPoint(center);
			a = c - axis * half;
			b = c + axis * half;
		}

		internal override bool RayHit(Vector3 origin, Vector3 dir, out float distance, out Vector3 normal)
		{
			Segment(out Vector3 a, out Vector3 b, out float r);
			return Physics.RayCapsule(origin, dir, a, b, r, out distance, out normal);
		}

		internal override float DistanceTo(Vector3 p)
		{
			Segment(out Vector3 a, out Vector3 b, out float r);
			return Mathf.Max(0f, Vector3.Distance(p, Physics.ClosestOnSegment(a, b, p)) - r);
		}
	}

	public enum CollisionFlags
	{
		None = 0,
		Sides = 1,
		Above = 2,
		Below = 4
	}

	public class ControllerColliderHit
	{
		public CharacterController controller;
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public Vector3 moveDirection;
		public float moveLength;

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}

		public Transform transform
		{
			get { return collider.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return collider.attachedRigidbody; }
		}
	}

	// A capsule standing on y that moves by Move and stops at solid colliders.
	public class CharacterController : CapsuleCollider
	{
		public float slopeLimit = 45f;
		public float stepOffset = 0.3f;
		public float skinWidth = 0.08f;
		public bool isGrounded;
		public Vector3 velocity;
		public CollisionFlags collisionFlags;

		internal override int Axis
		{
			get { return 1; }
		}

		/// <summary>
		/// stepOffset and slopeLimit are never read here, so the controller neither climbs steps
		/// nor slides off steep slopes as Unity's does; each axis of motion is tried in turn, x
		/// then y then z.
		/// </summary>
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 start = transform.position;
			var flags = CollisionFlags.None;
			var hits = new List<(Collider, Vector3)>();
			for (int i = 0; i < 3; i++)
			{
				float m = i == 0 ? motion.x : i == 1 ? motion.y : motion.z;
				if (m == 0f)
					continue;
				Vector3 step = i == 0 ? new Vector3(m, 0f, 0f) : i == 1 ? new Vector3(0f, m, 0f) : new Vector3(0f, 0f, m);
				Vector3 before = transform.position;
				transform.position = before + step;
				// As PhysX's sweep, a pass meets what it runs into or comes to touch; what it would run into
				// stops it just short, so that an overlap query of its own capsule does not find it.
				List<Collider> met = Physics.Blocking(this, before, 1e-4f);
				if (met.Count == 0)
					continue;
				List<Collider> blocking = Physics.Blocking(this, before, -1e-4f, met);
				if (blocking.Count > 0)
				{
					float lo = 0f, hi = 1f;
					for (int k = 0; k < 12; k++)
					{
						float mid = (lo + hi) * 0.5f;
						transform.position = before + step * mid;
						if (Physics.Blocking(this, before, 1e-4f, blocking).Count > 0)
							hi = mid;
						else
							lo = mid;
					}
					transform.position = before + step * lo;
					flags |= i == 1 ? (m < 0f ? CollisionFlags.Below : CollisionFlags.Above) : CollisionFlags.Sides;
				}
				// As in Unity (PhysX's side and down passes), a hit's moveDirection is that of the pass that met it.
				Vector3 pass = i == 1 ? step.normalized : new Vector3(motion.x, 0f, motion.z).normalized;
				hits.AddRange(met.Where(b => !hits.Exists(h => h.Item1 == b)).Select(b => (b, pass)));
			}
			isGrounded = (flags & CollisionFlags.Below) != 0;
			collisionFlags = flags;
			velocity = Time.deltaTime > 0f ? (transform.position - start) / Time.deltaTime : Vector3.zero;
			foreach (var (c, pass) in hits)
			{
				var hit = new ControllerColliderHit { controller = this, collider = c, point = c.ClosestPoint(transform.position), moveDirection = pass, moveLength = motion.magnitude };
				hit.normal = (transform.position - hit.point).normalized;
				Engine.SendMessage(new[] { gameObject }, "OnControllerColliderHit", hit, SendMessageOptions.DontRequireReceiver);
			}
			return flags;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public float mass = 1f;
		public float drag;
		public float angularDrag = 0.05f;
		public bool useGravity = true;
		public bool isKinematic;
		public bool detectCollisions = true;
		public bool freezeRotation;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}

		public void AddForce(Vector3 force)
		{
			AddForce(force, ForceMode.Force);
		}

		/// <summary>
		/// Velocity changes at once, unlike Unity, where added forces reach velocity only when the
		/// next physics step runs.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode)
		{
			if (isKinematic)
				return;
			switch (mode)
			{
				case ForceMode.Force:
					velocity += force * (Time.fixedDeltaTime / mass);
					break;
				case ForceMode.Acceleration:
					velocity += force * Time.fixedDeltaTime;
					break;
				case ForceMode.Impulse:
					velocity += force / mass;
					break;
				default:
					velocity += force;
					break;
			}
		}

		public void AddForce(float x, float y, float z)
		{
			AddForce(new Vector3(x, y, z));
		}

		/// <summary>
		/// The position is ignored, so no torque arises, unlike Unity, which also turns the body
		/// about its centre of mass.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			AddForce(force, ForceMode.Force);
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode)
		{
			AddForce(force, mode);
		}
	}

	public class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}

		public Transform transform
		{
			get { return collider.transform; }
		}

		public Rigidbody rigidbody
		{
			get { return collider.attachedRigidbody; }
		}
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public const int AllLayers = ~0;
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		static readonly HashSet<(Collider, Collider)> ignoredPairs = new HashSet<(Collider, Collider)>();
		static readonly HashSet<(int, int)> ignoredLayers = new HashSet<(int, int)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static HashSet<(Collider, Collider)> colliding = new HashSet<(Collider, Collider)>();

		internal static void Reset()
		{
			ignoredPairs.Clear();
			ignoredLayers.Clear();
			touching.Clear();
			colliding.Clear();
			gravity = new Vector3(0f, -9.81f, 0f);
		}

		internal static List<Collider> Colliders()
		{
			return Engine.LiveObjects().SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled && !c.destroyed).ToList();
		}

		static bool Ignored(Collider a, Collider b)
		{
			return ignoredPairs.Contains((a, b)) || ignoredPairs.Contains((b, a)) || ignoredLayers.Contains((a.gameObject.layer, b.gameObject.layer)) || ignoredLayers.Contains((b.gameObject.layer, a.gameObject.layer));
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2)
		{
			IgnoreCollision(collider1, collider2, true);
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2, bool ignore)
		{
			if (ignore)
				ignoredPairs.Add((collider1, collider2));
			else
			{
				ignoredPairs.Remove((collider1, collider2));
				ignoredPairs.Remove((collider2, collider1));
			}
		}

		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			IgnoreLayerCollision(layer1, layer2, true);
		}

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore)
		{
			if (ignore)
				ignoredLayers.Add((layer1, layer2));
			else
			{
				ignoredLayers.Remove((layer1, layer2));
				ignoredLayers.Remove((layer2, layer1));
			}
		}

		// ---- queries ----

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			Vector3 dir = direction.normalized;
			var hits = new List<RaycastHit>();
			if (dir == Vector3.zero)
				return hits.ToArray();
			foreach (Collider c in Colliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				// As in Unity, a ray that starts inside a collider does not hit that collider.
				if (c.RayHit(origin, dir, out float d, out Vector3 n) && d > 0f && d <= maxDistance)
					hits.Add(new RaycastHit { point = origin + dir * d, normal = n, distance = d, collider = c });
			}
			return hits.OrderBy(h => h.distance).ToArray();
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit[] all = RaycastAll(origin, direction, maxDistance, layerMask);
			hitInfo = all.FirstOrDefault();
			return all.Length > 0;
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
		{
			return RaycastAll(origin, direction, maxDistance, layerMask).Length > 0;
		}

		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(start, end - start, out hitInfo, Vector3.Distance(start, end), layerMask);
		}

		public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers)
		{
			return Linecast(start, end, out RaycastHit hit, layerMask);
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
		{
			return Colliders().Where(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.DistanceTo(position) <= radius).ToArray();
		}

		// Touching (within a millimetre) is not overlapping: in Unity a character controller keeps its skin
		// away from what it touches, so a query of its own capsule does not find it.
		public static int OverlapCapsuleNonAlloc(Vector3 point0, Vector3 point1, float radius, Collider[] results, int layerMask = AllLayers)
		{
			int n = 0;
			foreach (Collider c in Colliders())
			{
				if (n >= results.Length)
					break;
				if ((layerMask & (1 << c.gameObject.layer)) == 0)
					continue;
				bool near = false;
				for (int i = 0; i <= 8 && !near; i++)
					near = c.DistanceTo(Vector3.Lerp(point0, point1, i / 8f)) < radius - 1e-3f;
				if (near)
					results[n++] = c;
			}
			return n;
		}

		internal static bool RaySphere(Vector3 o, Vector3 d, Vector3 c, float r, out float distance, out Vector3 normal)
		{
			Vector3 m = o - c;
			float b = Vector3.Dot(m, d);
			float cc = Vector3.Dot(m, m) - r * r;
			distance = 0f;
			normal = Vector3.zero;
			if (cc > 0f && b > 0f)
				return false;
			float disc = b * b - cc;
			if (disc < 0f)
				return false;
			distance = Mathf.Max(0f, -b - Mathf.Sqrt(disc));
			normal = (o + d * distance - c).normalized;
			return true;
		}

		internal static Vector3 ClosestOnSegment(Vector3 a, Vector3 b, Vector3 p)
		{
			Vector3 ab = b - a;
			float len = Vector3.Dot(ab, ab);
			float t = len < 1e-8f ? 0f : Mathf.Clamp01(Vector3.Dot(p - a, ab) / len);
			return a + ab * t;
		}

		// A ray against a capsule: the nearest of the two end spheres and the side of the cylinder.
		internal static bool RayCapsule(Vector3 o, Vector3 d, Vector3 a, Vector3 b, float r, out float distance, out Vector3 normal)
		{
			distance = float.PositiveInfinity;
			normal = Vector3.zero;
			bool any = false;
			foreach (Vector3 end in new[] { a, b })
			{
				if (RaySphere(o, d, end, r, out float t, out Vector3 n) && t < distance)
				{
					distance = t;
					normal = n;
					any = true;
				}
			}
			Vector3 axis = b - a;
			float len = axis.magnitude;
			if (len > 1e-6f)
			{
				Vector3 u = axis / len;
				Vector3 m = o - a;
				Vector3 dp = d - u * Vector3.Dot(d, u);
				Vector3 mp = m - u * Vector3.Dot(m, u);
				float qa = Vector3.Dot(dp, dp), qb = 2f * Vector3.Dot(dp, mp), qc = Vector3.Dot(mp, mp) - r * r;
				float t = -1f;
				if (qc <= 0f)
					t = 0f;
				else if (qa > 1e-8f)
				{
					float disc = qb * qb - 4f * qa * qc;
					if (disc >= 0f)
						t = (-qb - Mathf.Sqrt(disc)) / (2f * qa);
				}
				if (t >= 0f)
				{
					float along = Vector3.Dot(m + d * t, u);
					if (along >= 0f && along <= len && t < distance)
					{
						distance = t;
						Vector3 p = o + d * t;
						normal = (p - (a + u * along)).normalized;
						any = true;
					}
				}
			}
			if (!any)
				distance = 0f;
			return any;
		}

		// Whether two colliders overlap by more than skin (touching counts when skin is 0).
		static bool Overlap(Collider a, Collider b, float skin = 0f)
		{
			if (a is SphereCollider sa)
				return b.DistanceTo(sa.transform.TransformPoint(sa.center)) <= sa.WorldRadius - skin;
			if (b is SphereCollider)
				return Overlap(b, a, skin);
			if (a is CapsuleCollider ca && !(b is CapsuleCollider))
			{
				ca.Segment(out Vector3 p, out Vector3 q, out float r);
				for (int i = 0; i <= 8; i++)
				{
					if (b.DistanceTo(Vector3.Lerp(p, q, i / 8f)) <= r - skin)
						return true;
				}
				return false;
			}
			if (b is CapsuleCollider && !(a is CapsuleCollider))
				return Overlap(b, a, skin);
			Bounds inner = a.bounds;
			inner.min += Vector3.one * skin;
			inner.max -= Vector3.one * skin;
			return inner.Intersects(b.bounds);
		}

		// Solid colliders (of among, else all) that a step of a character controller (from `from` to where it
		// stands now) runs into: those it would move further into, or come closer to than within. As in Unity,
		// it slides along what it touches (a floor it stands on) and can move out of what it was put inside.
		internal static List<Collider> Blocking(CharacterController cc, Vector3 from, float within = -1e-4f, List<Collider> among = null)
		{
			cc.Segment(out Vector3 p, out Vector3 q, out float r);
			Vector3 back = from - cc.transform.position;
			return (among ?? Colliders()).Where(c => c != cc && !c.isTrigger && c.gameObject != cc.gameObject && !Ignored(cc, c) && Gap(c, p, q, r) < within && Gap(c, p, q, r) < Gap(c, p + back, q + back, r)).ToList();
		}

		static float Gap(Collider c, Vector3 p, Vector3 q, float r)
		{
			return Enumerable.Range(0, 9).Min(i => c.DistanceTo(Vector3.Lerp(p, q, i / 8f))) - r;
		}

		// ---- the fixed step ----

		internal static void Step(float dt)
		{
			foreach (NavMeshAgentStep agent in Engine.LiveObjects().SelectMany(g => g.components).OfType<NavMeshAgentStep>().ToList())
				agent.StepAgent(dt);
			List<Collider> all = Colliders();
			foreach (Rigidbody rb in Engine.LiveObjects().SelectMany(g => g.components).OfType<Rigidbody>().ToList())
				Integrate(rb, all, dt);
			all = Colliders();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!(a.isTrigger || b.isTrigger) || a.gameObject == b.gameObject || Ignored(a, b))
						continue;
					if (!(Moves(a) || Moves(b)) || !Overlap(a, b))
						continue;
					now.Add((a, b));
				}
			}
			foreach (var pair in now)
			{
				string message = touching.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter";
				Send(pair.Item1, pair.Item2, message);
			}
			foreach (var pair in touching.Where(p => !now.Contains(p)).ToList())
			{
				if (pair.Item1 && pair.Item2 && pair.Item1.enabled && pair.Item2.enabled && pair.Item1.gameObject.activeInHierarchy && pair.Item2.gameObject.activeInHierarchy)
					Send(pair.Item1, pair.Item2, "OnTriggerExit");
			}
			touching = now;
			foreach (ParticleSystem ps in Engine.LiveObjects().SelectMany(g => g.components).OfType<ParticleSystem>().ToList())
				ps.Collide();
		}

		static bool Moves(Collider c)
		{
			return c is CharacterController || c.attachedRigidbody != null;
		}

		static void Send(Collider a, Collider b, string message)
		{
			if (a && b && a.gameObject.activeInHierarchy)
				Engine.SendMessage(new[] { a.gameObject }, message, b, SendMessageOptions.DontRequireReceiver);
			if (a && b && b.gameObject.activeInHierarchy)
				Engine.SendMessage(new[] { b.gameObject }, message, a, SendMessageOptions.DontRequireReceiver);
		}

		/// <summary>
		/// A blocked axis simply stops: there is no bounce, no push on the other body and no
		/// rotation or angular drag, unlike PhysX.
		/// </summary>
		static void Integrate(Rigidbody rb, List<Collider> all, float dt)
		{
			if (rb.isKinematic || rb.destroyed)
				return;
			if (rb.useGravity)
				rb.velocity += gravity * dt;
			if (rb.drag > 0f)
				rb.velocity *= Mathf.Clamp01(1f - rb.drag * dt);
			Collider[] own = rb.GetComponentsInChildren<Collider>().Where(c => c.enabled && !c.isTrigger).ToArray();
			Vector3 v = rb.velocity;
			var hits = new List<(Collider, Collider)>();
			// As CharacterController.Move, the step goes axis by axis: an axis that would run into a solid
			// collider (more than touching it) is undone and stopped, so a crate slides on the floor it rests on.
			foreach (Vector3 axis in new[] { Vector3.right, Vector3.up, Vector3.forward })
			{
				if (Vector3.Dot(v, axis) == 0f)
					continue;
				Vector3 before = rb.transform.position;
				rb.transform.position = before + Vector3.Scale(v, axis) * dt;
				var blocked = own.SelectMany(mine => all.Where(other => !other.isTrigger && !own.Contains(other) && other.attachedRigidbody != rb && !Ignored(mine, other) && Overlap(mine, other, 1e-4f)).Select(other => (mine, other))).ToList();
				if (blocked.Count == 0)
					continue;
				rb.transform.position = before;
				rb.velocity -= Vector3.Scale(rb.velocity, axis);
				hits.AddRange(blocked.Except(hits));
				// Resting on what it landed on, it slows by the default material's friction (0.6).
				if (axis == Vector3.up && v.y < 0f)
				{
					Vector3 slide = new Vector3(rb.velocity.x, 0f, rb.velocity.z);
					float slow = 0.6f * -gravity.y * dt;
					rb.velocity -= slide.magnitude <= slow ? slide : slide.normalized * slow;
				}
			}
			if (hits.Count == 0)
			{
				colliding.RemoveWhere(p => own.Contains(p.Item1));
				return;
			}
			// Only OnCollisionEnter is sent; OnCollisionStay and OnCollisionExit never are, unlike
			// Unity, and a pair leaves colliding only on a step in which the body hits nothing at
			// all.
			foreach (var pair in hits)
			{
				if (!colliding.Add(pair))
					continue;
				Engine.SendMessage(new[] { pair.Item1.gameObject }, "OnCollisionEnter", new Collision { collider = pair.Item2, relativeVelocity = v }, SendMessageOptions.DontRequireReceiver);
				Engine.SendMessage(new[] { pair.Item2.gameObject }, "OnCollisionEnter", new Collision { collider = pair.Item1, relativeVelocity = -v }, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	// What the physics step moves each fixed step (the nav-mesh agent).
	public abstract class NavMeshAgentStep : Behaviour
	{
		internal abstract void StepAgent(float dt);
	}

	public struct ParticleCollisionEvent
	{
		public Vector3 intersection;
		public Vector3 normal;
		public Vector3 velocity;
		internal Component colliderComponent;

		public Component colliderComponent2
		{
			get { return colliderComponent; }
		}
	}

	// A particle system that is playing casts one ray along its forward per Play/Emit; a hit sends
	// OnParticleCollision(hit object) to the system's object, with GetCollisionEvents filled.
	public class ParticleSystem : Component
	{
		public struct MainModule
		{
			internal ParticleSystem system;
			public float duration;
			public bool loop;
			public float startSpeed;
			public float startLifetime;
			public Color startColor;
			public float simulationSpeed;
		}

		public struct EmissionModule
		{
			public bool enabled;
			public float rateOverTime;
		}

		/// <summary>
		/// A plain field: a copy taken with var m = ps.main and then changed does not reach the
		/// system, unlike Unity, whose module structs write through to it.
		/// </summary>
		public MainModule main;
		public EmissionModule emission;
		public bool playOnAwake = true;
		public float collisionRange = 100f;
		public int collisionMask = Physics.DefaultRaycastLayers;
		bool playing;
		int pendingRays;
		float aliveUntil;
		float playEnd;
		internal readonly List<(GameObject, ParticleCollisionEvent)> events = new List<(GameObject, ParticleCollisionEvent)>();
		public int particleCount;

		public bool isPlaying
		{
			get { return playing && (main.loop || Time.time < playEnd); }
		}

		public bool isStopped
		{
			get { return !isPlaying; }
		}

		void Awake()
		{
			if (playOnAwake)
				Play();
		}

		public void Play()
		{
			Play(true);
		}

		public void Play(bool withChildren)
		{
			playing = true;
			pendingRays++;
			// A play that does not loop ends after main.duration; its particles live one second more.
			playEnd = Time.time + main.duration;
			aliveUntil = playEnd + 1f;
		}

		public void Stop()
		{
			playing = false;
		}

		public void Stop(bool withChildren)
		{
			playing = false;
		}

		public void Pause()
		{
			playing = false;
		}

		public void Clear()
		{
			particleCount = 0;
		}

		public void Emit(int count)
		{
			particleCount += count;
			pendingRays++;
			aliveUntil = Mathf.Max(aliveUntil, Time.time + 1f);
		}

		public bool IsAlive()
		{
			return isPlaying || Time.time < aliveUntil;
		}

		public bool IsAlive(bool withChildren)
		{
			return IsAlive();
		}

		internal void Collide()
		{
			if (pendingRays == 0)
				return;
			pendingRays = 0;
			if (!playing && particleCount == 0)
				return;
			var hits = Physics.RaycastAll(transform.position, transform.forward, collisionRange, collisionMask).Where(h => !h.collider.transform.IsChildOf(transform)).ToArray();
			if (hits.Length == 0)
				return;
			RaycastHit hit = hits[0];
			events.Clear();
			events.Add((hit.collider.gameObject, new ParticleCollisionEvent { intersection = hit.point, normal = hit.normal, velocity = transform.forward, colliderComponent = hit.collider }));
			Engine.SendMessage(new[] { gameObject }, "OnParticleCollision", hit.collider.gameObject, SendMessageOptions.DontRequireReceiver);
		}
	}

	public static class ParticlePhysicsExtensions
	{
		public static int GetSafeCollisionEventSize(this ParticleSystem ps)
		{
			return ps.events.Count;
		}

		public static int GetCollisionEvents(this ParticleSystem ps, GameObject go, ParticleCollisionEvent[] collisionEvents)
		{
			int n = 0;
			foreach (var e in ps.events)
			{
				if (e.Item1 == go && n < collisionEvents.Length)
					collisionEvents[n++] = e.Item2;
			}
			return n;
		}

		public static int GetCollisionEvents(this ParticleSystem ps, GameObject go, List<ParticleCollisionEvent> collisionEvents)
		{
			collisionEvents.Clear();
			collisionEvents.AddRange(ps.events.Where(e => e.Item1 == go).Select(e => e.Item2));
			return collisionEvents.Count;
		}
	}
}

namespace UnityEngine.AI
{
	public struct NavMeshHit
	{
		public Vector3 position;
		public Vector3 normal;
		public float distance;
		public bool hit;
	}

	public static class NavMesh
	{
		public const int AllAreas = -1;

		// The nav mesh covers everything: the point itself is on it.
		public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
		{
			hit = new NavMeshHit { position = sourcePosition, hit = true };
			return true;
		}
	}

	// Walks straight to its destination at its speed.
	public class NavMeshAgent : NavMeshAgentStep
	{
		public float speed = 3.5f;
		public float angularSpeed = 120f;
		public float acceleration = 8f;
		public float stoppingDistance;
		public bool updateRotation = true;
		public bool updatePosition = true;
		public bool autoBraking = true;
		public float radius = 0.5f;
		public float height = 2f;
		public float baseOffset;
		public bool isStopped;
		public Vector3 velocity;
		Vector3 target;
		bool hasDestination;

		public Vector3 destination
		{
			get { return hasDestination ? target : transform.position; }
			set
			{
				target = value;
				hasDestination = true;
			}
		}

		public bool hasPath
		{
			get { return hasDestination; }
		}

		/// <summary>
		/// Always false, so a path is ready as soon as destination is set, unlike Unity, where it
		/// stays true while the path is computed.
		/// </summary>
		public bool pathPending
		{
			get { return false; }
		}

		public bool isOnNavMesh
		{
			get { return true; }
		}

		static Vector3 Flat(Vector3 v)
		{
			return new Vector3(v.x, 0f, v.z);
		}

		/// <summary>
		/// The agent goes in a straight line through obstacles and never turns, so updateRotation,
		/// angularSpeed and autoBraking have no effect, unlike Unity's agent, which follows a
		/// nav-mesh path.
		/// </summary>
		internal override void StepAgent(float dt)
		{
			float v = velocity.magnitude;
			velocity = Vector3.zero;
			if (!enabled || !hasDestination || isStopped)
				return;
			Vector3 to = Flat(target - transform.position);
			float dist = to.magnitude;
			if (dist <= Mathf.Max(stoppingDistance, 1e-3f))
				return;
			// As in Unity, the agent speeds up by `acceleration` from the velocity it has, so a
			// script that sets velocity to zero every frame holds it (nearly) still.
			v = Mathf.Min(speed, v + acceleration * dt);
			float step = Mathf.Min(v * dt, dist - stoppingDistance);
			velocity = to / dist * v;
			if (updatePosition)
				transform.position += to / dist * step;
		}
	}
}
