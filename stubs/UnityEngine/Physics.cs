// Stand-in for the game engine's cameras and physics (not the engine): boxes are axis-aligned (rotation is ignored), and a screen point is an offset from the camera's position.
using System.Linq;

namespace UnityEngine {
	public class Camera : Behaviour {
		/// <summary>
		/// The active camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
				return go ? go.GetComponent<Camera>() : null;
			}
		}

		/// <summary>
		/// The ray along the camera's forward from its position moved by the screen point's x and y.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(transform.position + transform.rotation * new Vector3(position.x, position.y, 0), transform.forward);
		}
	}

	public class Collider : Component {
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider {
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds {
			get {
				Vector3 s = transform.localScale;
				return new Bounds(transform.position + center, new Vector3(size.x * s.x, size.y * s.y, size.z * s.z));
			}
		}
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public class Collision {
		public GameObject gameObject;
	}

	/// <summary>
	/// A force acts over one physics step (0.02 s) on a unit mass.
	/// </summary>
	public class Rigidbody : Component {
		internal const float step = 0.02f;
		public Vector3 velocity;

		public void AddForce(Vector3 force) {
			velocity += force * step;
		}

		/// <summary>
		/// Pushes away from the point, weaker with distance and not at all past the radius; upwardsModifier adds lift.
		/// </summary>
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier) {
			Vector3 away = transform.position - explosionPosition;
			float distance = away.magnitude;
			if (distance > explosionRadius) return;
			away.y += upwardsModifier;
			velocity += away.normalized * (explosionForce * (1 - distance / explosionRadius) * step);
		}
	}

	public static class Physics {
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) {
			return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance);
		}

		/// <summary>
		/// The nearest enabled collider of an active object that the ray meets within maxDistance; none that holds the ray's start.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit();
			float nearest = maxDistance, distance;
			foreach (Collider c in Colliders())
				if (c.bounds.Distance(origin) > 0 && c.bounds.IntersectRay(origin, direction.normalized, out distance) && distance <= nearest) {
					nearest = distance;
					hitInfo.collider = c;
				}
			return hitInfo.collider != null;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius) {
			return Colliders().Where(c => c.bounds.Distance(position) <= radius).ToArray();
		}

		static Collider[] Colliders() {
			return Engine.Live<Collider>().Where(c => c.enabled).ToArray();
		}
	}
}
