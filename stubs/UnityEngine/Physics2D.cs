// Stand-in for the Unity engine's 2D physics: gravity moves the bodies, colliders that meet push the moving
// body out, and both objects are told when a contact begins (and when a collision ends). Engine.Frame runs
// one step after each FixedUpdate.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>What OnCollisionEnter2D and OnCollisionExit2D receive: the other object.</summary>
	public class Collision2D
	{
		public GameObject gameObject { get; private set; }

		internal Collision2D(GameObject other) { gameObject = other; }
	}

	public static class Physics2D
	{
		/// <summary>Colliders this close still touch, so a body resting on another keeps its contact.</summary>
		const float Skin = 0.01f;
		static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);

		/// <summary>The project's layer matrix: colliders on these two layers pass through each other.</summary>
		public static void IgnoreLayerCollision(int layer1, int layer2)
		{
			ignored.Add((layer1, layer2));
			ignored.Add((layer2, layer1));
		}

		/// <summary>One step of dt seconds.</summary>
		internal static void Step(float dt)
		{
			var colliders = new List<Collider2D>();
			foreach (GameObject go in GameObject.all.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				Rigidbody2D body = go.rigidbody2D;
				if (body != null && !body.isKinematic)
				{
					body.velocity += gravity * body.gravityScale * dt;
					go.transform.position += (Vector3)(body.velocity * dt);
				}
				colliders.AddRange(go.components.OfType<Collider2D>());
			}

			var now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					Collider2D a = colliders[i], b = colliders[j];
					// Two colliders without a body never meet.
					if (a.rigidbody2D == null && b.rigidbody2D == null) continue;
					if (!Live(a) || !Live(b) || ignored.Contains((a.gameObject.layer, b.gameObject.layer))) continue;
					if (!Touch(a, b, out Vector2 normal, out float depth)) continue;
					now.Add((a, b));
					bool trigger = a.isTrigger || b.isTrigger;
					if (!trigger)
					{
						if (Moving(a)) PushOut(a.rigidbody2D, normal, depth);
						else if (Moving(b)) PushOut(b.rigidbody2D, -normal, depth);
					}
					if (contacts.Contains((a, b))) continue;
					if (trigger)
					{
						a.SendMessage("OnTriggerEnter2D", b, SendMessageOptions.DontRequireReceiver);
						b.SendMessage("OnTriggerEnter2D", a, SendMessageOptions.DontRequireReceiver);
					}
					else
					{
						a.SendMessage("OnCollisionEnter2D", new Collision2D(b.gameObject), SendMessageOptions.DontRequireReceiver);
						b.SendMessage("OnCollisionEnter2D", new Collision2D(a.gameObject), SendMessageOptions.DontRequireReceiver);
					}
				}

			foreach ((Collider2D a, Collider2D b) in contacts)
			{
				if (now.Contains((a, b)) || a.isTrigger || b.isTrigger || a.gameObject == null || b.gameObject == null) continue;
				a.SendMessage("OnCollisionExit2D", new Collision2D(b.gameObject), SendMessageOptions.DontRequireReceiver);
				b.SendMessage("OnCollisionExit2D", new Collision2D(a.gameObject), SendMessageOptions.DontRequireReceiver);
			}
			contacts = now;
		}

		static bool Live(Collider2D c) { return c.enabled && !c.destroyed && c.gameObject.activeInHierarchy; }

		static bool Moving(Collider2D c) { return c.rigidbody2D != null && !c.rigidbody2D.isKinematic; }

		/// <summary>Whether a and b touch. normal points from b to a; depth is how far they overlap.</summary>
		static bool Touch(Collider2D a, Collider2D b, out Vector2 normal, out float depth)
		{
			Vector2 d = Center(a) - Center(b);
			if (a is CircleCollider2D && b is CircleCollider2D)
			{
				depth = Half(a).x + Half(b).x - d.magnitude;
				normal = d.magnitude > 0 ? d.normalized : new Vector2(0, 1);
				return depth > -Skin;
			}
			// Out along the shortest axis.
			Vector2 h = Half(a) + Half(b);
			float dx = h.x - Math.Abs(d.x), dy = h.y - Math.Abs(d.y);
			normal = dx < dy ? new Vector2(Mathf.Sign(d.x), 0) : new Vector2(0, Mathf.Sign(d.y));
			depth = Math.Min(dx, dy);
			if (depth <= -Skin) return false;
			// A circle beside a box's corner does not touch it.
			Collider2D circle = a is CircleCollider2D ? a : b is CircleCollider2D ? b : null;
			if (circle == null) return true;
			Collider2D box = circle == a ? b : a;
			Vector2 c = Center(circle), bc = Center(box), bh = Half(box);
			Vector2 nearest = new Vector2(Mathf.Clamp(c.x, bc.x - bh.x, bc.x + bh.x), Mathf.Clamp(c.y, bc.y - bh.y, bc.y + bh.y));
			return (c - nearest).magnitude < Half(circle).x + Skin;
		}

		static Vector2 Center(Collider2D c)
		{
			Vector2 offset = c is BoxCollider2D box ? box.offset : Vector2.zero;
			Vector3 s = c.transform.lossyScale;
			return (Vector2)c.transform.position + new Vector2(offset.x * s.x, offset.y * s.y);
		}

		static Vector2 Half(Collider2D c)
		{
			Vector3 s = c.transform.lossyScale;
			if (c is BoxCollider2D box) return new Vector2(box.size.x * Math.Abs(s.x), box.size.y * Math.Abs(s.y)) * 0.5f;
			float r = ((CircleCollider2D)c).radius * Math.Max(Math.Abs(s.x), Math.Abs(s.y));
			return new Vector2(r, r);
		}

		/// <summary>Moves the body out along the normal and takes away its speed into the other collider.</summary>
		static void PushOut(Rigidbody2D body, Vector2 normal, float depth)
		{
			if (depth > 0) body.transform.position += (Vector3)(normal * depth);
			float into = body.velocity.x * normal.x + body.velocity.y * normal.y;
			if (into < 0) body.velocity -= normal * into;
		}
	}
}
