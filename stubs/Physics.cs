// Stand-in for Unity's Transform, Camera and physics: axis-aligned boxes, raycasts, triggers and collisions,
// and rigidbodies that move by their velocity (no gravity, as there is no ground).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Transform : Component, IEnumerable {
		Transform _parent;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		public Transform parent {
			get { return _parent; }
			set {
				if (_parent != null) _parent.children.Remove(this);
				_parent = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Vector3 position {
			get { return _parent == null ? localPosition : _parent.position + _parent.rotation * localPosition; }
			set { localPosition = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * (value - _parent.position); }
		}

		public Quaternion rotation {
			get { return _parent == null ? localRotation : _parent.rotation * localRotation; }
			set { localRotation = _parent == null ? value : Quaternion.Inverse(_parent.rotation) * value; }
		}

		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string name) { return children.Find(t => t.name == name); }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
		public void LookAt(Transform target) { LookAt(target.position); }

		public void LookAt(Vector3 worldPosition) {
			Vector3 d = worldPosition - position;
			if (d.magnitude > 0) rotation = Quaternion.LookRotation(d);
		}
	}

	// A pinhole through its transform, 60 degrees high, on an 800 x 600 screen.
	public class Camera : Component {
		public static Camera main {
			get {
				foreach (GameObject g in Engine.Active()) if (g.tag == "MainCamera" && g.GetComponent<Camera>() != null) return g.GetComponent<Camera>();
				return null;
			}
		}

		public Ray ScreenPointToRay(Vector3 pos) {
			float f = 300 / (float)System.Math.Tan(System.Math.PI / 6);
			return new Ray(transform.position, transform.rotation * new Vector3((pos.x - 400) / f, (pos.y - 300) / f, 1));
		}
	}

	public class Collider : Component {
		public bool isTrigger;
	}

	// A box about its object, not turned with it.
	public class BoxCollider : Collider {
		public Vector3 center, size = new Vector3(1, 1, 1);
		internal Vector3 min { get { return transform.position + center - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + center + size * 0.5f; } }
	}

	public class Collision {
		public GameObject gameObject;
	}

	public class Rigidbody : Component {
		public float mass = 1;
		public Vector3 velocity, angularVelocity;
		public void AddForce(Vector3 force) { velocity += force * (0.02f / mass); }
		public void AddTorque(Vector3 torque) { angularVelocity += torque * (0.02f / mass); }
	}

	public static class Physics {
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask) {
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (GameObject g in Engine.Active()) {
				BoxCollider b = g.GetComponent<BoxCollider>();
				if (b == null || ((1 << g.layer) & layerMask) == 0) continue;
				// A ray that starts inside a box hits it at distance 0 in this stub. Unity's
				// Raycast does not detect colliders that contain its origin.
				float near = 0, far = maxDistance;
				for (int i = 0; i < 3 && near <= far; i++) {
					float o = ray.origin[i], d = ray.direction[i];
					if (d == 0) {
						if (o < b.min[i] || o > b.max[i]) far = -1;
						continue;
					}
					float t1 = (b.min[i] - o) / d, t2 = (b.max[i] - o) / d;
					near = System.Math.Max(near, System.Math.Min(t1, t2));
					far = System.Math.Min(far, System.Math.Max(t1, t2));
				}
				if (near > far) continue;
				found = true;
				maxDistance = near;
				hitInfo.point = ray.origin + ray.direction * near;
			}
			return found;
		}

		// One frame: bodies move, then the boxes that begin to overlap, one of them with a body, get their contact.
		internal static void Simulate() {
			List<BoxCollider> boxes = new List<BoxCollider>();
			foreach (GameObject g in Engine.Active()) {
				Rigidbody body = g.GetComponent<Rigidbody>();
				if (body != null) g.transform.position += body.velocity * Time.deltaTime;
				BoxCollider box = g.GetComponent<BoxCollider>();
				if (box != null) boxes.Add(box);
			}
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++) {
					BoxCollider a = boxes[i], b = boxes[j];
					if (a.gameObject.GetComponent<Rigidbody>() == null && b.gameObject.GetComponent<Rigidbody>() == null) continue;
					if (!(a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z)) continue;
					now.Add((a, b));
					// Only the Enter messages are sent here: no Stay or Exit, which Unity also
					// sends.
					if (touching.Contains((a, b))) continue;
					if (a.isTrigger || b.isTrigger) {
						a.gameObject.Send("OnTriggerEnter", b);
						b.gameObject.Send("OnTriggerEnter", a);
					} else {
						a.gameObject.Send("OnCollisionEnter", new Collision { gameObject = b.gameObject });
						b.gameObject.Send("OnCollisionEnter", new Collision { gameObject = a.gameObject });
					}
				}
			touching = now;
		}
	}
}
