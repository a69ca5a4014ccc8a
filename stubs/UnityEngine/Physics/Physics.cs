// Stand-in for UnityEngine (Unity engine API): Physics (raycasts against box and sphere colliders, swept trigger contacts).
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
	public class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public const int AllLayers = -1;

		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

		#region Raycasts

		public static bool Raycast(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit h;
			return Raycast(new Ray(origin, direction), out h, distance, layerMask);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}

		public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit h;
			return Raycast(ray, out h, distance, layerMask);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit[] hits = RaycastAll(ray, distance, layerMask);
			hitInfo = hits.Length > 0 ? hits[0] : default(RaycastHit);
			return hits.Length > 0;
		}

		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return RaycastAll(new Ray(origin, direction), distance, layerMask);
		}

		public static RaycastHit[] RaycastAll(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			List<RaycastHit> hits = new List<RaycastHit>();
			if (ray.direction.sqrMagnitude == 0f) return hits.ToArray();
			foreach (Collider c in LiveColliders())
			{
				RaycastHit h;
				if ((layerMask & (1 << c.gameObject.layer)) != 0 && Shape.Of(c).Raycast(ray, distance, c, out h)) hits.Add(h);
			}
			hits.Sort((a, b) => a.distance.CompareTo(b.distance));
			return hits.ToArray();
		}

		#endregion

		#region Trigger contacts

		sealed class RefComparer : IEqualityComparer<(Collider, Collider)>, IEqualityComparer<Rigidbody>
		{
			public bool Equals((Collider, Collider) a, (Collider, Collider) b) { return ReferenceEquals(a.Item1, b.Item1) && ReferenceEquals(a.Item2, b.Item2); }
			public int GetHashCode((Collider, Collider) p) { return RuntimeHelpers.GetHashCode(p.Item1) * 31 + RuntimeHelpers.GetHashCode(p.Item2); }
			public bool Equals(Rigidbody a, Rigidbody b) { return ReferenceEquals(a, b); }
			public int GetHashCode(Rigidbody r) { return RuntimeHelpers.GetHashCode(r); }
		}

		static readonly RefComparer s_Cmp = new RefComparer();
		static Dictionary<Rigidbody, Vector3> s_LastPos = new Dictionary<Rigidbody, Vector3>(s_Cmp);
		static HashSet<(Collider, Collider)> s_Contacts = new HashSet<(Collider, Collider)>(s_Cmp);

		static Physics() { EngineHost.Resetting += HostReset; }

		static void HostReset() { s_LastPos.Clear(); s_Contacts.Clear(); }

		// Optional: called right before a FixedUpdate step, so that moves made outside FixedUpdate count as teleports:
		// a body new or teleported since the last step has no last position, so its next step is not swept.
		internal static void BeginFixedStep()
		{
			Dictionary<Rigidbody, Vector3> now = new Dictionary<Rigidbody, Vector3>(s_Cmp);
			foreach (Object o in Object.FindObjectsOfType(typeof(Rigidbody)))
			{
				Rigidbody r = (Rigidbody)o;
				Vector3 last;
				if (r != null && r.gameObject.active && s_LastPos.TryGetValue(r, out last) && last == r.transform.position) now[r] = last;
			}
			s_LastPos = now;
		}

		// Called after each FixedUpdate step: OnTriggerEnter / OnTriggerExit for pairs with a rigidbody and a trigger.
		internal static void Simulate()
		{
			List<Collider> cs = LiveColliders();
			int n = cs.Count;
			Shape[] shapes = new Shape[n];
			Rigidbody[] rbs = new Rigidbody[n];
			Vector3[] deltas = new Vector3[n];
			Dictionary<Rigidbody, Vector3> now = new Dictionary<Rigidbody, Vector3>(s_Cmp);
			for (int i = 0; i < n; i++)
			{
				shapes[i] = Shape.Of(cs[i]);
				Rigidbody r = cs[i].attachedRigidbody;
				if (r == null || !r.detectCollisions) continue;
				rbs[i] = r;
				Vector3 p = r.transform.position, last;
				now[r] = p;
				if (s_LastPos.TryGetValue(r, out last)) deltas[i] = p - last;
			}
			List<(Collider, Collider, bool)> events = new List<(Collider, Collider, bool)>();
			HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>(s_Cmp);
			for (int i = 0; i < n; i++)
				for (int j = i + 1; j < n; j++)
				{
					if ((rbs[i] == null && rbs[j] == null) || ReferenceEquals(rbs[i], rbs[j])) continue;
					if (!cs[i].isTrigger && !cs[j].isTrigger) continue;
					var key = (cs[i], cs[j]);
					bool was = s_Contacts.Contains(key) || s_Contacts.Contains((cs[j], cs[i]));
					bool touching = shapes[i].Overlaps(shapes[j]);
					bool entered = !was && (touching || Swept(shapes[i], shapes[j], deltas[i] - deltas[j]));
					if (entered) events.Add((cs[i], cs[j], true));
					if (touching) contacts.Add(key);
					else if (was || entered) events.Add((cs[i], cs[j], false));
				}
			s_Contacts = contacts;
			s_LastPos = now;
			foreach (var e in events)
			{
				string msg = e.Item3 ? "OnTriggerEnter" : "OnTriggerExit";
				if (e.Item1 != null && e.Item2 != null) e.Item1.gameObject.SendMessage(msg, e.Item2, SendMessageOptions.DontRequireReceiver);
				if (e.Item1 != null && e.Item2 != null) e.Item2.gameObject.SendMessage(msg, e.Item1, SendMessageOptions.DontRequireReceiver);
			}
		}

		// Did shape a, moved by d during the step (b still), touch b on the way?
		static bool Swept(Shape a, Shape b, Vector3 d)
		{
			float len = d.magnitude;
			// A pair already touching where the step began is no entry unless still touching at its end.
			if (len == 0f || a.Moved(-d).Overlaps(b)) return false;
			Vector3 p = b.c - (a.c - d);
			float along = Mathf.Clamp(Vector3.Dot(p, d) / (len * len), 0f, 1f), reach = a.BoundRadius + b.BoundRadius;
			if ((p - d * along).sqrMagnitude > reach * reach) return false;
			float step = 0.5f * Mathf.Max(a.MinExtent, b.MinExtent);
			int steps = step > 1E-04f ? Mathf.Clamp(Mathf.CeilToInt(len / step), 1, 512) : 512;
			for (int k = 0; k < steps; k++)
				if (a.Moved(-d * (1f - (float)k / steps)).Overlaps(b)) return true;
			RaycastHit h;
			return b.Raycast(new Ray(a.c - d, d), len, null, out h) || a.Raycast(new Ray(b.c + d, -d), len, null, out h);
		}

		#endregion

		internal static bool Live(Collider c) { return c != null && c.enabled && c.gameObject.active; }

		static List<Collider> LiveColliders()
		{
			List<Collider> list = new List<Collider>();
			foreach (Object o in Object.FindObjectsOfType(typeof(Collider)))
			{
				Collider c = o as Collider;
				if (Live(c)) list.Add(c);
			}
			return list;
		}

		#region Shapes

		// A collider in world space: a sphere (c, r) or an oriented box (c, axes u[0..2], half extents h).
		internal struct Shape
		{
			public bool sphere;
			public Vector3 c, h, u0, u1, u2;
			public float r;

			public Vector3 U(int i) { return i == 0 ? u0 : (i == 1 ? u1 : u2); }
			public float MinExtent { get { return sphere ? r : Mathf.Min(h.x, Mathf.Min(h.y, h.z)); } }
			public float BoundRadius { get { return sphere ? r : h.magnitude; } }
			public Shape Moved(Vector3 d) { Shape s = this; s.c += d; return s; }

			public static Shape Of(Collider col)
			{
				Transform t = col.transform;
				Vector3 scale = Vector3.one;
				for (Transform p = t; p != null; p = p.parent) scale = Vector3.Scale(scale, p.localScale);
				Shape s = new Shape();
				Quaternion q = t.rotation;
				s.u0 = q * Vector3.right; s.u1 = q * Vector3.up; s.u2 = q * Vector3.forward;
				SphereCollider sc = col as SphereCollider;
				BoxCollider bc = col as BoxCollider;
				Vector3 center = sc != null ? sc.center : (bc != null ? bc.center : Vector3.zero);
				s.c = WorldPoint(t, center);
				Vector3 a = new Vector3(Mathf.Abs(scale.x), Mathf.Abs(scale.y), Mathf.Abs(scale.z));
				if (sc != null) { s.sphere = true; s.r = Mathf.Abs(sc.radius) * Mathf.Max(a.x, Mathf.Max(a.y, a.z)); }
				else { Vector3 size = bc != null ? bc.size : Vector3.zero; s.h = Vector3.Scale(new Vector3(Mathf.Abs(size.x), Mathf.Abs(size.y), Mathf.Abs(size.z)), a) * 0.5f; }
				return s;
			}

			static Vector3 WorldPoint(Transform t, Vector3 p)
			{
				for (; t != null; t = t.parent) p = t.localRotation * Vector3.Scale(p, t.localScale) + t.localPosition;
				return p;
			}

			Vector3 Local(Vector3 p) { p -= c; return new Vector3(Vector3.Dot(p, u0), Vector3.Dot(p, u1), Vector3.Dot(p, u2)); }

			Vector3 ClosestPoint(Vector3 p)
			{
				Vector3 l = Local(p);
				return c + u0 * Mathf.Clamp(l.x, -h.x, h.x) + u1 * Mathf.Clamp(l.y, -h.y, h.y) + u2 * Mathf.Clamp(l.z, -h.z, h.z);
			}

			public bool Overlaps(Shape o)
			{
				if (sphere && o.sphere) return (c - o.c).sqrMagnitude <= (r + o.r) * (r + o.r);
				if (sphere) return (o.ClosestPoint(c) - c).sqrMagnitude <= r * r;
				if (o.sphere) return (ClosestPoint(o.c) - o.c).sqrMagnitude <= o.r * o.r;
				Vector3 d = o.c - c;
				for (int i = 0; i < 3; i++)
				{
					if (Separated(U(i), d, o)) return false;
					if (Separated(o.U(i), d, o)) return false;
					for (int j = 0; j < 3; j++)
					{
						Vector3 ax = Vector3.Cross(U(i), o.U(j));
						if (ax.sqrMagnitude > 1E-08f && Separated(ax.normalized, d, o)) return false;
					}
				}
				return true;
			}

			float Radius(Vector3 ax) { return h.x * Mathf.Abs(Vector3.Dot(u0, ax)) + h.y * Mathf.Abs(Vector3.Dot(u1, ax)) + h.z * Mathf.Abs(Vector3.Dot(u2, ax)); }
			bool Separated(Vector3 ax, Vector3 d, Shape o) { return Mathf.Abs(Vector3.Dot(d, ax)) > Radius(ax) + o.Radius(ax) + 1E-05f; }

			// Rays starting inside a collider do not hit it (as Unity).
			public bool Raycast(Ray ray, float maxDistance, Collider col, out RaycastHit hit)
			{
				hit = default(RaycastHit);
				Vector3 dir = ray.direction;
				float t; Vector3 n;
				if (sphere)
				{
					Vector3 m = ray.origin - c;
					float b = Vector3.Dot(m, dir), cc = m.sqrMagnitude - r * r;
					if (cc <= 0f) return false;
					float disc = b * b - cc;
					if (b > 0f || disc < 0f) return false;
					t = -b - Mathf.Sqrt(disc);
					n = (ray.GetPoint(t) - c).normalized;
				}
				else
				{
					Vector3 o = Local(ray.origin), ld = Local(c + dir);
					float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity; int axis = -1; float sign = 1f;
					for (int i = 0; i < 3; i++)
					{
						if (Mathf.Abs(ld[i]) < 1E-09f) { if (Mathf.Abs(o[i]) > h[i]) return false; continue; }
						float t1 = (-h[i] - o[i]) / ld[i], t2 = (h[i] - o[i]) / ld[i], s = -1f;
						if (t1 > t2) { float tt = t1; t1 = t2; t2 = tt; s = 1f; }
						if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
						if (t2 < tmax) tmax = t2;
						if (tmin > tmax) return false;
					}
					if (axis < 0 || tmin < 0f) return false;
					t = tmin; n = U(axis) * sign;
				}
				if (t > maxDistance) return false;
				hit.m_Collider = col; hit.m_Distance = t; hit.m_Point = ray.GetPoint(t); hit.m_Normal = n;
				return true;
			}
		}

		#endregion
	}
}
