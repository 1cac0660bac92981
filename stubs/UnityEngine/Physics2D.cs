// Stand-in for the Unity engine (not rebuilt): the 2D physics that src/ needs. Bodies fall and fly
// by their velocity, boxes meet, a body stops on top of a solid box, and contacts are reported to
// the scripts of both sides.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float mass = 1;
		public float gravityScale = 1;
		internal List<Collider2D> contacts = new List<Collider2D>();

		/// <summary>
		/// Unity's default force mode: the force acts for one 0.02 s physics step.
		/// </summary>
		public void AddForce(Vector2 force)
		{
			velocity.x += force.x / mass * 0.02f;
			velocity.y += force.y / mass * 0.02f;
		}
	}

	/// <summary>
	/// A box: its size times its object's world scale, centred on the object.
	/// </summary>
	public class Collider2D : Behaviour
	{
		public Vector2 size = new Vector2(1, 1);
		public bool isTrigger;

		internal Rect Box()
		{
			Vector3 scale = transform.lossyScale;
			float width = System.Math.Abs(size.x * scale.x), height = System.Math.Abs(size.y * scale.y);
			return new Rect(transform.position.x - width / 2, transform.position.y - height / 2, width, height);
		}
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}
	}

	public static class Physics2D
	{
		private const float touch = 0.001f;

		private static bool Overlap(Rect a, Rect b)
		{
			return a.x <= b.x + b.width + touch && b.x <= a.x + a.width + touch
				&& a.y <= b.y + b.height + touch && b.y <= a.y + a.height + touch;
		}

		/// <summary>
		/// Moves each body, then reports the contacts that began. A falling body is checked over the
		/// whole way it moved, so a fast fall does not pass through a solid box.
		/// </summary>
		internal static void Step(float deltaTime)
		{
			List<Collider2D> colliders = new List<Collider2D>();
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			foreach (GameObject item in Engine.scene)
			{
				Collider2D collider = item.GetComponent<Collider2D>();
				Rigidbody2D body = item.GetComponent<Rigidbody2D>();
				if (item.activeInHierarchy && collider != null && collider.enabled)
				{
					colliders.Add(collider);
				}
				if (item.activeInHierarchy && body != null)
				{
					bodies.Add(body);
				}
			}
			foreach (Rigidbody2D body in bodies)
			{
				Collider2D own = body.GetComponent<Collider2D>();
				Rect before = own.Box();
				body.velocity.y -= 9.81f * body.gravityScale * deltaTime;
				body.transform.position += (Vector3)body.velocity * deltaTime;

				List<Collider2D> contacts = new List<Collider2D>();
				foreach (Collider2D other in colliders)
				{
					Rect after = own.Box(), box = other.Box();
					Rect path = after;
					path.y = System.Math.Min(before.y, after.y);
					path.height = System.Math.Max(before.y + before.height, after.y + after.height) - path.y;
					if (other.gameObject == body.gameObject || !Overlap(other.isTrigger ? after : path, box))
					{
						continue;
					}
					if (!other.isTrigger)
					{
						if (body.velocity.y > 0)
						{
							continue;
						}
						body.transform.position += new Vector3(0, box.y + box.height - after.y, 0);
						body.velocity = new Vector2(0, 0);
					}
					contacts.Add(other);
				}
				foreach (Collider2D other in contacts)
				{
					if (!body.contacts.Contains(other))
					{
						Report(own, other);
						Report(other, own);
					}
				}
				body.contacts = contacts;
			}
		}

		private static void Report(Collider2D to, Collider2D other)
		{
			if (other.isTrigger || to.isTrigger)
			{
				to.gameObject.SendMessage("OnTriggerEnter2D", other);
			}
			else
			{
				to.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D { gameObject = other.gameObject });
			}
		}
	}
}
