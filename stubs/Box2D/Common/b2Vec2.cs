// Stand-in for the Box2D physics engine: the 2D vector, written from the game's calls only.
using System;
using System.Numerics;

namespace Box2D.Common
{
	public struct b2Vec2
	{
		public float x;
		public float y;

		public static readonly b2Vec2 Zero = new b2Vec2(0f, 0f);

		public b2Vec2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public float Length
		{
			get { return (float)Math.Sqrt(x * x + y * y); }
		}

		public void Set(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		internal Vector2 V
		{
			get { return new Vector2(x, y); }
		}

		internal static b2Vec2 Of(Vector2 v)
		{
			return new b2Vec2(v.X, v.Y);
		}
	}
}
