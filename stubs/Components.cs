// Stand-in for the game engine's built-in components (UnityEngine): GUI textures, cameras, sound, colliders, bodies, physics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class Font : Object { }

	public class GUIElement : Behaviour
	{
		public Rect pixelInset;

		/// <summary>Screen pixels, y up: the viewport position times the screen plus the inset.</summary>
		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}

		public bool HitTest(Vector3 screenPosition) => GetScreenRect().Contains(screenPosition);
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
	}

	public class AudioSource : Behaviour
	{
		public void Play() => Debug.Log("sound " + name);
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public float farClipPlane = 1000;

		/// <summary>The first active camera.</summary>
		public static Camera main => Engine.Live<Camera>().FirstOrDefault();

		float TanHalf => (float)Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
		static float Aspect => (float)Screen.width / Screen.height;

		public Ray ScreenPointToRay(Vector3 p)
		{
			Vector3 local = new Vector3((2 * p.x / Screen.width - 1) * TanHalf * Aspect, (2 * p.y / Screen.height - 1) * TanHalf, 1);
			return new Ray(transform.position, transform.rotation * local);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			return new Vector3((v.x / (v.z * TanHalf * Aspect) + 1) / 2 * Screen.width, (v.y / (v.z * TanHalf) + 1) / 2 * Screen.height, v.z);
		}
	}

	/// <summary>An axis-aligned box at the object's position, its size the object's scale.</summary>
	public class Collider : Component
	{
		public bool isTrigger;

		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t; t = t.parent) if (t.gameObject.rigidbody) return t.gameObject.rigidbody;
				return null;
			}
		}

		internal Vector3 Min => transform.position - Half;
		internal Vector3 Max => transform.position + Half;
		Vector3 Half => new Vector3(Math.Abs(transform.localScale.x), Math.Abs(transform.localScale.y), Math.Abs(transform.localScale.z)) / 2;
	}

	public class BoxCollider : Collider { }

	public class WheelCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float motorTorque, brakeTorque, steerAngle, rpm;
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public float drag;
		public bool isKinematic;
		public Vector3 velocity;

		public void AddForce(float x, float y, float z) => velocity += new Vector3(x, y, z) / mass;
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject => collider.gameObject;
		public Transform transform => collider.transform;
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
		public Collider collider;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		/// <summary>Distance between the front and back axles that steering turns about.</summary>
		const float wheelBase = 4;
		internal static readonly HashSet<(Collider, Collider)> contacts = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Boxes => Engine.Live<Collider>().Where(c => !(c is WheelCollider));

		public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.MaxValue);
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance) => Raycast(ray.origin, ray.direction, out hit, maxDistance);

		/// <summary>The nearest solid box that the ray enters within the distance; a ray from inside a box ignores it.</summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit { distance = maxDistance };
			direction = direction.normalized;
			foreach (Collider c in Boxes.Where(c => !c.isTrigger))
			{
				float near = float.MinValue, far = float.MaxValue;
				float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
				float[] min = { c.Min.x, c.Min.y, c.Min.z }, max = { c.Max.x, c.Max.y, c.Max.z };
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(d[i]) < 1e-9f)
					{
						if (o[i] < min[i] || o[i] > max[i]) far = float.MinValue;
						continue;
					}
					float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && near <= hit.distance)
					hit = new RaycastHit { distance = near, point = origin + direction * near, collider = c };
			}
			return hit.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 center, float radius) => Boxes.Where(c =>
		{
			Vector3 nearest = new Vector3(Mathf.Clamp(center.x, c.Min.x, c.Max.x), Mathf.Clamp(center.y, c.Min.y, c.Max.y), Mathf.Clamp(center.z, c.Min.z, c.Max.z));
			return Vector3.Distance(nearest, center) <= radius;
		}).ToArray();

		/// <summary>Moves the bodies that aren't kinematic, then sends the contacts that began.</summary>
		internal static void Step()
		{
			float dt = Time.deltaTime;
			if (dt <= 0) return;
			foreach (Rigidbody body in Engine.Live<Rigidbody>().Where(b => !b.isKinematic)) Move(body, dt);
			List<Collider> boxes = Boxes.ToList();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					Collider a = boxes[i], b = boxes[j];
					if (a.attachedRigidbody == b.attachedRigidbody || !Overlap(a, b)) continue;
					now.Add((a, b));
					if (contacts.Contains((a, b))) continue;
					Touch(a, b);
					Touch(b, a);
				}
			contacts.Clear();
			contacts.UnionWith(now);
		}

		static bool Overlap(Collider a, Collider b) =>
			a.Min.x < b.Max.x && b.Min.x < a.Max.x && a.Min.y < b.Max.y && b.Min.y < a.Max.y && a.Min.z < b.Max.z && b.Min.z < a.Max.z;

		static void Touch(Collider self, Collider other)
		{
			bool trigger = self.isTrigger || other.isTrigger;
			object arg = trigger ? (object)other : new Collision { collider = other };
			string callback = trigger ? "OnTriggerEnter" : "OnCollisionEnter";
			Engine.Send(self.gameObject, callback, arg);
			GameObject body = self.attachedRigidbody?.gameObject;
			if (body && body != self.gameObject) Engine.Send(body, callback, arg);
		}

		/// <summary>Motor torque pushes along the forward axis, brake torque and drag slow, steered wheels turn it by its speed.</summary>
		static void Move(Rigidbody body, float dt)
		{
			Transform t = body.transform;
			WheelCollider[] wheels = body.gameObject.Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<WheelCollider>()).ToArray();
			if (wheels.Length > 0)
			{
				float speed = Vector3.Dot(body.velocity, t.forward), push = 0, brake = 0, steer = 0;
				foreach (WheelCollider w in wheels)
				{
					push += w.motorTorque / w.radius;
					brake += w.brakeTorque / w.radius;
					if (Math.Abs(w.steerAngle) > Math.Abs(steer)) steer = w.steerAngle;
				}
				speed += push / body.mass * dt;
				float slow = brake / body.mass * dt;
				speed = Math.Abs(speed) <= slow ? 0 : speed - Math.Sign(speed) * slow;
				t.rotation = Quaternion.Euler(0, steer * speed * dt / wheelBase, 0) * t.rotation;
				body.velocity = t.forward * speed;
				foreach (WheelCollider w in wheels) w.rpm = speed / (2 * Mathf.PI * w.radius) * 60;
			}
			body.velocity = body.velocity * Mathf.Max(0, 1 - body.drag * dt);
			t.position += body.velocity * dt;
		}
	}
}
