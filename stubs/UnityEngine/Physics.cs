// Stand-in for the Unity engine (not Unity itself): plain physics, not a physics engine. Rigidbodies
// with sphere colliders fall under gravity in fixed steps and bounce off box colliders; contacts
// send OnCollisionEnter/OnCollisionStay, triggers send OnTriggerEnter, and rays hit the nearest
// active collider. Boxes are axis-aligned: rotation is not applied to colliders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		/// <summary>Share of the speed into a surface that a bounce keeps.</summary>
		public static float bounce = 0.8f;

		static List<Collider> Active()
		{
			return Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Collider>().Where(c => c.enabled).ToList();
		}

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float best = maxDistance;
			foreach (Collider c in Active())
			{
				float t;
				if (c.Ray(ray, out t) && t <= best) { best = t; hit.collider = c; hit.distance = t; hit.point = ray.origin + ray.direction * t; }
			}
			return hit.collider != null;
		}

		internal static void Step(float dt)
		{
			List<Collider> all = Active();
			foreach (Rigidbody rb in Host.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Rigidbody>().ToList())
			{
				if (rb.isKinematic || rb.destroyed) continue;
				SphereCollider me = rb.GetComponent<SphereCollider>();
				Vector3 acc = rb.force / rb.mass + (rb.useGravity ? gravity : Vector3.zero);
				rb.force = Vector3.zero;
				float r = me == null ? 0.05f : me.worldRadius;
				int n = System.Math.Max(1, (int)System.Math.Ceiling(rb.velocity.magnitude * dt / r));
				if (n > 40) n = 40;
				float h = dt / n;
				var touching = new HashSet<Collider>();
				var inside = new HashSet<Collider>();
				for (int i = 0; i < n && !rb.isKinematic && !rb.destroyed; i++)
				{
					Transform t = rb.transform;
					t.position = t.position + rb.velocity * h + acc * (0.5f * h * h);
					rb.velocity = rb.velocity + acc * h;
					if (me == null) continue;
					foreach (Collider c in all)
					{
						// Only box colliders are tested, so two moving spheres pass through each
						// other. Unity collides any pair of non-trigger colliders.
						BoxCollider box = c as BoxCollider;
						if (box == null || c.gameObject == rb.gameObject || c.destroyed) continue;
						Vector3 centre = me.worldCentre, normal;
						float depth;
						if (!box.Touch(centre, r + 0.005f, out normal, out depth)) continue;
						if (c.isTrigger) { inside.Add(c); continue; }
						touching.Add(c);
						if (depth > 0.005f) t.position = t.position + normal * (depth - 0.005f);
						float vn = Vector3.Dot(rb.velocity, normal);
						if (vn < 0) rb.velocity = rb.velocity - normal * (vn * (vn < -0.5f ? 1 + bounce : 1));
					}
				}
				foreach (Collider c in touching.ToList())
				{
					string m = rb.contacts.Contains(c) ? "OnCollisionStay" : "OnCollisionEnter";
					if (!c.gameObject.activeInHierarchy || rb.destroyed) continue;
					rb.gameObject.SendMessage(m, new Collision(c));
					if (me != null) c.gameObject.SendMessage(m, new Collision(me));
				}
				// Only entering a trigger sends a message. Unity also sends OnTriggerStay and
				// OnTriggerExit, and OnCollisionExit when a contact ends, none of which this step
				// sends.
				foreach (Collider c in inside.Where(c => !rb.triggers.Contains(c)).ToList())
				{
					if (!c.gameObject.activeInHierarchy || rb.destroyed) continue;
					c.gameObject.SendMessage("OnTriggerEnter", me);
					rb.gameObject.SendMessage("OnTriggerEnter", c);
				}
				rb.contacts = touching;
				rb.triggers = inside;
			}
		}
	}

	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		bool kinematic;
		internal Vector3 force;
		internal HashSet<Collider> contacts = new HashSet<Collider>(), triggers = new HashSet<Collider>();

		/// <summary>A kinematic body is moved only by its transform, and setting it stops the body.</summary>
		public bool isKinematic
		{
			get { return kinematic; }
			set { kinematic = value; if (value) { velocity = Vector3.zero; contacts.Clear(); triggers.Clear(); } }
		}
		public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.Force) force = force + f;
			else if (mode == ForceMode.Acceleration) force = force + f * mass;
			else if (mode == ForceMode.Impulse) velocity = velocity + f / mass;
			else velocity = velocity + f;
		}
		/// <summary>
		/// Adds torque divided by mass straight to angularVelocity, which the step never reads, so
		/// nothing turns. Unity applies torque through the body's inertia tensor and rotates it.
		/// </summary>
		public void AddTorque(Vector3 t) { angularVelocity = angularVelocity + t / mass; }
		internal override Component Clone()
		{
			Rigidbody r = (Rigidbody)base.Clone();
			r.contacts = new HashSet<Collider>();
			r.triggers = new HashSet<Collider>();
			return r;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		bool on = true;
		public bool enabled { get { return on; } set { on = value; } }
		internal virtual bool Ray(Ray ray, out float t) { t = 0; return false; }
	}

	/// <summary>An axis-aligned box of size around the object's position plus centre, both scaled by the object's scale.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public Vector3 size = Vector3.one;

		void Bounds(out Vector3 min, out Vector3 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 c = transform.position + Vector3.Scale(s, center);
			Vector3 e = Vector3.Scale(s, size) * 0.5f;
			e = new Vector3(Mathf.Abs(e.x), Mathf.Abs(e.y), Mathf.Abs(e.z));
			min = c - e;
			max = c + e;
		}

		/// <summary>Whether a sphere overlaps the box; normal points out of the box towards the sphere.</summary>
		internal bool Touch(Vector3 p, float r, out Vector3 normal, out float depth)
		{
			Vector3 min, max;
			Bounds(out min, out max);
			Vector3 q = new Vector3(Mathf.Clamp(p.x, min.x, max.x), Mathf.Clamp(p.y, min.y, max.y), Mathf.Clamp(p.z, min.z, max.z));
			Vector3 d = p - q;
			float dist = d.magnitude;
			if (dist > 1e-6f)
			{
				normal = d / dist;
				depth = r - dist;
				return dist < r;
			}
			// The centre is inside: leave by the nearest face.
			float[] gaps = { p.x - min.x, max.x - p.x, p.y - min.y, max.y - p.y, p.z - min.z, max.z - p.z };
			Vector3[] dirs = { -Vector3.right, Vector3.right, -Vector3.up, Vector3.up, -Vector3.forward, Vector3.forward };
			int k = 0;
			for (int i = 1; i < 6; i++) if (gaps[i] < gaps[k]) k = i;
			normal = dirs[k];
			depth = r + gaps[k];
			return true;
		}

		internal override bool Ray(Ray ray, out float t)
		{
			Vector3 min, max;
			Bounds(out min, out max);
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			t = 0;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) return false; continue; }
				float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
				if (a > b) { float x = a; a = b; b = x; }
				near = Mathf.Max(near, a);
				far = Mathf.Min(far, b);
			}
			// A ray that starts inside a collider does not hit it, as in Unity.
			if (near > far || near < 0) return false;
			t = near;
			return true;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center = Vector3.zero;
		public float radius = 0.5f;
		internal Vector3 worldCentre { get { return transform.position + Vector3.Scale(transform.lossyScale, center); } }
		internal float worldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
		internal override bool Ray(Ray ray, out float t)
		{
			Vector3 m = ray.origin - worldCentre;
			float b = Vector3.Dot(m, ray.direction), c = Vector3.Dot(m, m) - worldRadius * worldRadius;
			float disc = b * b - c;
			t = -b - Mathf.Sqrt(Mathf.Max(disc, 0));
			return c > 0 && disc >= 0 && t >= 0;
		}
	}

	public class Collision
	{
		public Collider collider { get; private set; }
		public Transform transform { get { return collider.transform; } }
		internal Collision(Collider other) { collider = other; }
	}
}
