// Stand-in for the Box2D physics engine: the contact manifold handed to PreSolve (the game reads nothing from it).
namespace Box2D.Collision
{
	public struct b2Manifold
	{
	}
}
