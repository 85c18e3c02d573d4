// Stand-in for the Unity engine (not its code): box colliders, rays and cameras.
using System;
using System.Linq;

namespace UnityEngine {
	// An axis-aligned box of the given size centred on its transform.
	public class Collider : Component {
		public Vector3 size;
		public bool isTrigger;

		internal bool Overlaps(Collider other) {
			Vector3 d = transform.position - other.transform.position;
			for (int i = 0; i < 3; i++)
				if (Math.Abs(d[i]) * 2 >= size[i] + other.size[i])
					return false;
			return true;
		}
	}

	public class Rigidbody : Component {
	}

	public struct Ray {
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) {
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit {
		public Collider collider;
		public Vector3 point;
	}

	public static class Physics {
		// The nearest collider box that the ray enters; triggers are passed over.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo) {
			hitInfo = new RaycastHit();
			float best = float.MaxValue;
			foreach (Collider c in Engine.Live<Collider>().Where(c => !c.isTrigger)) {
				float near = 0, far = best;
				for (int i = 0; i < 3 && near <= far; i++) {
					float low = c.transform.position[i] - c.size[i] / 2, high = low + c.size[i];
					float o = ray.origin[i], d = ray.direction[i];
					if (d == 0) {
						if (o < low || o > high)
							far = -1;
						continue;
					}
					float t1 = (low - o) / d, t2 = (high - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near <= far && near < best) {
					best = near;
					hitInfo.collider = c;
					hitInfo.point = ray.origin + ray.direction * near;
				}
			}
			return hitInfo.collider != null;
		}
	}

	public class Camera : Behaviour {
		// The camera on the object tagged MainCamera.
		public static Camera main { get { return GameObject.FindGameObjectsWithTag("MainCamera").FirstOrDefault()?.GetComponent<Camera>(); } }

		// Through that pixel, from the camera's position and rotation, with a 60° field of view.
		public Ray ScreenPointToRay(Vector3 position) {
			float tan = (float)Math.Tan(Math.PI / 6);
			Vector3 local = new Vector3((position.x * 2 / Screen.width - 1) * tan * Screen.width / Screen.height, (position.y * 2 / Screen.height - 1) * tan, 1);
			return new Ray(transform.position, transform.rotation * local);
		}
	}
}
