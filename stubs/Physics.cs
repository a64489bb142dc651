// Stand-in for the Unity engine (UnityEngine): box colliders and ray tests, cameras, rigid bodies,
// wheels and collisions.
using System;
using System.Linq;

namespace UnityEngine
{
	/// <summary>A box of the given size around the object's position.</summary>
	public class Collider : Component
	{
		public Vector3 size = new Vector3(1, 1, 1);
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity);
		}

		/// <summary>
		/// The nearest collider of an active object that the ray enters within distance. As in
		/// the engine, a collider that the ray starts inside is not hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance)
		{
			hitInfo = new RaycastHit();
			Vector3 d = ray.direction * (1f / ray.direction.magnitude);
			foreach (Collider box in Engine.Active<Collider>())
			{
				Vector3 low = box.transform.position - box.size * 0.5f, high = box.transform.position + box.size * 0.5f;
				float near = float.NegativeInfinity, far = float.PositiveInfinity;
				for (int i = 0; i < 3; i++)
				{
					if (d[i] == 0)
					{
						if (ray.origin[i] < low[i] || ray.origin[i] > high[i])
							far = float.NegativeInfinity;
						continue;
					}
					float t1 = (low[i] - ray.origin[i]) / d[i], t2 = (high[i] - ray.origin[i]) / d[i];
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near >= 0 && near <= far && near <= distance && (hitInfo.collider == null || near < hitInfo.distance))
					hitInfo = new RaycastHit { collider = box, distance = near };
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;

		/// <summary>The first camera of an active object tagged MainCamera.</summary>
		public static Camera main
		{
			get { return Engine.Active<Camera>().FirstOrDefault(c => c.tag == "MainCamera"); }
		}

		/// <summary>A plain view: along +z from the camera's position, one world unit per screen unit.</summary>
		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position + new Vector3(position.x, position.y, 0), new Vector3(0, 0, 1));
		}
	}

	/// <summary>Keeps what it is given: the sums of the forces and of the torques about the centre of mass.</summary>
	public class Rigidbody : Component
	{
		public Vector3 centerOfMass;
		public Vector3 velocity;
		public Vector3 force;
		public Vector3 torque;

		public void AddForce(float x, float y, float z)
		{
			force += new Vector3(x, y, z);
		}

		public void AddTorque(float x, float y, float z)
		{
			torque += new Vector3(x, y, z);
		}

		public void AddForceAtPosition(Vector3 force, Vector3 position)
		{
			this.force += force;
			torque += Vector3.Cross(position - (transform.position + centerOfMass), force);
		}
	}

	/// <summary>The host sets isGrounded and rpm; the scripts set the torques.</summary>
	public class WheelCollider : Component
	{
		public bool isGrounded;
		public float rpm;
		public float motorTorque;
		public float brakeTorque;
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
	}
}
