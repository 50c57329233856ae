// Stand-in for the Box2D physics engine: the world, its body list and Step, which moves the dynamic bodies and
// resolves where a circle touches another body's circle, polygon or edge, telling the contact listener.
using System;
using System.Collections.Generic;
using System.Numerics;
using Box2D.Collision;
using Box2D.Collision.Shapes;
using Box2D.Common;
using Box2D.Dynamics.Contacts;

namespace Box2D.Dynamics
{
	public class b2World
	{
		readonly Vector2 gravity;
		b2ContactListener listener;
		// Pairs that touched during the last step: they get no new BeginContact.
		Dictionary<(b2Fixture, b2Fixture), b2Contact> touching = new Dictionary<(b2Fixture, b2Fixture), b2Contact>();

		public b2World(b2Vec2 gravity)
		{
			this.gravity = gravity.V;
		}

		public b2Body BodyList { get; private set; }

		public b2Body CreateBody(b2BodyDef def)
		{
			var body = new b2Body(this, def);
			body.Next = BodyList;
			if (BodyList != null)
				BodyList.Prev = body;
			BodyList = body;
			return body;
		}

		// The destroyed body keeps its Next, so a walk of the list can go on from it.
		public void DestroyBody(b2Body body)
		{
			if (body.Destroyed)
				return;
			body.Destroyed = true;
			if (body.Prev != null)
				body.Prev.Next = body.Next;
			else
				BodyList = body.Next;
			if (body.Next != null)
				body.Next.Prev = body.Prev;
		}

		public void SetContactListener(b2ContactListener listener)
		{
			this.listener = listener;
		}

		// Moves in sub-steps of at most a quarter of the smallest circle's radius, so a circle can't pass through
		// a thin edge; each touching pair is solved once per sub-step, which needs no further iterations.
		public void Step(float dt, int velocityIterations, int positionIterations)
		{
			List<b2Body> bodies = Bodies();
			float travel = 0, radius = float.MaxValue;
			foreach (b2Body b in bodies)
				foreach (b2Fixture f in b.Fixtures)
				{
					if (b.Type == b2BodyType.b2_dynamicBody)
						travel = Math.Max(travel, (b.Vel.Length() + Math.Abs(b.AngularVelocity) * f.Shape.Extent) * dt);
					if (f.Shape is b2CircleShape circle && circle.Radius > 0)
						radius = Math.Min(radius, circle.Radius);
				}
			int steps = radius < float.MaxValue ? (int)Math.Clamp(Math.Ceiling(travel / (radius / 4)), 1, 100) : 1;
			float h = dt / steps;
			var now = new Dictionary<(b2Fixture, b2Fixture), b2Contact>();
			for (int s = 0; s < steps; s++)
			{
				if (s > 0)
					bodies = Bodies();
				foreach (b2Body b in bodies)
					if (b.Type == b2BodyType.b2_dynamicBody)
						b.Move(h, gravity);
				for (int i = 0; i < bodies.Count; i++)
					for (int j = i + 1; j < bodies.Count; j++)
						Collide(bodies[i], bodies[j], now);
			}
			touching = now;
		}

		List<b2Body> Bodies()
		{
			var bodies = new List<b2Body>();
			for (b2Body b = BodyList; b != null; b = b.Next)
				bodies.Add(b);
			return bodies;
		}

		void Collide(b2Body a, b2Body b, Dictionary<(b2Fixture, b2Fixture), b2Contact> now)
		{
			for (int i = 0; i < a.Fixtures.Count; i++)
				for (int j = 0; j < b.Fixtures.Count; j++)
				{
					// A listener may destroy either body.
					if (a.Destroyed || b.Destroyed || a.InvMass + b.InvMass == 0)
						return;
					if (a.Fixtures[i].Shape is b2CircleShape)
						Solve(a.Fixtures[i], b.Fixtures[j], now);
					else if (b.Fixtures[j].Shape is b2CircleShape)
						Solve(b.Fixtures[j], a.Fixtures[i], now);
				}
		}

		// fc holds a circle. Pushes the two bodies apart by their inverse masses and bounces the circle's velocity
		// off the other's along the normal (restitution the larger of the two, friction the root of their product).
		void Solve(b2Fixture fc, b2Fixture fo, Dictionary<(b2Fixture, b2Fixture), b2Contact> now)
		{
			b2Body c = fc.Body, o = fo.Body;
			float r = ((b2CircleShape)fc.Shape).Radius;
			if (!fo.Shape.Touch(c.Pos, r, o.Pos, o.Angle, out Vector2 normal, out float depth))
				return;
			var key = (fc, fo);
			if (!now.TryGetValue(key, out b2Contact contact))
			{
				bool begins = !touching.TryGetValue(key, out contact);
				if (begins)
					contact = new b2Contact(fc, fo);
				now[key] = contact;
				if (begins)
					listener?.BeginContact(contact);
			}
			listener?.PreSolve(contact, new b2Manifold());
			var solved = new b2ContactImpulse();

			// Of the other body's fixtures the circle touches, only the deepest pushes and bounces it: a ball on two
			// edges of a line at their shared vertex bounces off the edge it runs into, not off the vertex.
			foreach (b2Fixture f in o.Fixtures)
				if (f.Shape.Touch(c.Pos, r, o.Pos, o.Angle, out _, out float d) && d > depth)
				{
					listener?.PostSolve(contact, ref solved);
					return;
				}
			float ic = c.InvMass, io = o.InvMass, sum = ic + io;
			c.Pos += normal * (depth * ic / sum);
			o.Pos -= normal * (depth * io / sum);
			Vector2 arm = c.Pos - normal * r - o.Pos;
			Vector2 rel = c.Vel - o.Vel - new Vector2(-arm.Y, arm.X) * o.AngularVelocity;
			float vn = Vector2.Dot(rel, normal);
			if (vn < 0)
			{
				float jn = -(1 + Math.Max(fc.Restitution, fo.Restitution)) * vn / sum;
				Vector2 tangent = rel - normal * vn;
				float vt = tangent.Length(), jt = 0;
				if (vt > 1e-6f)
				{
					tangent /= vt;
					jt = Math.Min(vt / sum, (float)Math.Sqrt(fc.Friction * fo.Friction) * jn);
				}
				Vector2 impulse = normal * jn - tangent * jt;
				c.Vel += impulse * ic;
				o.Vel -= impulse * io;
			}
			listener?.PostSolve(contact, ref solved);
		}
	}
}
