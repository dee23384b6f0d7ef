// Stand-in for the Unity engine, not the engine: plain 2D bodies (mass 1, no gravity) and axis-aligned box colliders.
using System;

namespace UnityEngine {
	public enum RigidbodyConstraints2D { None = 0, FreezeAll = 7 }

	public class Rigidbody2D : Component {
		public Vector2 velocity;
		public RigidbodyConstraints2D constraints;
		// The default force mode over the default fixed step of 0.02 s.
		public void AddForce(Vector2 force) {
			velocity = new Vector2(velocity.x + force.x * 0.02f, velocity.y + force.y * 0.02f);
		}
	}

	public class Collider2D : Behaviour {
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D {
		public Vector2 size = new Vector2(1, 1);
		// minimum x, minimum y, maximum x, maximum y in the world
		internal float[] Box() {
			Vector3 p = transform.position, s = transform.lossyScale;
			float w = size.x * Math.Abs(s.x) / 2, h = size.y * Math.Abs(s.y) / 2;
			return new float[] { p.x - w, p.y - h, p.x + w, p.y + h };
		}
		internal bool Overlaps(BoxCollider2D other) {
			float[] a = Box(), b = other.Box();
			return a[0] < b[2] && b[0] < a[2] && a[1] < b[3] && b[1] < a[3];
		}
		internal bool Holds(float x, float y) {
			var a = Box();
			return a[0] <= x && x <= a[2] && a[1] <= y && y <= a[3];
		}
	}

	public class Collision2D {
		public GameObject gameObject { get; internal set; }
	}
}
