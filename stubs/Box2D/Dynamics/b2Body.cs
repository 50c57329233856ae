// Stand-in for the Box2D physics engine: bodies, their definition and type.
using System.Collections.Generic;
using System.Numerics;
using Box2D.Common;

namespace Box2D.Dynamics
{
	// A def that sets no type makes a static body.
	public enum b2BodyType
	{
		b2_staticBody,
		b2_dynamicBody
	}

	public class b2BodyDef
	{
		public b2Vec2 position;
		public b2BodyType type;
		public object userData;
	}

	public class b2Body
	{
		internal Vector2 Pos;
		internal Vector2 Vel;
		internal readonly b2BodyType Type;
		internal readonly List<b2Fixture> Fixtures = new List<b2Fixture>();
		internal bool Destroyed;

		internal b2Body(b2World world, b2BodyDef def)
		{
			World = world;
			Pos = def.position.V;
			Type = def.type;
			UserData = def.userData;
		}

		public b2World World { get; }
		public b2Body Next { get; internal set; }
		public b2Body Prev { get; internal set; }
		public object UserData { get; set; }
		public float Angle { get; private set; }
		public float AngularVelocity { get; set; }
		// Summed from the fixtures' densities; a set value replaces it.
		public float Mass { get; set; }

		public b2Vec2 Position
		{
			get { return b2Vec2.Of(Pos); }
		}

		public b2Vec2 LinearVelocity
		{
			get { return b2Vec2.Of(Vel); }
			set { Vel = value.V; }
		}

		internal float InvMass
		{
			get { return Type != b2BodyType.b2_dynamicBody ? 0 : Mass > 0 ? 1 / Mass : 1; }
		}

		public b2Fixture CreateFixture(b2FixtureDef def)
		{
			var fixture = new b2Fixture(this, def);
			Fixtures.Add(fixture);
			// Only the mass comes from the fixtures here. Box2D also works out the centre of mass
			// and the rotational inertia from them, and this stub keeps neither.
			Mass += def.density * fixture.Shape.Area;
			return fixture;
		}

		public void SetTransform(b2Vec2 position, float angle)
		{
			Pos = position.V;
			Angle = angle;
		}

		internal void Move(float h, Vector2 gravity)
		{
			Vel += gravity * h;
			Pos += Vel * h;
			Angle += AngularVelocity * h;
		}
	}
}
