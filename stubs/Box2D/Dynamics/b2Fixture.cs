// Stand-in for the Box2D physics engine: a fixture (a shape on a body with its material) and its definition.
using Box2D.Collision.Shapes;

namespace Box2D.Dynamics
{
	public class b2FixtureDef
	{
		public b2Shape shape;
		public float density;
		public float friction;
		public float restitution;
	}

	public class b2Fixture
	{
		public b2Body Body { get; }

		internal readonly b2Shape Shape;
		internal readonly float Friction;
		internal readonly float Restitution;

		// The shape is copied, so the def's shape can be changed and used again.
		internal b2Fixture(b2Body body, b2FixtureDef def)
		{
			Body = body;
			Shape = def.shape.Copy();
			Friction = def.friction;
			Restitution = def.restitution;
		}
	}
}
