// Stand-in for Unity's 2D physics (Rigidbody2D, BoxCollider2D, Physics2D, LayerMask). Not Unity's code:
// plain axis-aligned boxes, gravity, landing on the top of solid boxes, and trigger enter/exit messages.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	[Flags]
	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4 }

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public RigidbodyConstraints2D constraints;
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = new Vector2(1f, 1f);

		internal Vector2 Center { get { Vector2 p = transform.position; return new Vector2(p.x + offset.x, p.y + offset.y); } }
		internal float Left { get { return Center.x - size.x / 2; } }
		internal float Right { get { return Center.x + size.x / 2; } }
		internal float Bottom { get { return Center.y - size.y / 2; } }
		internal float Top { get { return Center.y + size.y / 2; } }

		//The nearest Rigidbody2D up its parents, else its own object
		internal object Body { get { return (object)GetComponentInParent<Rigidbody2D>() ?? gameObject; } }
		internal bool Live { get { return !destroyed && enabled && gameObject.activeInHierarchy; } }

		internal bool Overlaps(BoxCollider2D other)
		{
			return Left < other.Right && Right > other.Left && Bottom < other.Top && Top > other.Bottom;
		}
	}

	public struct LayerMask
	{
		//The layer names, filled by the example
		public static readonly string[] names = new string[32];

		public int value;

		public static implicit operator int(LayerMask mask) { return mask.value; }
		public static implicit operator LayerMask(int value) { return new LayerMask { value = value }; }

		public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }

		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string layerName in layerNames) if (NameToLayer(layerName) >= 0) mask |= 1 << NameToLayer(layerName);
			return mask;
		}
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0f, -9.81f);
		internal static readonly HashSet<(int, int)> ignored = new HashSet<(int, int)>();
		internal static readonly List<(BoxCollider2D, BoxCollider2D)> touching = new List<(BoxCollider2D, BoxCollider2D)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			var pair = (Math.Min(layer1, layer2), Math.Max(layer1, layer2));
			if (ignore) ignored.Add(pair); else ignored.Remove(pair);
		}

		//An enabled box on a masked layer that the circle touches, else null
		public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask)
		{
			foreach (BoxCollider2D box in Boxes())
			{
				if ((layerMask & (1 << box.gameObject.layer)) == 0) continue;
				float dx = Math.Max(box.Left - point.x, Math.Max(0f, point.x - box.Right));
				float dy = Math.Max(box.Bottom - point.y, Math.Max(0f, point.y - box.Top));
				if (dx * dx + dy * dy <= radius * radius) return box;
			}
			return null;
		}

		static List<BoxCollider2D> Boxes() { return Engine.components.OfType<BoxCollider2D>().Where(b => b.Live).ToList(); }

		//---Step---
		//---Moves each body by gravity and velocity, lands it on solid tops, then sends trigger messages
		internal static void Step()
		{
			List<BoxCollider2D> boxes = Boxes();
			foreach (Rigidbody2D body in Engine.components.OfType<Rigidbody2D>().ToList())
			{
				if (!body.gameObject.activeInHierarchy) continue;
				Vector2 v = body.velocity + gravity * body.gravityScale * Time.deltaTime;
				if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) != 0) v.x = 0f;
				if ((body.constraints & RigidbodyConstraints2D.FreezePositionY) != 0) v.y = 0f;
				Vector2 move = v * Time.deltaTime;
				float lift = 0f;
				bool lands = false;
				// Only a falling body is stopped, and only by the top of a solid box. Unlike
				// Unity's physics, sides and undersides don't block anything.
				if (v.y < 0f)
				{
					foreach (BoxCollider2D mine in boxes.Where(b => !b.isTrigger && b.Body == (object)body))
					{
						foreach (BoxCollider2D other in boxes.Where(b => !b.isTrigger && b.Body != (object)body))
						{
							int a = mine.gameObject.layer, b = other.gameObject.layer;
							if (ignored.Contains((Math.Min(a, b), Math.Max(a, b)))) continue;
							float bottom = mine.Bottom + move.y;
							bool across = mine.Left + move.x < other.Right && mine.Right + move.x > other.Left;
							if (across && mine.Bottom >= other.Top - 0.0001f && bottom < other.Top && (!lands || other.Top - bottom > lift))
							{
								lift = other.Top - bottom;
								lands = true;
							}
						}
					}
				}
				if (lands) { move.y += lift; v.y = 0f; }
				body.velocity = v;
				Vector3 p = body.transform.position;
				body.transform.position = new Vector3(p.x + move.x, p.y + move.y, p.z);
			}
			Triggers();
		}

		//Pairs that ended get OnTriggerExit2D first, then new pairs get OnTriggerEnter2D
		static void Triggers()
		{
			List<BoxCollider2D> boxes = Boxes();
			var now = new List<(BoxCollider2D, BoxCollider2D)>();
			// A pair fires whenever the two boxes sit under different bodies, even if neither has
			// a Rigidbody2D and even on ignored layer pairs. Unity needs a Rigidbody2D on one side
			// and honors IgnoreLayerCollision for triggers.
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
					if ((boxes[i].isTrigger || boxes[j].isTrigger) && boxes[i].Body != boxes[j].Body && boxes[i].Overlaps(boxes[j]))
						now.Add((boxes[i], boxes[j]));
			foreach (var pair in touching.Except(now).ToList()) Tell(pair, "OnTriggerExit2D");
			foreach (var pair in now.Except(touching).ToList()) Tell(pair, "OnTriggerEnter2D");
			touching.Clear();
			touching.AddRange(now);
		}

		static void Tell((BoxCollider2D, BoxCollider2D) pair, string message)
		{
			if (pair.Item1.destroyed || pair.Item2.destroyed) return;
			foreach (MonoBehaviour m in pair.Item1.GetComponents<MonoBehaviour>()) if (m.awake) Engine.Send(m, message, pair.Item2);
			foreach (MonoBehaviour m in pair.Item2.GetComponents<MonoBehaviour>()) if (m.awake) Engine.Send(m, message, pair.Item1);
		}
	}
}
