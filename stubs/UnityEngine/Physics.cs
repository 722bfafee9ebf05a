// Stand-in for the Unity 4 engine's physics and cameras, plainly: colliders are boxes around their object,
// a ray from a camera finds the nearest box it meets; each fixed step moves the bodies, sends
// OnCollisionEnter where a moving body meets a solid box and OnTriggerEnter/Stay/Exit where a trigger
// overlaps another collider; a CharacterController moves until a solid box stops it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider { get; internal set; }
	}

	public struct ContactPoint
	{
		public Vector3 point, normal;
	}

	public class Collision
	{
		public ContactPoint[] contacts { get; internal set; }
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		internal virtual Vector3 Center { get { return Vector3.zero; } }
		internal virtual Vector3 Size { get { return Vector3.one; } }

		// The box in the world, axis-aligned around the rotated box.
		internal void Bounds(out Vector3 min, out Vector3 max)
		{
			min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
			max = -min;
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = Center + Vector3.Scale(Size / 2, new Vector3((i & 1) == 0 ? -1 : 1, (i & 2) == 0 ? -1 : 1, (i & 4) == 0 ? -1 : 1));
				Vector3 w = transform.TransformPoint(corner);
				min = new Vector3(Math.Min(min.x, w.x), Math.Min(min.y, w.y), Math.Min(min.z, w.z));
				max = new Vector3(Math.Max(max.x, w.x), Math.Max(max.y, w.y), Math.Max(max.z, w.z));
			}
		}

		internal bool Overlaps(Collider other)
		{
			Vector3 a0, a1, b0, b1;
			Bounds(out a0, out a1); other.Bounds(out b0, out b1);
			const float e = 1e-4f;
			// Compares world-aligned bounds, so rotated boxes may count as overlapping where their
			// true shapes don't meet, unlike Unity. Faces that merely touch, within 1e-4, do not
			// overlap.
			return a0.x < b1.x - e && a1.x > b0.x + e && a0.y < b1.y - e && a1.y > b0.y + e && a0.z < b1.z - e && a1.z > b0.z + e;
		}

		// Meets the ray with this box in its own space, where the box is axis-aligned.
		internal bool Raycast(Ray ray, float maxDistance, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			Transform t = transform;
			Vector3 o = t.InverseTransformPoint(ray.origin), d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 min = Center - Size / 2, max = Center + Size / 2;
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			int axis = 0;
			for (int i = 0; i < 3; i++)
			{
				float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z;
				float lo = i == 0 ? min.x : i == 1 ? min.y : min.z, hi = i == 0 ? max.x : i == 1 ? max.y : max.z;
				if (Math.Abs(di) < 1e-8f) { if (oi < lo || oi > hi) return false; continue; }
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > near) { near = t1; axis = i; }
				far = Math.Min(far, t2);
			}
			if (near > far || far < 0 || near > maxDistance) return false;
			float at = Math.Max(near, 0);
			Vector3 n = axis == 0 ? Vector3.right : axis == 1 ? Vector3.up : Vector3.forward;
			float dAxis = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
			hit.point = ray.origin + ray.direction * at;
			hit.normal = (t.rotation * (dAxis > 0 ? -n : n)).normalized;
			hit.distance = at;
			hit.collider = this;
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return size; } }
	}

	public class Rigidbody : Component
	{
		public bool isKinematic;
		public bool useGravity = true;
		public Vector3 velocity;
	}

	public class CharacterController : Collider
	{
		public float height = 2;
		public float radius = 0.5f;
		public Vector3 center;
		public bool isGrounded { get; private set; }
		internal override Vector3 Center { get { return center; } }
		internal override Vector3 Size { get { return new Vector3(radius * 2, height, radius * 2); } }

		// Moves along y, then x, then z; a solid box in the way stops that part of the motion. The boxes
		// of its own body (its object and the objects under it) are not in the way.
		public void Move(Vector3 motion)
		{
			isGrounded = false;
			List<Collider> solids = Physics.Solids();
			for (int axis = 0; axis < 3; axis++)
			{
				int a = axis == 0 ? 1 : axis == 1 ? 0 : 2;
				float d = a == 0 ? motion.x : a == 1 ? motion.y : motion.z;
				if (d == 0) continue;
				Vector3 step = a == 0 ? new Vector3(d, 0, 0) : a == 1 ? new Vector3(0, d, 0) : new Vector3(0, 0, d);
				transform.position += step;
				foreach (Collider c in solids)
				{
					if (c.transform.IsChildOf(transform) || !Overlaps(c)) continue;
					Vector3 mine0, mine1, b0, b1;
					Bounds(out mine0, out mine1); c.Bounds(out b0, out b1);
					float back = d > 0 ? Get(mine1, a) - Get(b0, a) : Get(mine0, a) - Get(b1, a);
					transform.position -= a == 0 ? new Vector3(back, 0, 0) : a == 1 ? new Vector3(0, back, 0) : new Vector3(0, 0, back);
					if (a == 1 && d < 0) isGrounded = true;
				}
			}
		}

		static float Get(Vector3 v, int a) { return a == 0 ? v.x : a == 1 ? v.y : v.z; }
	}

	public sealed class Camera : Behaviour
	{
		public float fieldOfView = 60;

		public static Camera main
		{
			get
			{
				foreach (Camera c in Object.FindObjectsOfType(typeof(Camera)))
					if (c.enabled && c.tag == "MainCamera") return c;
				return null;
			}
		}

		float Focal { get { return Screen.height / 2f / (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }

		/// <summary>
		/// The ray starts at the camera's own position, where Unity's starts on the near clip
		/// plane.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			Vector3 local = new Vector3((position.x - Screen.width / 2f) / Focal, (position.y - Screen.height / 2f) / Focal, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (position - transform.position);
			return new Vector3(Screen.width / 2f + l.x / l.z * Focal, Screen.height / 2f + l.y / l.z * Focal, l.z);
		}
	}

	public static partial class Physics
	{
		static readonly HashSet<KeyValuePair<Collider, Collider>> inside = new HashSet<KeyValuePair<Collider, Collider>>();
		static readonly HashSet<KeyValuePair<Collider, Collider>> touching = new HashSet<KeyValuePair<Collider, Collider>>();
		internal static void Reset() { inside.Clear(); touching.Clear(); }

		static List<Collider> Colliders()
		{
			List<Collider> l = new List<Collider>();
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider))) if (c.enabled) l.Add(c);
			return l;
		}
		internal static List<Collider> Solids() { return Colliders().FindAll(c => !c.isTrigger); }

		// One fixed step: bodies fall and fly, then meet solid boxes, then triggers see what is in them.
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			List<Collider> solids = Solids();
			foreach (Rigidbody rb in Object.FindObjectsOfType(typeof(Rigidbody)))
			{
				if (rb.isKinematic) continue;
				if (rb.useGravity) rb.velocity += gravity * dt;
				Vector3 before = rb.transform.position;
				rb.transform.position += rb.velocity * dt;
				Collider mine = rb.collider;
				if (mine == null || !mine.enabled || mine.isTrigger) continue;
				foreach (Collider other in solids)
				{
					KeyValuePair<Collider, Collider> pair = new KeyValuePair<Collider, Collider>(mine, other);
					if (other.gameObject == rb.gameObject || !mine.Overlaps(other)) { touching.Remove(pair); continue; }
					if (!touching.Add(pair)) continue;
					Vector3 b0, b1;
					other.Bounds(out b0, out b1);
					Vector3 p = before;
					Vector3 point = new Vector3(Mathf.Clamp(p.x, b0.x, b1.x), Mathf.Clamp(p.y, b0.y, b1.y), Mathf.Clamp(p.z, b0.z, b1.z));
					Vector3 normal = (p - point).sqrMagnitude > 1e-8f ? (p - point).normalized : -rb.velocity.normalized;
					rb.transform.position = before;
					rb.velocity = Vector3.zero;
					Collision hit = new Collision { contacts = new[] { new ContactPoint { point = point, normal = normal } } };
					// Only the moving body's object hears OnCollisionEnter, and no Stay or Exit
					// follows. Unity also tells the object it hit.
					rb.gameObject.SendMessage("OnCollisionEnter", hit, SendMessageOptions.DontRequireReceiver);
					break;
				}
			}
			HashSet<KeyValuePair<Collider, Collider>> now = new HashSet<KeyValuePair<Collider, Collider>>();
			List<Collider> all = Colliders();
			// Trigger pairs form whether or not either side has a Rigidbody, unlike Unity, which
			// sends trigger messages only when one of the pair has one.
			foreach (Collider t in all)
				if (t.isTrigger)
					foreach (Collider c in all)
						if (c != t && c.gameObject != t.gameObject && t.Overlaps(c)) now.Add(new KeyValuePair<Collider, Collider>(t, c));
			foreach (KeyValuePair<Collider, Collider> pair in now)
				Tell(pair, inside.Contains(pair) ? "OnTriggerStay" : "OnTriggerEnter");
			foreach (KeyValuePair<Collider, Collider> pair in inside)
				if (!now.Contains(pair) && pair.Key && pair.Value) Tell(pair, "OnTriggerExit");
			inside.Clear();
			inside.UnionWith(now);
		}

		// Both the trigger and the collider in it hear of it, each given the other.
		static void Tell(KeyValuePair<Collider, Collider> pair, string message)
		{
			if (pair.Key && pair.Value) pair.Key.gameObject.SendMessage(message, pair.Value, SendMessageOptions.DontRequireReceiver);
			if (pair.Key && pair.Value) pair.Value.gameObject.SendMessage(message, pair.Key, SendMessageOptions.DontRequireReceiver);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = default(RaycastHit);
			bool found = false;
			foreach (Collider c in Object.FindObjectsOfType(typeof(Collider)))
			{
				RaycastHit h;
				if (c.enabled && c.Raycast(ray, distance, out h) && (!found || h.distance < hitInfo.distance)) { hitInfo = h; found = true; }
			}
			return found;
		}
	}
}
