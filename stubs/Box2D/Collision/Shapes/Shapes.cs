// Stand-in for the Box2D physics engine: circle, polygon and edge shapes, and how a circle touches each of them.
using System;
using System.Numerics;
using Box2D.Common;

namespace Box2D.Collision.Shapes
{
	public abstract class b2Shape
	{
		internal b2Shape Copy()
		{
			return (b2Shape)MemberwiseClone();
		}

		// Area, for the mass a density gives.
		internal abstract float Area { get; }

		// Farthest point from the body's origin, for how far a turn moves the shape.
		internal abstract float Extent { get; }

		// Whether a circle (world centre c, radius r) overlaps this shape on a body at pos turned by angle.
		// normal points from the shape towards the circle; depth is the overlap along it.
		internal abstract bool Touch(Vector2 c, float r, Vector2 pos, float angle, out Vector2 normal, out float depth);

		internal static Vector2 ToWorld(b2Vec2 local, Vector2 pos, float angle)
		{
			float cos = (float)Math.Cos(angle), sin = (float)Math.Sin(angle);
			return pos + new Vector2(cos * local.x - sin * local.y, sin * local.x + cos * local.y);
		}

		internal static float Closest(Vector2 c, Vector2 a, Vector2 b, out Vector2 q)
		{
			Vector2 ab = b - a;
			float len2 = ab.LengthSquared();
			float t = len2 > 0 ? Math.Clamp(Vector2.Dot(c - a, ab) / len2, 0f, 1f) : 0f;
			q = a + ab * t;
			return Vector2.Distance(c, q);
		}

		// Direction from q to c, or across the segment a-b when c lies on it.
		internal static Vector2 Away(Vector2 c, Vector2 q, float d, Vector2 a, Vector2 b)
		{
			if (d > 1e-6f)
				return (c - q) / d;
			Vector2 ab = b - a;
			return ab.LengthSquared() > 0 ? Vector2.Normalize(new Vector2(-ab.Y, ab.X)) : Vector2.UnitY;
		}
	}

	public class b2CircleShape : b2Shape
	{
		public float Radius { get; set; }

		internal override float Area
		{
			get { return (float)Math.PI * Radius * Radius; }
		}

		internal override float Extent
		{
			get { return Radius; }
		}

		internal override bool Touch(Vector2 c, float r, Vector2 pos, float angle, out Vector2 normal, out float depth)
		{
			float d = Vector2.Distance(c, pos);
			normal = d > 1e-6f ? (c - pos) / d : Vector2.UnitY;
			depth = r + Radius - d;
			return depth > 0;
		}
	}

	public class b2PolygonShape : b2Shape
	{
		internal b2Vec2[] Vertices = new b2Vec2[0];

		public void Set(b2Vec2[] vertices, int count)
		{
			Vertices = new b2Vec2[count];
			Array.Copy(vertices, Vertices, count);
		}

		internal override float Area
		{
			get
			{
				float a = 0;
				for (int i = 0; i < Vertices.Length; i++)
				{
					b2Vec2 p = Vertices[i], q = Vertices[(i + 1) % Vertices.Length];
					a += p.x * q.y - q.x * p.y;
				}
				return Math.Abs(a) / 2;
			}
		}

		internal override float Extent
		{
			get
			{
				float e = 0;
				foreach (b2Vec2 v in Vertices)
					e = Math.Max(e, v.Length);
				return e;
			}
		}

		internal override bool Touch(Vector2 c, float r, Vector2 pos, float angle, out Vector2 normal, out float depth)
		{
			normal = Vector2.Zero;
			depth = 0;
			int n = Vertices.Length;
			if (n == 0)
				return false;
			float best = float.MaxValue;
			bool inside = false;
			for (int i = 0; i < n; i++)
			{
				Vector2 a = ToWorld(Vertices[i], pos, angle), b = ToWorld(Vertices[(i + 1) % n], pos, angle);
				// Crossing count of a ray from c to the right tells whether c is inside.
				if ((a.Y > c.Y) != (b.Y > c.Y) && c.X < a.X + (c.Y - a.Y) * (b.X - a.X) / (b.Y - a.Y))
					inside = !inside;
				float d = Closest(c, a, b, out Vector2 q);
				if (d < best)
				{
					best = d;
					normal = Away(c, q, d, a, b);
				}
			}
			// A centre inside is pushed out through the nearest side.
			if (inside)
			{
				if (best > 1e-6f)
					normal = -normal;
				depth = r + best;
				return true;
			}
			depth = r - best;
			return depth > 0;
		}
	}

	public class b2EdgeShape : b2Shape
	{
		internal b2Vec2 Vertex1;
		internal b2Vec2 Vertex2;

		public void Set(b2Vec2 v1, b2Vec2 v2)
		{
			Vertex1 = v1;
			Vertex2 = v2;
		}

		internal override float Area
		{
			get { return 0; }
		}

		internal override float Extent
		{
			get { return Math.Max(Vertex1.Length, Vertex2.Length); }
		}

		internal override bool Touch(Vector2 c, float r, Vector2 pos, float angle, out Vector2 normal, out float depth)
		{
			Vector2 a = ToWorld(Vertex1, pos, angle), b = ToWorld(Vertex2, pos, angle);
			float d = Closest(c, a, b, out Vector2 q);
			normal = Away(c, q, d, a, b);
			depth = r - d;
			return depth > 0;
		}
	}
}
