using CocosSharp;

namespace LANVOLIX.Logic
{
	/// <summary>
	/// Base of the ball and of the objects a level checks against the ball every frame
	/// (Level.OnStep): by default an object touches nothing and has nothing to reset.
	/// </summary>
	public class LevelObject : CCNode
	{
		public int Radius;

		/// <summary>
		/// Returns whether the ball touches this object; an object that reacts calls
		/// CollisionReaction itself.
		/// </summary>
		public virtual bool CheckCollision(Ball ball, Level level)
		{
			return false;
		}

		public virtual void CollisionReaction(LevelObject levelObject, Level level)
		{
		}

		/// <summary>
		/// Called by Level.Reset after a death, to put the object back as the level began.
		/// </summary>
		public virtual void Reset()
		{
		}
	}
}
