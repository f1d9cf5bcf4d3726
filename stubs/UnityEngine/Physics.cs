// Stand-in for UnityEngine's physics: a collider is a sphere around its object, and a ray stops at
// the nearest one it meets. Triggers are sent by the Engine loop.
using System;
using System.Linq;

namespace UnityEngine {

	public class Collider : Component {
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public struct RaycastHit {
		public Collider collider;
	}

	public static class Physics {

		internal static Collider[] Live () {
			return Engine.objects.Where (o => o.activeInHierarchy).SelectMany (o => o.components.OfType<Collider> ()).ToArray ();
		}

		/// <summary>
		/// The nearest collider that the ray meets within maxDistance; one around the origin is not met.
		/// </summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) {
			hitInfo = new RaycastHit ();
			Vector3 ray = direction.normalized;
			foreach (Collider c in Live ()) {
				Vector3 to = c.transform.position - origin;
				float along = Vector3.Dot (to, ray);
				float inside = c.radius * c.radius - (to.magnitude * to.magnitude - along * along);
				float distance = along - (float)Math.Sqrt (Math.Max (inside, 0));
				if (inside >= 0 && distance >= 0 && distance <= maxDistance) {
					maxDistance = distance;
					hitInfo.collider = c;
				}
			}
			return hitInfo.collider != null;
		}
	}
}
