// Stand-in for the Unity engine (UnityEngine): 2D physics holders (not simulated): Rigidbody2D, Collider2D,
// BoxCollider2D, Collision2D, and Physics2D.Raycast against enabled box colliders.
namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public bool isKinematic;

		// Unity's default force mode: the velocity changes by force x physics step (0.02 s) / mass (1).
		public void AddForce(Vector2 force) { velocity = velocity + force * 0.02f; }
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);
	}

	// A contact the host delivers to OnCollisionEnter2D / OnCollisionStay2D.
	public class Collision2D
	{
		public Collision2D(GameObject other) { gameObject = other; }
		public GameObject gameObject { get; private set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider;
		public static implicit operator bool(RaycastHit2D hit) { return hit.collider != null; }
	}

	public static class Physics2D
	{
		// The nearest enabled BoxCollider2D on an active object whose box (position +- size/2) the segment
		// origin .. origin + direction.normalized * distance meets; a box holding the origin first.
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
		{
			Vector2 d = direction.normalized * distance;
			RaycastHit2D hit = new RaycastHit2D();
			float best = float.MaxValue;
			foreach (GameObject g in EngineHost.SceneObjects())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component c in g.components)
				{
					BoxCollider2D b = c as BoxCollider2D;
					if (b == null || !b.enabled) continue;
					Vector2 p = g.transform.position;
					float t0 = 0f, t1 = 1f;
					if (Clip(origin.x, d.x, p.x - b.size.x / 2f, p.x + b.size.x / 2f, ref t0, ref t1)
						&& Clip(origin.y, d.y, p.y - b.size.y / 2f, p.y + b.size.y / 2f, ref t0, ref t1) && t0 < best)
					{
						best = t0;
						hit.collider = b;
					}
				}
			}
			return hit;
		}

		// Narrows [t0, t1] to where o + d * t lies within [min, max] on one axis.
		static bool Clip(float o, float d, float min, float max, ref float t0, ref float t1)
		{
			if (d == 0f) return o >= min && o <= max;
			float a = (min - o) / d, b = (max - o) / d;
			if (a > b) { float s = a; a = b; b = s; }
			if (a > t0) t0 = a;
			if (b < t1) t1 = b;
			return t0 <= t1;
		}
	}
}
