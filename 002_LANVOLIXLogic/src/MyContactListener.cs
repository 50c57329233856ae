/*
 * Reacts to Box2D contacts after the solver runs. It kills a ball found outside the 800 by 480
 * field. For a ball touching a Wall or the Level body, or a DotsController, it plays a throttled
 * collision sound, counts the touch in the level statistics, counts down the ball's matching
 * notification label and flashes the ball's shine. Sound playback is limited through the static
 * Level.COLLISION_PERFORMING_COUNT. Separate wall and line flags stop a touch of the same kind
 * from being counted again for a short delay. Every timed reset is scheduled on the Level given to
 * the constructor.
 */
using Box2D.Collision;
using Box2D.Dynamics;
using Box2D.Dynamics.Contacts;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.StoryMode;
using LANVOLIX.Logic.AudioManager;

using CocosSharp;

using LANVOLIX.Logic.Walls;

namespace LANVOLIX.Logic
{
	class MyContactListener : b2ContactListener {

		#region

		// These fields need for reseting sounds count
		private Level level = null;
		/// <summary>
		/// Seconds a touch flag stays cleared after a counted touch; further touches of that kind
		/// inside this window are not counted or animated.
		/// </summary>
		private float delayAfterCollision = 0.1f;

		// These fields need for touching events
		private bool registerCollisionForWall = true;
		/// <summary>
		/// One debounce flag per contact kind, shared by every ball this listener handles rather
		/// than kept per ball.
		/// </summary>
		private bool registerCollisionForLine = true;

		#endregion
		// These methods(PreSolve/BeginContact/PostSolve)
		//are virtual functions of b2ContactListener Class

		public MyContactListener(Level level) 
		{
			this.level = level;
		}

		public override void PreSolve (b2Contact contact, b2Manifold oldManifold)
		{
		}


		public override void BeginContact (b2Contact contact)
		{

		}


		/// <summary>
		/// All handling happens here, after collision response. Box2D reports a contact that stays
		/// touching on each step, which is why the debounce flags exist.
		/// </summary>
		public override void PostSolve (b2Contact contact, ref b2ContactImpulse impulse)
		{
			// Records whether a border or line contact happened, so the shine flash at the end
			// runs only for those.
			bool collisionBall = false;
			Ball ball = null;

			if (contact.FixtureB.Body.UserData is Ball || contact.FixtureA.Body.UserData is Ball)
			{
				// If both bodies carry a Ball, the one on fixture B is taken.
				var trippedBall = (contact.FixtureB.Body.UserData as Ball) ?? (contact.FixtureA.Body.UserData as Ball);
				// A ball beyond 0–800 horizontally or 0–480 vertically is killed; the isDead check
				// skips balls already marked dead.
				if (!trippedBall.isDead && (trippedBall.PositionX < 0 || trippedBall.PositionX > 800 ||
				    trippedBall.PositionY < 0 || trippedBall.PositionY > 480))
				{
				    trippedBall.Dead(level);
				}
			}



			// A Wall or the Level body counts as a border, and the ball may be on either fixture.
			if (((contact.FixtureA.Body.UserData is Wall || contact.FixtureA.Body.UserData is Level) && (contact.FixtureB.Body.UserData is Ball)) ||
				((contact.FixtureB.Body.UserData is Wall || contact.FixtureB.Body.UserData is Level) && (contact.FixtureA.Body.UserData is Ball)))
			{

				// Register ball
				if (contact.FixtureA.Body.UserData is Ball)
				{
					ball = (Ball)contact.FixtureA.Body.UserData;
				}
				else
				{
					ball = (Ball)contact.FixtureB.Body.UserData;
				}

				// Play sound
				if (Level.COLLISION_PERFORMING_COUNT < 10)
				{
					// Sound throttle: up to ten collision sounds may be counted at once, and each
					// slot is freed 0.1 s later. A burst of contacts inside that window plays at
					// most ten sounds and drops the rest.
					Level.COLLISION_PERFORMING_COUNT++;
					AudioManager.RutzAudio.CollisionPlay(false);
					level.ScheduleOnce(item =>
					{
						Level.COLLISION_PERFORMING_COUNT--;
					}, 0.1f);
				}

				// Handle touching
				if (registerCollisionForWall)
				{
					
					// Add touching to statistics
					level.Statistics.TouchesWithBorders++;

					// Draw touching on GUI
					if (ball.WallNotification.Text != "0" && ball.WallNotification.Text != "-1")
					{
						// The label holds a count as text; labels reading "0" or "-1" are left
						// alone. Any other text that is not an integer would make int.Parse throw.
						ball.WallNotification.Opacity = 0;
						ball.WallNotification.Scale = 0.05f;
						// Decrements the shown count, e.g. "6" becomes "5".
						ball.WallNotification.Text = (int.Parse(ball.WallNotification.Text) - 1).ToString();
						ball.WallNotification.StopAllActions();
						if (int.Parse(ball.WallNotification.Text) != 0)
						{
							// Pop: fade in and grow to 0.34 over 0.1 s, hold for one second (a
							// zero-degree rotation), then shrink and fade out.
							ball.WallNotification.RunAction(
								new CCSequence(
									new CCParallel(new CCFadeIn(0.1f), new CCScaleTo(0.1f, 0.34f)),
									new CCRotateBy(1, 0),
									new CCParallel(new CCFadeOut(0.1f), new CCScaleTo(0.1f, 0.05f))
									)
								);
							// Below five, e.g. "5" becoming "4", the pop is stopped. The label
							// instead stays fully visible at scale 0.34 while its tint pulses
							// between two shades of red forever.
							if (int.Parse(ball.WallNotification.Text) < 5)
							{
								ball.WallNotification.StopAllActions();
								ball.WallNotification.RunAction(
									new CCParallel(new CCFadeTo(0.1f,255), new CCScaleTo(0.1f, 0.34f)));
										
								ball.WallNotification.RepeatForever(
									new CCSequence(
										new CCTintTo(0.4f, 255,125,125),
										new CCTintTo(0.4f, 255, 211, 211),
										new CCTintTo(0.4f, 255,125,125),
										new CCTintTo(0.4f, 255, 211, 211)
								)
								);
							}
							else
							{
								ball.WallNotification.RunAction(
									new CCSequence(
										new CCParallel(new CCFadeIn(0.1f), new CCScaleTo(0.1f, 0.34f)),
										new CCRotateBy(1, 0),
										new CCParallel(new CCFadeOut(0.1f), new CCScaleTo(0.1f, 0.05f))
									)
								);
							}
						}
						else
						{
							// At zero, e.g. "1" becoming "0", the label grows in over 0.4 s, then
							// tints to dark red while fading out over 0.6 s, and finally stops its
							// actions. Later touches skip it because the text is now "0".
							ball.WallNotification.Opacity = 0;
							ball.WallNotification.Scale = 0.05f;
							ball.WallNotification.RunAction(new CCSequence(
								new CCParallel(new CCFadeIn(0.4f), new CCScaleTo(0.4f, 0.34f)),
								new CCParallel(new CCTintTo(0.6f, 200, 0, 0), new CCFadeOut(0.6f)),
								new CCCallFunc(() => { ball.WallNotification.StopAllActions(); })));
						}
					}

					// Record touching in variable
					registerCollisionForWall = false;
					// Blocks further wall counting for delayAfterCollision seconds. During that
					// time a ball resting on or bouncing along a wall adds only one touch.
					level.ScheduleOnce(item =>
					{
						registerCollisionForWall = true;
					}, delayAfterCollision);
				}

				collisionBall = true;
			}

			// Handle collision of Ball end Line
			if ((contact.FixtureA.Body.UserData is DotsController && contact.FixtureB.Body.UserData is Ball) ||
				(contact.FixtureB.Body.UserData is DotsController && contact.FixtureA.Body.UserData is Ball))
			{
				// Register ball
				if (contact.FixtureA.Body.UserData is Ball)
				{
					ball = (Ball)contact.FixtureA.Body.UserData;
					// Clears firstContact on the first line touch; later touches leave it false.
					if (ball.firstContact)
					{
						ball.firstContact = false;
					}
				}
				else
				{
					ball = (Ball)contact.FixtureB.Body.UserData;
					if (ball.firstContact)
					{
						ball.firstContact = false;
					}
				}

				// Same shared sound throttle as for borders.
				if (Level.COLLISION_PERFORMING_COUNT < 10)
				{
					Level.COLLISION_PERFORMING_COUNT++;
					AudioManager.RutzAudio.CollisionPlay(false);
					level.ScheduleOnce(item =>
					{
						Level.COLLISION_PERFORMING_COUNT--;
					}, 0.1f);
				}

				// Handle touching
				if (registerCollisionForLine)
				{

					// Add touching to statistics
					level.Statistics.TouchesWithLine++;

					// Draw touching on GUI
					if (ball.LineNotification.Text != "0" && ball.LineNotification.Text != "-1")
					{
						// Same countdown and animation rules as the wall label, applied to the
						// line label and its own debounce flag.
						ball.LineNotification.Opacity = 0;
						ball.LineNotification.Scale = 0.05f;
						ball.LineNotification.Text = (int.Parse(ball.LineNotification.Text) - 1).ToString();
						ball.LineNotification.StopAllActions();
						if (int.Parse(ball.LineNotification.Text) != 0)
						{
							ball.LineNotification.RunAction(
								new CCSequence(
									new CCParallel(new CCFadeIn(0.1f), new CCScaleTo(0.1f, 0.34f)),
									new CCRotateBy(1,0),
									new CCParallel(new CCFadeOut(0.1f), new CCScaleTo(0.1f, 0.05f))
									)
								);
							if (int.Parse(ball.LineNotification.Text) < 5)
							{
								ball.LineNotification.StopAllActions();
								ball.LineNotification.RunAction(
									new CCParallel(new CCFadeTo(0.1f, 255), new CCScaleTo(0.1f, 0.34f)));
								ball.LineNotification.RepeatForever(
									new CCSequence(
										new CCTintTo(0.4f, 255, 125, 125),
										new CCTintTo(0.4f, 255, 211, 211),
										new CCTintTo(0.4f, 255, 125, 125),
										new CCTintTo(0.4f, 255, 211, 211)
								)
								);
							}
							else
							{
								ball.LineNotification.RunAction(
									new CCSequence(
										new CCParallel(new CCFadeIn(0.1f), new CCScaleTo(0.1f, 0.34f)),
										new CCRotateBy(1,0),
										new CCParallel(new CCFadeOut(0.1f), new CCScaleTo(0.1f, 0.05f))
									)
								);
							}
						}
						else
						{
							ball.LineNotification.Opacity = 0;
							ball.LineNotification.Scale = 0.05f;
							ball.LineNotification.RunAction(new CCSequence(
								new CCParallel(new CCFadeIn(0.4f), new CCScaleTo(0.4f, 0.34f)),
								new CCParallel(new CCTintTo(0.6f, 200, 0, 0), new CCFadeOut(0.6f)),
								new CCCallFunc(() => { ball.LineNotification.StopAllActions(); })));
						}
					}

					// Record touching in variable
					registerCollisionForLine = false;
					// Re-enables line counting after delayAfterCollision seconds.
					level.ScheduleOnce(item =>
					{
						registerCollisionForLine = true;
					}, delayAfterCollision);
				}

				collisionBall = true;
			}

			// Shine effect
			if (collisionBall && ball != null)
			{
				// Quick squash of the ball's shine: scale to 0.5 in 0.02 s, then back to 1 in 0.06
				// s. It runs on every border or line contact, even when the debounce skipped
				// counting.
				ball.shine.RunAction(new CCSequence(new CCScaleTo(0.02f, 0.5f), new CCScaleTo(0.06f, 1f)));
			}

		}
	}
}
