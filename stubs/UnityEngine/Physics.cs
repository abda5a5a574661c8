// Stand-in for the Unity engine (not Unity itself): circle colliders, rigidbodies and collision
// messages, the animator, and the sprite and animation placeholders.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider2D : Component
	{
		public float radius = 0.5f;

		internal bool Overlaps(Vector3 point, float otherRadius) => Vector3.Distance(transform.position, point) < radius + otherRadius;
	}

	public class CircleCollider2D : Collider2D
	{
	}

	public class Rigidbody2D : Component
	{
	}

	public class Collision2D
	{
		public GameObject gameObject { get; }
		internal Collision2D(GameObject gameObject) => this.gameObject = gameObject;
	}

	public static class Physics2D
	{
		static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		static Collider2D[] Colliders() =>
			Engine.SceneObjects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Collider2D>()).Where(c => c != null).ToArray();

		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
			Colliders().FirstOrDefault(c => (layerMask & 1 << c.gameObject.layer) != 0 && c.Overlaps(point, radius));

		// After Update: a body's collider that starts to overlap another sends OnCollisionEnter2D to both.
		internal static void Step()
		{
			var colliders = Colliders();
			var now = new HashSet<(Collider2D, Collider2D)>();
			// Only overlap is detected and reported: unlike Unity, bodies are never pushed apart,
			// and no OnCollisionStay2D or OnCollisionExit2D is sent.
			foreach (var a in colliders.Where(c => c.GetComponent<Rigidbody2D>() != null))
				foreach (var b in colliders.Where(c => c != a && c.Overlaps(a.transform.position, a.radius)))
					now.Add(a.GetInstanceID() < b.GetInstanceID() ? (a, b) : (b, a));
			foreach (var (a, b) in now.Except(touching).ToArray())
			{
				Engine.SendToAll(a.gameObject, "OnCollisionEnter2D", new Collision2D(b.gameObject));
				Engine.SendToAll(b.gameObject, "OnCollisionEnter2D", new Collision2D(a.gameObject));
			}
			touching = now;
		}
	}

	public class Animator : Component
	{
		readonly Dictionary<string, bool> flags = new Dictionary<string, bool>();

		public RuntimeAnimatorController runtimeAnimatorController { get; set; }
		public void SetBool(string name, bool value) => flags[name] = value;
		/// <summary>
		/// An unknown parameter gives false here with no warning, whereas Unity logs one.
		/// </summary>
		public bool GetBool(string name) => flags.TryGetValue(name, out var value) && value;
	}

	public class RuntimeAnimatorController : Object
	{
	}

	public class AnimatorOverrideController : RuntimeAnimatorController
	{
	}

	public class Sprite : Object
	{
	}
}
