/*
 * Pairs two points so that a ball touching either one is pulled to that centre and then set down
 * at the other. Each frame, CheckCollision does nothing while the level's isEndingAnimationRunning
 * flag is set. Otherwise it re-arms the portal once the ball is clear of both circles and, if the
 * portal is armed, starts the transfer. The transfer holds the level flag for its run, clears it,
 * and then calls the level's KillLine.
 */
using Box2D.Dynamics;
using Box2D.Collision.Shapes;
using Box2D.Common;
using CocosSharp;
using LANVOLIX.Logic.AudioManager;

namespace LANVOLIX.Logic.LevelObjects
{
    class Portal : LevelObject
    {
        /// <summary>
        /// Centres of the two portals; the sprites, the touch tests and the landing spots all use
        /// these.
        /// </summary>
        CCPoint _portalBlue, _portalRed;
        CCSprite _skinBlue, _skinRed;
        /// <summary>
        /// Stays set from a transfer until the ball has left both portal circles, so a ball landing
        /// on the far centre is not sent straight back.
        /// </summary>
        bool _isAnimationRunning;
        public Portal(CCPoint RedPortal, CCPoint BluePortal, int Radius)
        {
            this._portalBlue = BluePortal;
            this._portalRed = RedPortal;
			this.Radius = Radius;
			_skinBlue = new CCSprite("images/Portal1")
			{
				Position = _portalBlue
			};	
			_skinRed = new CCSprite("images/Portal2")
			{
				Position = _portalRed
			};

			_skinRed.RunAction(new CCRepeatForever(new CCRotateBy(20, 360)));
			_skinBlue.RunAction(new CCRepeatForever(new CCRotateBy(20, 360)));

            AddChild(_skinBlue);
            AddChild(_skinRed);
        }


        public override bool CheckCollision(Ball ball, Level level)
        {            
            if (!level.isEndingAnimationRunning)
            {
				if (ball != null)
				{
					// Touching means the centre distance is at most ball radius plus portal
					// radius; only a ball outside both circles re-arms the portal.
					if (CCPoint.Distance(ball.Position, _portalBlue) > ball.Radius + Radius &&
					CCPoint.Distance(ball.Position, _portalRed) > ball.Radius + Radius)
					{
						this._isAnimationRunning = false;
					}

					if (!_isAnimationRunning)
					{
						if (CCPoint.Distance(ball.Position, _portalBlue) <= ball.Radius + Radius)
						{
							_isAnimationRunning = true;
							level.isEndingAnimationRunning = true;
							ball.RunAction(new CCSequence(
								new CCMoveTo(0.1f, _portalBlue),
								new CCCallFunc(() =>
								{
									ball.SetNewPosition(this._portalRed.X, this._portalRed.Y);
								}),
								new CCCallFunc(() =>
								{
									level.isEndingAnimationRunning = false;
								}),
								new CCCallFunc(() =>
								{
									level.KillLine();

								})));


							// The third argument is derived from the far portal's X; for example,
							// X = 800 gives (800 - 400) / 8000 = 0.05.
							AudioManager.RutzAudio.Portal.Play(false, 0, (_portalRed.X - 400) / 8000);
						}
						else if (CCPoint.Distance(ball.Position, _portalRed) <= ball.Radius + Radius)
						{
							_isAnimationRunning = true;
							level.isEndingAnimationRunning = true;
							ball.RunAction(new CCSequence(
								new CCMoveTo(0.1f, _portalRed),
								new CCCallFunc(() =>
								{
									ball.SetNewPosition(this._portalBlue.X, this._portalBlue.Y);
								}),
								new CCCallFunc(() =>
								{
									level.isEndingAnimationRunning = false;
								}),
								new CCCallFunc(() =>
								{
									level.KillLine();
								})));
							AudioManager.RutzAudio.Portal.Play(false, 0, (_portalBlue.X - 400) / 8000);
						}
					}
				}
            }
            // Always false, whether or not a transfer began.
            return false;
        }

        public override void CollisionReaction(LevelObject ball, Level level)
        {
            base.CollisionReaction(ball, level);
        }
    }
}
