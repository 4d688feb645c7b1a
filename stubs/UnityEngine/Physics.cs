// Engine stand-in (Unity 4's UnityEngine): plain physics (bodies, colliders, wheels, contacts, rays) and cameras.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, centerOfMass;
		public bool isKinematic, useGravity = true;
		public float mass = 1;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			// The change goes into velocity at once. Unity adds forces to the body at the next
			// physics step, and its ForceMode also has Acceleration and VelocityChange, which this
			// stub lacks.
			velocity += mode == ForceMode.Impulse ? force / mass : force / mass * Time.fixedDeltaTime;
		}
		public void AddExplosionForce(float force, Vector3 position, float radius)
		{
			Vector3 d = transform.position - position;
			float falloff = radius > 0 ? Mathf.Clamp01(1 - d.magnitude / radius) : 1;
			AddForce((d.sqrMagnitude > 0 ? d.normalized : Vector3.up) * force * falloff);
		}
	}

	public class Collider : Behaviour
	{
		public bool isTrigger;
		public Vector3 center;
		internal Vector3 lastCenter;
		internal bool seen;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody) return t.rigidbody;
				return null;
			}
		}
		internal Vector3 worldCenter { get { return transform.TransformPoint(center); } }
		internal virtual Vector3 halfSize
		{
			get
			{
				Vector3 s = Vector3.one;
				for (Transform t = transform; t != null; t = t.parent) s = Vector3.Scale(s, t.localScale);
				return new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) * 0.5f;
			}
		}
		internal virtual bool IsSphere { get { return false; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 halfSize { get { return Vector3.Scale(base.halfSize, size); } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override Vector3 halfSize { get { float r = radius * base.halfSize.x * 2; return new Vector3(r, r, r); } }
		internal override bool IsSphere { get { return true; } }
	}

	public class CharacterController : Collider
	{
		public float radius = 0.5f, height = 2;
		internal override Vector3 halfSize { get { return new Vector3(radius, height / 2, radius); } }
		/// <summary>
		/// The transform is moved by the full motion with no collision or sliding. In Unity, Move
		/// stops at colliders and returns CollisionFlags.
		/// </summary>
		public void Move(Vector3 motion) { transform.position += motion; }
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.4f, suspensionDistance = 0.3f;
		public float motorTorque, brakeTorque, steerAngle;
		public float rpm { get; internal set; }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
		public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		static readonly HashSet<Tuple<Collider, Collider>> touching = new HashSet<Tuple<Collider, Collider>>();

		static List<Collider> Colliders()
		{
			List<Collider> all = new List<Collider>();
			foreach (GameObject go in Runtime.objects)
				if (go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c is Collider && !(c is WheelCollider) && ((Collider)c).enabled && !c.destroyed) all.Add((Collider)c);
			return all;
		}

		static bool Overlap(Collider a, Vector3 ca, Collider b)
		{
			Vector3 cb = b.worldCenter, ha = a.halfSize, hb = b.halfSize;
			if (a.IsSphere && b.IsSphere) return (ca - cb).magnitude <= ha.x + hb.x;
			if (a.IsSphere || b.IsSphere)
			{
				Vector3 sc = a.IsSphere ? ca : cb, bc = a.IsSphere ? cb : ca, bh = a.IsSphere ? hb : ha;
				float r = a.IsSphere ? ha.x : hb.x;
				Vector3 p = new Vector3(Mathf.Clamp(sc.x, bc.x - bh.x, bc.x + bh.x), Mathf.Clamp(sc.y, bc.y - bh.y, bc.y + bh.y), Mathf.Clamp(sc.z, bc.z - bh.z, bc.z + bh.z));
				return (p - sc).magnitude <= r;
			}
			return Math.Abs(ca.x - cb.x) <= ha.x + hb.x && Math.Abs(ca.y - cb.y) <= ha.y + hb.y && Math.Abs(ca.z - cb.z) <= ha.z + hb.z;
		}

		/// <summary>Tests along the way a collider came since the last step, so nothing fast passes through.</summary>
		static bool Swept(Collider a, Collider b)
		{
			Vector3 from = a.seen ? a.lastCenter : a.worldCenter, to = a.worldCenter;
			Vector3 h = a.halfSize;
			float step = Math.Max(0.05f, Math.Min(h.x, Math.Min(h.y, h.z)));
			int n = Math.Min(200, (int)Math.Ceiling((to - from).magnitude / step));
			for (int i = 0; i <= n; i++)
				if (Overlap(a, n == 0 ? to : Vector3.Lerp(from, to, (float)i / n), b)) return true;
			return false;
		}

		static void Deliver(Collider self, string message, object arg)
		{
			List<GameObject> targets = new List<GameObject> { self.gameObject };
			Rigidbody rb = self.attachedRigidbody;
			if (rb != null && rb.gameObject != self.gameObject) targets.Add(rb.gameObject);
			foreach (GameObject go in targets)
				if (go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && ((MonoBehaviour)c).awoken) Runtime.Send((MonoBehaviour)c, message, arg);
		}

		static bool Moves(Collider c) { return c.attachedRigidbody != null || c is CharacterController; }

		internal static void Simulate(float dt)
		{
			List<Collider> all = Colliders();
			foreach (GameObject go in Runtime.objects.ToArray())
			{
				Rigidbody rb = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
				if (rb == null || rb.isKinematic) continue;
				List<WheelCollider> wheels = new List<WheelCollider>();
				foreach (WheelCollider w in go.GetComponentsInChildren<WheelCollider>())
					if (w.enabled && w.gameObject.activeInHierarchy) wheels.Add(w);
				if (wheels.Count == 0 || !Drive(rb, wheels, dt, all))
				{
					if (rb.useGravity) rb.velocity += gravity * dt;
					if (rb.angularVelocity.sqrMagnitude > 0)
						rb.transform.rotation = Quaternion.Euler(rb.angularVelocity * (dt * Mathf.Rad2Deg)) * rb.transform.rotation;
				}
				rb.transform.position += rb.velocity * dt;
			}
			// Overlaps only raise OnCollisionEnter, OnTriggerEnter and OnTriggerExit. Bodies are
			// not pushed apart, and no OnCollisionStay, OnCollisionExit or OnTriggerStay is sent,
			// unlike Unity.
			HashSet<Tuple<Collider, Collider>> now = new HashSet<Tuple<Collider, Collider>>();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
				{
					Collider a = all[i], b = all[j];
					if (!Moves(a) && !Moves(b)) continue;
					if (a.attachedRigidbody != null && a.attachedRigidbody == b.attachedRigidbody) continue;
					if (!Swept(a, b) && !Swept(b, a)) continue;
					Tuple<Collider, Collider> key = Tuple.Create(a, b);
					now.Add(key);
					if (touching.Contains(key)) continue;
					if (a.isTrigger || b.isTrigger)
					{
						Deliver(a, "OnTriggerEnter", b);
						Deliver(b, "OnTriggerEnter", a);
					}
					else
					{
						Deliver(a, "OnCollisionEnter", new Collision { collider = b });
						Deliver(b, "OnCollisionEnter", new Collision { collider = a });
					}
				}
			foreach (Tuple<Collider, Collider> key in touching)
				if (!now.Contains(key) && (key.Item1.isTrigger || key.Item2.isTrigger) && all.Contains(key.Item1) && all.Contains(key.Item2))
				{
					Deliver(key.Item1, "OnTriggerExit", key.Item2);
					Deliver(key.Item2, "OnTriggerExit", key.Item1);
				}
			touching.Clear();
			touching.UnionWith(now);
			foreach (Collider c in all) { c.lastCenter = c.worldCenter; c.seen = true; }
		}

		/// <summary>A body on wheels: driven and braked along its heading, turned by the steered wheels, held on the ground.</summary>
		static bool Drive(Rigidbody rb, List<WheelCollider> wheels, float dt, List<Collider> all)
		{
			Transform body = rb.transform;
			float force = 0, brake = 0, steer = 0, front = -1e9f, back = 1e9f, lift = -1e9f;
			int grounded = 0, steered = 0;
			foreach (WheelCollider w in wheels)
			{
				RaycastHit hit;
				float z = body.InverseTransformPoint(w.transform.position).z;
				front = Math.Max(front, z);
				back = Math.Min(back, z);
				if (w.steerAngle != 0) { steer += w.steerAngle; steered++; }
				if (!Cast(new Ray(w.transform.position, -Vector3.up), out hit, w.radius + w.suspensionDistance, rb, all)) continue;
				grounded++;
				force += w.motorTorque / w.radius;
				brake += w.brakeTorque / w.radius;
				lift = Math.Max(lift, w.radius - hit.distance);
			}
			if (grounded == 0) return false;
			Vector3 heading = body.forward;
			heading.y = 0;
			heading = heading.normalized;
			float v = Vector3.Dot(rb.velocity, heading);
			v += force / rb.mass * dt;
			float slow = brake / rb.mass * dt + (0.004f * v * v + 0.2f) * dt;
			v = Math.Abs(v) <= slow ? 0 : v - Math.Sign(v) * slow;
			float wheelbase = Math.Max(1, front - back);
			if (steered > 0)
				body.rotation = Quaternion.Euler(0, v * (float)Math.Tan(steer / steered * Mathf.Deg2Rad) / wheelbase * Mathf.Rad2Deg * dt, 0) * body.rotation;
			heading = body.forward;
			heading.y = 0;
			rb.velocity = heading.normalized * v;
			rb.angularVelocity = Vector3.zero;
			body.position += Vector3.up * lift;
			foreach (WheelCollider w in wheels) w.rpm = v / (2 * (float)Math.PI * w.radius) * 60;
			return true;
		}

		static bool Cast(Ray ray, out RaycastHit best, float maxDistance, Rigidbody ignore, List<Collider> colliders)
		{
			best = new RaycastHit { distance = float.MaxValue };
			foreach (Collider c in colliders)
			{
				if (ignore != null && (c.isTrigger || c.attachedRigidbody == ignore)) continue;
				float d;
				if (!Hit(c, ray, out d) || d > maxDistance || d >= best.distance) continue;
				// The normal points from the collider's center to the hit point, so on a box it is
				// not the face normal that Unity reports.
				best = new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d), normal = (ray.GetPoint(d) - c.worldCenter).normalized };
			}
			return best.collider != null;
		}

		static bool Hit(Collider c, Ray ray, out float d)
		{
			Vector3 o = ray.origin - c.worldCenter, h = c.halfSize, dir = ray.direction;
			d = 0;
			if (c.IsSphere)
			{
				float b = Vector3.Dot(o, dir), q = o.sqrMagnitude - h.x * h.x, disc = b * b - q;
				if (disc < 0 || q < 0) return false;
				d = -b - (float)Math.Sqrt(disc);
				return d >= 0;
			}
			float near = float.MinValue, far = float.MaxValue;
			float[] os = { o.x, o.y, o.z }, ds = { dir.x, dir.y, dir.z }, hs = { h.x, h.y, h.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f) { if (Math.Abs(os[i]) > hs[i]) return false; continue; }
				float t1 = (-hs[i] - os[i]) / ds[i], t2 = (hs[i] - os[i]) / ds[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			d = near;
			return near <= far && near >= 0;
		}

		public static bool Raycast(Ray ray, out RaycastHit hit) { return Cast(ray, out hit, float.MaxValue, null, Colliders()); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance) { return Cast(ray, out hit, distance, null, Colliders()); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Cast(new Ray(origin, direction), out hit, distance, null, Colliders()); }
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main
		{
			get
			{
				// This falls back to the first enabled camera of any tag. Unity's Camera.main
				// gives null when no enabled camera is tagged MainCamera.
				Camera any = null;
				foreach (Camera c in Object.FindObjectsOfType(typeof(Camera)))
				{
					if (!c.enabled) continue;
					if (c.tag == "MainCamera") return c;
					if (any == null) any = c;
				}
				return any;
			}
		}
		float tanHalf { get { return (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2); } }
		float aspect { get { return (float)Screen.width / Screen.height; } }
		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 local = new Vector3((p.x / Screen.width * 2 - 1) * tanHalf * aspect, (p.y / Screen.height * 2 - 1) * tanHalf, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 l = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((l.x / (l.z * tanHalf * aspect) + 1) / 2 * Screen.width, (l.y / (l.z * tanHalf) + 1) / 2 * Screen.height, l.z);
		}
	}
}
