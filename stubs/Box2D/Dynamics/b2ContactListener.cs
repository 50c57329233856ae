// Stand-in for the Box2D physics engine: the contact listener that b2World.Step calls for each touching pair.
using Box2D.Collision;
using Box2D.Dynamics.Contacts;

namespace Box2D.Dynamics
{
	public struct b2ContactImpulse
	{
	}

	public class b2ContactListener
	{
		public virtual void BeginContact(b2Contact contact)
		{
		}

		public virtual void PreSolve(b2Contact contact, b2Manifold oldManifold)
		{
		}

		public virtual void PostSolve(b2Contact contact, ref b2ContactImpulse impulse)
		{
		}
	}
}
