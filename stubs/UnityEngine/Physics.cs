// Stand-in for the Unity engine's physics and camera (no engine here): box bounds, triggers, raycasts,
// rigidbodies integrated each frame, and a perspective camera's projection.
using System;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	/// <summary>Bounds: the size times the object's scale, at its position.</summary>
	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.position, Vector3.Scale(size, transform.localScale)); } }
	}

	public class MeshCollider : Collider
	{
		public Mesh sharedMesh;
	}

	public class BoxCollider2D : Behaviour
	{
		public Vector2 center;
		public Vector2 size = new Vector2(1, 1);
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		Vector3 force;

		public void AddForceAtPosition(Vector3 force, Vector3 position) { this.force += force; }

		internal void Step(float dt)
		{
			velocity += (Physics.gravity + force) * dt;
			force = Vector3.zero;
			transform.position += velocity * dt;
		}
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		/// <summary>The nearest box collider on the layer mask that the ray crosses.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit { distance = float.PositiveInfinity };
			foreach (BoxCollider box in Host.Live<BoxCollider>().Where(b => ((1 << b.gameObject.layer) & layerMask) != 0))
			{
				float t = Enter(ray, box.bounds);
				if (t <= maxDistance && t < hit.distance)
					hit = new RaycastHit { collider = box, distance = t, point = ray.GetPoint(t) };
			}
			return hit.collider != null;
		}

		/// <summary>Where the ray enters the box, or infinity where it misses.</summary>
		static float Enter(Ray ray, Bounds b)
		{
			float near = 0, far = float.PositiveInfinity;
			float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
			float[] lo = { b.min.x, b.min.y, b.min.z }, hi = { b.max.x, b.max.y, b.max.z };
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) return float.PositiveInfinity;
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			return near <= far ? near : float.PositiveInfinity;
		}
	}

	/// <summary>
	/// A perspective camera (60 degrees, the screen's aspect unless set) looking along its transform's z.
	/// Screen points have y from the bottom; a world point's screen z is its depth.
	/// </summary>
	public class Camera : Behaviour
	{
		float fixedAspect;
		public float aspect
		{
			get { return fixedAspect > 0 ? fixedAspect : (float)Screen.width / Screen.height; }
			set { fixedAspect = value; }
		}

		/// <summary>The tangent of half the field of view of 60 degrees.</summary>
		static float TanHalf { get { return (float)Math.Tan(Math.PI / 6); } }

		/// <summary>The direction in camera space, at depth 1, through a screen point.</summary>
		Vector3 Through(Vector3 p)
		{
			return new Vector3((p.x / Screen.width * 2 - 1) * TanHalf * aspect, (p.y / Screen.height * 2 - 1) * TanHalf, 1);
		}

		public Ray ScreenPointToRay(Vector3 position)
		{
			return new Ray(transform.position, transform.rotation * Through(position));
		}

		public Vector3 ScreenToWorldPoint(Vector3 position)
		{
			return transform.position + transform.rotation * (Through(position) * position.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 position)
		{
			Vector3 p = transform.rotation.Undo(position - transform.position);
			return new Vector3((p.x / (p.z * TanHalf * aspect) + 1) / 2 * Screen.width, (p.y / (p.z * TanHalf) + 1) / 2 * Screen.height, p.z);
		}
	}
}
