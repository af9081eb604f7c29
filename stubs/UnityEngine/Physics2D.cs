// Stand-in for the Unity engine (headless): plain 2D physics of circles. Bodies move, then each overlapping
// pair with a Rigidbody2D on one side is told OnTriggerEnter2D / OnTriggerStay2D (one side a trigger) or
// OnCollisionEnter2D (both solid; they are pushed apart and a moving body bounces off).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum RigidbodyType2D
	{
		Dynamic,
		Static
	}

	public enum ForceMode2D
	{
		Force
	}

	public class PhysicsMaterial2D : Object
	{
		public PhysicsMaterial2D (string name)
		{
			this.name = name;
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1f;
		public float drag;
		public RigidbodyType2D bodyType;
		public PhysicsMaterial2D sharedMaterial;
		internal Vector2 force;

		public void AddForce (Vector2 f, ForceMode2D mode)
		{
			force += f;
		}
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public PhysicsMaterial2D sharedMaterial;
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius = 0.5f;
	}

	public class Collision2D
	{
		public Collider2D collider;

		public GameObject gameObject
		{
			get { return collider.gameObject; }
		}

		public Transform transform
		{
			get { return collider.transform; }
		}
	}

	public static class Physics2D
	{
		internal static HashSet<(int, int)> contacts = new HashSet<(int, int)> ();

		internal static void Step ()
		{
			float dt = Engine.FrameTime;
			var moving = new List<(CircleCollider2D, Rigidbody2D, Vector2)> ();
			var still = new List<(CircleCollider2D, Rigidbody2D, Vector2)> ();
			foreach (GameObject go in Engine.objects.ToArray ()) {
				if (!go.activeInHierarchy || go.pendingDestroy)
					continue;
				var body = go.GetComponent<Rigidbody2D> ();
				if (body != null && body.bodyType != RigidbodyType2D.Static) {
					// No gravity is applied in this stub, while Unity's dynamic bodies also fall
					// by Physics2D.gravity times their gravityScale.
					body.velocity += body.force / body.mass * dt;
					body.velocity *= 1f / (1f + body.drag * dt);
					go.transform.position += (Vector3)body.velocity * dt;
				} else if (body != null) {
					body.velocity = Vector2.zero;
				}
				if (body != null)
					body.force = Vector2.zero;
				var circle = go.GetComponent<CircleCollider2D> ();
				if (circle != null && circle.enabled)
					(body != null ? moving : still).Add ((circle, body, go.transform.position));
			}
			var now = new HashSet<(int, int)> ();
			for (int i = 0; i < moving.Count; i++) {
				for (int j = i + 1; j < moving.Count + still.Count; j++) {
					var (a, ba, pa) = moving [i];
					var (b, bb, pb) = j < moving.Count ? moving [j] : still [j - moving.Count];
					Vector2 d = pb - pa;
					float dist = d.magnitude, reach = a.radius + b.radius;
					if (dist >= reach || a.pendingDestroy || b.pendingDestroy || a.gameObject.pendingDestroy || b.gameObject.pendingDestroy)
						continue;
					var key = (a.id, b.id);
					bool first = !contacts.Contains (key);
					now.Add (key);
					if (a.isTrigger || b.isTrigger) {
						string message = first ? "OnTriggerEnter2D" : "OnTriggerStay2D";
						Engine.Send (a.gameObject, message, b);
						Engine.Send (b.gameObject, message, a);
						continue;
					}
					Vector2 n = dist > 1E-05f ? d / dist : new Vector2 (1f, 0f);
					bool ma = Moves (ba), mb = Moves (bb);
					float push = (reach - dist) / (ma && mb ? 2f : 1f);
					if (ma)
						Separate (ba, n * -1f, push);
					if (mb)
						Separate (bb, n, push);
					if (first) {
						Engine.Send (a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b });
						Engine.Send (b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a });
					}
				}
			}
			// Pairs that stopped touching simply drop out of contacts, and solid pairs that stay
			// touching get no further message. Unity also sends OnTriggerExit2D, OnCollisionStay2D
			// and OnCollisionExit2D.
			contacts = now;
		}

		static bool Moves (Rigidbody2D body)
		{
			return body != null && body.bodyType != RigidbodyType2D.Static;
		}

		// Moves the body out along n and turns back the part of its velocity that goes against n.
		static void Separate (Rigidbody2D body, Vector2 n, float push)
		{
			body.transform.position += (Vector3)(n * push);
			float vn = body.velocity.x * n.x + body.velocity.y * n.y;
			if (vn < 0f)
				body.velocity -= n * (2f * vn);
		}
	}
}
