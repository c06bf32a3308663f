// Stand-in for the Unity engine's 2D physics. Nothing is simulated: bodies keep what they are told,
// callers send the collision messages, and a raycast only finds the collider under a point.
using System.Linq;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public bool isKinematic;
		public Vector2 velocity;

		public Vector2 position { get => transform.position; set => transform.position = value; }

		public void AddForce(Vector2 force) => velocity += force;
	}

	public class Collider2D : Behaviour
	{
		/// <summary>The box around the object's position that the collider covers.</summary>
		public Vector2 size = new Vector2(1, 1);

		internal bool Holds(Vector2 point)
		{
			Vector2 centre = transform.position;
			return System.Math.Abs(point.x - centre.x) <= size.x / 2 && System.Math.Abs(point.y - centre.y) <= size.y / 2;
		}
	}

	public class Collision2D
	{
		public Collision2D(Collider2D collider) { this.collider = collider; }

		public Collider2D collider { get; }
		public GameObject gameObject => collider.gameObject;
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }
	}

	public static class Physics2D
	{
		/// <summary>With a zero direction: the enabled collider whose box holds the point.</summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => new RaycastHit2D
		{
			collider = GameObject.Active().Select(go => go.GetComponent<Collider2D>()).FirstOrDefault(c => c && c.enabled && c.Holds(origin))
		};
	}
}
