// Stand-in for the Box2D physics engine: a touching pair of fixtures, as the contact listener gets it.
using Box2D.Dynamics;

namespace Box2D.Dynamics.Contacts
{
	public class b2Contact
	{
		public b2Fixture FixtureA { get; }
		public b2Fixture FixtureB { get; }

		internal b2Contact(b2Fixture a, b2Fixture b)
		{
			FixtureA = a;
			FixtureB = b;
		}
	}
}
