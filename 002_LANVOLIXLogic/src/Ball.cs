/*
 * Keeps a level's ball as a CocosSharp node tied to a Box2D circle body. The constructor picks a
 * skin, scales the sprite to the given radius and creates a frictionless, fully elastic dynamic
 * body at the node's position, converting pixels to meters by PTM_Ratio. Each frame OnStep moves
 * the body back when the node leaves an 800 by 480 area, and ScaleVelocity restores the body's
 * speed to the one fixed at construction. Dead plays a death sequence on the parent Level's
 * background flash, with effects chosen by the killer's type, then calls ResetNotifications to
 * restore the level's counters and labels. ToDefault returns the ball to its start point and
 * starting velocity and resets the Level.
 */
using System;
using CocosSharp;
using Microsoft.Xna.Framework;
using Box2D.Dynamics;
using Box2D.Collision.Shapes;
using Box2D.Common;
using LANVOLIX.Logic.LevelObjects;


namespace LANVOLIX.Logic
{
	public class Ball : LevelObject
	{
		/// <summary>
		/// Main sprite, scaled so its content spans the ball's diameter; the shine sprite and both
		/// notification labels are its children, so they scale and move with it.
		/// </summary>
		public CCSprite image;
		public CCSprite shine;


		/// <summary>
		/// Box2D definitions and the fixture built once in PhysStuff; ballBody is the live body
		/// that every position and velocity change goes through.
		/// </summary>
		b2Fixture _ballFixture;
		b2BodyDef ballBodyDef;
		public b2Body ballBody;
		b2CircleShape circle;
		b2FixtureDef ballShapeDef;

		/// <summary>
		/// Starting velocity after the constructor's optional rescaling; ToDefault applies it again
		/// to the body.
		/// </summary>
		public CCPoint Velocity;
		/// <summary>
		/// Constructor position in pixels; ToDefault sends both the body and the node back here.
		/// </summary>
		CCPoint StartPoint;
		public CCPoint lastposition;
		public CCPoint currentposition;


		/// <summary>
		/// Destroys the body through the world that owns it; the ballBody field still refers to it
		/// afterwards.
		/// </summary>
		public void RemoovePhysBody()
		{
			ballBody.World.DestroyBody (ballBody);
		}

		/// <summary>
		/// Builds the body at the node's current Position, so Position must be set first. Density
		/// 1, zero friction and restitution 1 let bounces keep their speed, and userData lets code
		/// holding only the body reach this Ball.
		/// </summary>
		private void PhysStuff (b2World world)
		{
			ballBodyDef = new b2BodyDef ();
			ballBodyDef.type = b2BodyType.b2_dynamicBody;
			ballBodyDef.position.Set (PositionX / PTM_Ratio, PositionY / PTM_Ratio);
			ballBodyDef.userData = this;
			ballBody = world.CreateBody (ballBodyDef);
			circle = new b2CircleShape ();
			circle.Radius = Radius / PTM_Ratio;
			ballShapeDef = new b2FixtureDef ();
			ballShapeDef.shape = circle;
			ballShapeDef.density = 1.0f;
			ballShapeDef.friction = 0f;
			ballShapeDef.restitution = 1.0f;
			_ballFixture = ballBody.CreateFixture (ballShapeDef);

			// The velocity goes in without dividing by PTM_Ratio, unlike the position and radius
			// above.
			ballBody.LinearVelocity = new b2Vec2 (Velocity.X, Velocity.Y);

		}

		/// <summary>
		/// Forwards with isStatic set to true, so a ball built this way always has its velocity
		/// rescaled.
		/// </summary>
		public Ball (CCPoint position, CCPoint velocity, int radius, b2World world, int SkinId = 1) : this (position, velocity, radius, world, SkinId, true)
		{

		}

		/// <summary>
		/// Pixels per Box2D meter: a point at x = 160 becomes 5 meters. As a field initializer it
		/// is set before the constructor body calls PhysStuff.
		/// </summary>
		float PTM_Ratio = 32;
		/// <summary>
		/// Target speed that ScaleVelocity restores, taken after rescaling, so about 7.07 for an
		/// isStatic ball.
		/// </summary>
		private float internalVelocity;
		/// <summary>
		/// Counter label drawn beside the ball; it starts transparent and ResetNotifications
		/// refills it from the level's linec value.
		/// </summary>
		public CCLabelTtf LineNotification  = new CCLabelTtf("-1","Akashi-40",20f){ Color = new CCColor3B(157,220,249),Scale = 0.34f, AnchorPoint = CCPoint.AnchorMiddle };
	    public  CCLabelTtf WallNotification = new CCLabelTtf("-1","Akashi-40",20f){ Color = new CCColor3B (188, 190, 192), Scale = 0.34f, AnchorPoint = CCPoint.AnchorMiddle };
		/// <summary>
		/// Node position seen by the previous ScaleVelocity call, used to spot an axis on which the
		/// ball has not moved; it starts at the origin.
		/// </summary>
		private CCPoint ballpos = new CCPoint();


		/// <summary>
		/// While true, ScaleVelocity skips the nudge toward the centre; Dead sets it back to true.
		/// </summary>
		public bool firstContact = true;
		public int lives = 10;
		private CCSpriteBatchNode particleNode;
		/// <summary>
		/// Set by Dead and cleared at the end of ToDefault; ScaleVelocity does nothing while it is
		/// set.
		/// </summary>
		public bool isDead =false;
		public bool AnimOfDead = true;


		/// <summary>
		/// Velocity and Position are assigned before PhysStuff runs, because the body takes its
		/// start state from them.
		/// </summary>
		public Ball (CCPoint position, CCPoint velocity, int radius, b2World world, int SkinId, bool isStatic = true) 
		{

			if (isStatic) {
				float velocityVal = 50;
				float velosityLenght = velocity.X*velocity.X+velocity.Y*velocity.Y;
				// Rescales the vector so its squared length becomes 50: dividing by sqrt(len²/50)
				// gives a length of sqrt(50), about 7.07. For (30, 40), len² is 2500, divisor is
				// sqrt(50) ≈ 7.07, and the result is about (4.24, 5.66). A zero velocity makes
				// divisor zero and the components NaN.
				float divisor = (float)System.Math.Sqrt (velosityLenght / velocityVal);
				velocity.X = velocity.X / divisor;
				velocity.Y = velocity.Y / divisor;
			}

            // Skin 0 uses an empty shine sprite, 2 uses a light sprite, and 1 or any other id uses
            // the regular shine; every case keeps shine non-null for the actions Dead and
            // ToDefault run on it.
            switch (SkinId)
            {
                case 0:
                    image = new CCSprite("images/LevelObjects/Ball");
					shine = new CCSprite();
					image.AddChild (shine,-1);
                    break;
                case 1:
                default:
                    image = new CCSprite("images/LevelObjects/Ball");
                    // The offset is in the image's unscaled content coordinates, placed at z -1
                    // behind the ball texture.
                    shine = new CCSprite("images/LevelObjects/BallShine") { Position = new CCPoint(radius + 2, radius+2), Scale =1.1608f};
					image.AddChild (shine,-1);
                    break;
                case 2:
                    image = new CCSprite("images/LevelObjects/Ball");
                    shine = new CCSprite("images/BallLight") { Position = new CCPoint(radius, radius), Scale =1.1608f};
                    image.AddChild(shine,-1);
                    break;
            }
            

			StartPoint = position;
			// Measured after the rescaling above, so it is the speed the body will be held to.
			internalVelocity = velocity.Length;
			float Width = image.ContentSize.Width;
			float Height = image.ContentSize.Height;
			{
				Radius = radius;
				// Fits the texture to the diameter: radius 16 on a 64-pixel-wide texture gives
				// ScaleX 0.5.
				image.ScaleX = (float)(2 * radius) / Width;
				image.ScaleY = (float)(2 * radius) / Height;
				Velocity = velocity;
				Position = position;
				LineNotification.Opacity = 0;
				// Offsets are relative to the image's content, so the labels sit beside the ball
				// and follow it.
				LineNotification.Position += new CCPoint (34, 32);
				WallNotification.Opacity = 0;
				WallNotification.Position += new CCPoint (22, 16);
				image.AddChild (WallNotification);
				image.AddChild (LineNotification);
				AddChild (image);
				PhysStuff (world);
				// Runs OnStep every frame for the bounds check.
				Schedule (OnStep);
			}
		}

		/// <summary>
		/// Starts a particle trail in a batch node added to the layer; the first burst comes after
		/// 0.3 seconds.
		/// </summary>
		public void AddStreak1()
		{
			particleNode = new CCSpriteBatchNode("images/LevelSelector/FirstZone/Light", 29);
			Layer.AddChild(particleNode);

			Schedule (ParticleStep1,0.3f);
		}

		void ParticleStep1(float dt)
		{
			// Unscheduling and scheduling again changes the interval, so later bursts come every
			// 0.1 seconds until something unschedules this method.
			Unschedule (ParticleStep1);

			for (int i = 0; i < 5; i++) {
				float time =CCRandom.GetRandomFloat (0, 1f);
				byte opacity = (byte)CCRandom.GetRandomInt (100, 200);
				// Each burst adds 5 sprites within ±0.8·Radius of the ball; with Radius 10 the
				// offsets fall between -8 and 8 pixels.
				var stuff = new CCSprite("images/LevelSelector/FirstZone/Light") { Scale =CCRandom.GetRandomFloat(0.2f,0.4f), Opacity =opacity , Position =  Position+new CCPoint(0.8f*CCRandom.GetRandomInt(-Radius,Radius),0.8f*CCRandom.GetRandomInt(-Radius,Radius)), Color=CCColor3B.White,BlendFunc =new CCBlendFunc(1, 771)};
				// Over a random 0 to 1 second each sprite fades to 0, shrinks to scale 0 and
				// drifts opposite the body's velocity scaled by that time, then removes itself
				// when the move ends.
				stuff.RunAction(new CCSpawn(new CCSequence(new CCFadeTo(time, 0)), new CCSequence(new CCMoveTo(time, Position-new CCPoint(ballBody.LinearVelocity.x,ballBody.LinearVelocity.y)*time), new CCCallFunc(() => {stuff.RemoveFromParent(true);stuff=null; } )), new CCScaleTo(time, 0f)));
				particleNode.AddChild(stuff);
			}
			Schedule (ParticleStep1,0.1f);
		}


		public void OnStep(float dt)
		{
			try
			{
				// The node counts as out of play outside 0 to 800 by 0 to 480 pixels, whatever the
				// screen size.
				if (Position.X < 0 || Position.Y<0 || Position.X > 800 || Position.Y > 480)
				{
					// Sets the body to ballBody.Prev's position converted back to pixels.
					SetNewPosition (ballBody.Prev.Position.x*PTM_Ratio, ballBody.Prev.Position.y*PTM_Ratio);
				}


			}
			catch
			{
				// Any exception thrown by the check, such as a null Prev, ends in Dead with the
				// parent as the killer.
				Dead (Parent);
			}
		}


		/// <summary>
		/// Rescales the body's velocity to internalVelocity: a velocity (3, 4) has length 5, so
		/// with a target of 7.07 the factor is 1.414 and the result is about (4.24, 5.66). A zero
		/// velocity makes the factor infinite and the components NaN.
		/// </summary>
		public void ScaleVelocity()
		{
			if (!isDead) {
				float s = internalVelocity / ballBody.LinearVelocity.Length;
				b2Vec2 velocity = new b2Vec2 (ballBody.LinearVelocity.x * s, ballBody.LinearVelocity.y * s);

				// After the first contact, an axis on which Position has not changed since the
				// last call gets 0.3 added toward the screen centre, to free a ball moving along
				// one line.
				if (!firstContact) {
					if (ballpos.X == Position.X) {
						// A ball right of the centre has a positive sign, so 0.3 is subtracted and
						// it drifts left.
						velocity.x += 0.3f*-System.Math.Sign (Position.X - AppDelegate.desiredWidth / 2);     
					}
					if (ballpos.Y == Position.Y) {
						velocity.y += 0.3f*-System.Math.Sign (Position.Y - AppDelegate.desiredHeight / 2);
					}
				}

				ballBody.LinearVelocity = velocity;
				ballpos = Position;
			}

		}

		public void SetNewPosition(float x,float y)
		{
			// Converts pixels to meters and also resets the body's angle to zero.
			ballBody.SetTransform (new b2Vec2 (x / PTM_Ratio, y / PTM_Ratio), 0);
		}

        /// <summary>
        /// Reads lvl.Statistics and Parent's LevelTag before any type check, so the ball has to be
        /// a direct child of a Level when this runs.
        /// </summary>
        public void Dead(CCNode Killer)
        {
            // Cleared here and set again at the end of this same call, so it is false only while
            // Dead runs.
            Level.levelRunning = false;
            firstContact = true;
		

			var lvl = Parent as Level;
			if (lvl.Statistics.currentDeathes>=7 && CCRandom.GetRandomInt(0,7)==5)
			{
				lvl.TrollfaceAnimationRun();
			}


            string[] stringtypes = Killer.ToString().Split('.');
            string stype = stringtypes[stringtypes.Length - 1];
            if (stype == "Lazer" && !(Killer as Lazer).isDraw)
            {
                stype = "Spikes";
            }
            int levelIndex = 1;
            bool found = false;
            for (int zone = 0; zone < GlobalGameSettings.currentSettings.SharedZoneDirector.Zones.Count; zone++)
            {
                for (int level = 0; level < GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[zone].ZoneLevels.Count; level++)
                {
                    if (GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[zone].ZoneLevels[level] == (Parent as Level).LevelTag)
                    {
                        found = true;
                        break;
                    }
                    else
                    {
                        levelIndex++;
                    }
                }
                if (found)
                    break;
            }
			Menu.MainPage.analyt.Level((Parent as Level).LevelTag.ToString(),lvl._levelName, "PlayerDead", (Parent as Level).Statistics.TimeFromBornToDeath.ToString(), (Parent as Level).Statistics.currentDeathes);
			(Parent as Level).Statistics.TimeFromBornToDeath = 0;
            CCSprite blow = null;
            isDead = true;
            // A HeavyMine or undrawn Lazer kill delays the explosion effects by 0.3 seconds; every
            // other killer gets no delay.
            double explosionDelay = 0;
            if (Killer is HeavyMine)
            {
                explosionDelay = 0.3;
            }
            if (Killer is Lazer && !((Killer as Lazer).isDraw))
            {
                explosionDelay = 0.3;
                // Tints the first child grey over the delay and fades the shine out in 0.225
                // seconds.
                this.Children[0].RunAction(new CCTintTo((float)explosionDelay, 100, 100, 100));
                if (shine != null)
                {
                    shine.RunAction(new CCFadeTo((float)(0.75 * explosionDelay), 0));
                }
            }
            if (Parent is Level)
            {
                (Parent as Level).Statistics.currentDeathes += 1;
                GlobalGameSettings.currentSettings.TotalDeathes += 1;
                (Parent as Level).bf.Opacity = 100;
                (Parent as Level).bf.Color = CCColor3B.Red;
                // Stops the level's per-frame update; the reset callback below schedules it again.
                Parent.Unschedule(lvl.OnStep);
                BackgroundFlash flash = (Parent as Level).bf;
                // A death within a second of the last respawn finds the last flash still fading:
                // it is taken off first, so its end does not remove the new flash and its actions.
                flash.RemoveFromParent(true);
                // Timeline on the flash: a 0.5-second fade with the mine pinning and, after
                // explosionDelay, the explosion; a 1.5-second ScaleTo to 1 serves as a wait; at
                // 2.0 seconds the ball is reset; the flash then fades for 1 second and is removed
                // at 3.0 seconds.
                flash.RunAction(new CCSequence(
                        new CCSpawn(
                         new CCFadeTo(0.5f, 0),
                           new CCCallFunc(() =>
                            {
                                // Keeps the ball at its offset from the mine each frame and stops
                                // the mine skin's actions, so both hold still until the explosion.
                                if (Killer is HeavyMine)
                                {
                                    CCPoint diff = this.Position - Killer.Position;
                                    (Killer as HeavyMine).Skin.StopAllActions();
									Schedule((obj) =>
                                    {
                                        this.Position = Killer.Position + diff;
                                    });
                                }

                            }),
                        new CCSequence(
                            new CCScaleTo((float)explosionDelay, 1),
                            new CCCallFunc(() =>
                            {
                                if (Killer is HeavyMine)
                                {
				                    // Removes the pinning schedule added above before the ball is
				                    // hidden, and keeps only the bounds check, as Dead does.
				                    UnscheduleAll();
				                    Schedule(OnStep);
                                    Visible = false;
                                    HeavyMine mine = Killer as HeavyMine;
                                    mine.Visible = false;
                                    // Tag 12 lets the reset callback remove the blow sprite with
                                    // RemoveAllChildrenByTag.
                                    blow = new CCSprite("images/LevelObjects/Blow");
                                    blow.RunAction(new CCSequence(
                                            new CCFadeIn(0.2f),
                                        new CCFadeOut(0.2f)));
                                    blow.Scale = 0;
                                    blow.RunAction(new CCScaleTo(0.2f, 2));
                                    blow.Tag = 12;
                                    blow.Position = Killer.Position;
                                    lvl.AddChild(blow);
                                    this.Visible = false;
                                    // Spawns 26 dust pieces (i from 0 to 25), alternating between
                                    // two textures, spread over the mine's bounds.
                                    for (int i = 0; i <= 25; i++)
                                    {
                                        var stuff = new CCSprite("images/LevelObjects/MineDust" + i % 2)
                                        {
                                            Scale = CCRandom.GetRandomFloat(0.1f, 1.5f),
                                            PositionX = mine.PositionX + CCRandom.GetRandomInt(-(int)mine.Bounds.Size.Width / 2, (int)mine.Bounds.Size.Width / 2),
											PositionY = mine.PositionY + CCRandom.GetRandomInt(-(int)mine.Bounds.Size.Height / 2, (int)mine.Bounds.Size.Height / 2),
                                            Rotation = CCRandom.GetRandomInt(-180, 180)
                                        };
                                        // Moves each piece 20 times its offset from the centre: a
                                        // piece 5 pixels right travels 100 pixels further right
                                        // over 1 second.
                                        stuff.RunAction(new CCMoveBy(1, (stuff.Position - mine.Position) * 20));
                                        stuff.RunAction(new CCSequence(
                                            new CCFadeOut(2),
                                            new CCCallFunc(() =>
                                                {
                                                    stuff.RemoveFromParent(true); stuff = null;
                                                })));
                                        lvl.AddChild(stuff);
                                    }
                                    for (int i = 0; i <= 25; i++)
                                    {
                                        var stuff = new CCSprite("images/LevelObjects/Piece" + i % 2)
                                        {
                                            Scale = CCRandom.GetRandomFloat(0.1f, 1.5f),
                                            PositionX = this.PositionX + CCRandom.GetRandomInt(-Radius, Radius),
                                            PositionY = this.PositionY + CCRandom.GetRandomInt(-Radius, Radius),
                                            Rotation = CCRandom.GetRandomInt(-180, 180)
                                        };
                                        stuff.RunAction(new CCMoveBy(1, (stuff.Position - this.Position) * 20));
										stuff.RunAction(new CCSequence(
                                            new CCFadeOut(1),
											new CCCallFunc(() =>
                                            {
                                                stuff.RemoveFromParent(true);stuff=null;
                                            })));
                                        lvl.AddChild(stuff);
                                    }
                                }

                                // A drawn Lazer or a BulletFactory hides the ball and breaks it
                                // into 26 pieces at their default scale.
                                if (Killer is Lazer || Killer is BulletFactory)
                                {
                                    if (Killer is BulletFactory || (Killer as Lazer).isDraw)
                                    {
                                        Visible = false;
                                        for (int i = 0; i <= 25; i++)
                                        {
                                            var stuff = new CCSprite("images/LevelObjects/Piece" + i % 2)
                                            {
                                                PositionX = this.PositionX + CCRandom.GetRandomInt(-Radius, Radius),
                                                PositionY = this.PositionY + CCRandom.GetRandomInt(-Radius, Radius),
                                                Rotation = CCRandom.GetRandomInt(-180, 180)
                                            };
                                            stuff.RunAction(new CCMoveBy(1, (stuff.Position - this.Position) * 20));
											stuff.RunAction(new CCSequence(
                                            new CCFadeOut(1),
											new CCCallFunc(() =>
                                                {
                                                    stuff.RemoveFromParent(true); stuff = null;
                                                })));
                                            lvl.AddChild(stuff);
                                        }
                                    }
                                }
                            }))),
                        new CCScaleTo(1.5f, 1),
                        new CCParallel(
                            new CCCallFunc(() =>
                            {
                                (Parent as Level).bf.Color = CCColor3B.White;
                                // Runs at 2.0 seconds: clears the blow sprite and any tag-12
                                // children, shows the ball at opacity 0 and restarts the level's
                                // update, while ResetNotifications runs alongside.
                                if (blow != null)
                                {
                                    blow.Visible = false;
                                }
                                lvl.RemoveAllChildrenByTag(12, true);
                                blow = null;
                                Visible = true;
                                Opacity = 0;
                                lvl.Schedule(lvl.OnStep);
                            }),
                            new CCCallFunc(ResetNotifications)),
                        new CCFadeOut(1),
                        new CCCallFunc(() =>
                        {
                            // Takes the flash off the level once its last fade has ended.
                            lvl.bf.RemoveFromParent(true);
                        })));
                    (Parent as Level).AddChild((Parent as Level).bf,1);
            }

            Level.levelRunning = true;
            // Stops the body at once, so the ball does not move while the sequence plays.
            ballBody.LinearVelocity = new b2Vec2(0f, 0f);
			(Parent as Level).Statistics.TimeFromDeathToComplete = 0;

			// Removes every schedule, including the particle trail from AddStreak1, and keeps only
			// the bounds check.
			UnscheduleAll ();
            Schedule(OnStep);
        }

        /// <summary>
        /// Puts body and node back at StartPoint with the starting velocity, restores the tint and
        /// shine, and resets the Level.
        /// </summary>
        public void ToDefault()
        {
			Children[0].Color = CCColor3B.White;

            lives = 20;
            SetNewPosition(StartPoint.X, StartPoint.Y);
            ballBody.LinearVelocity =new b2Vec2(Velocity.X,Velocity.Y);
			if (shine != null)
			{
				shine.Scale = 1.1608f;
				shine.Opacity = 150;
			}
			this.Position = new CCPoint (StartPoint.X, StartPoint.Y);
            if (Parent is Level)
            {
                (Parent as Level).Reset();
            }
            // Cleared last, so ScaleVelocity stays idle until the reset above is done.
            isDead = false;

        }

        /// <summary>
        /// The integers become the Box2D velocity directly; a later ScaleVelocity call brings the
        /// speed back to internalVelocity.
        /// </summary>
        public void SetNewVelocity(int dx, int dy)
        {
            ballBody.LinearVelocity = new b2Vec2(dx,dy);
        }

		/// <summary>
		/// Restores the level's timer, counters and line-length labels to their starting look; it
		/// is called from Dead's reset step.
		/// </summary>
		void ResetNotifications()
		{
			{
				// A zero timer means no trial countdown, so the countdown label is left as it is.
				if ((Parent as Level).timer != 0)
				{
					(Parent as Level).count = (Parent as Level).timer;
						// A timer of 45 gives the text "0:45", and a timer of 5 gives "0:5".
						Level.TrialTimer.Text =
							"0:" + (Parent as Level).timer.ToString();
						Level.TrialTimer.Position = new CCPoint(380,430);
						Level.TrialTimer.Scale = 0.6f;
						Level.TrialTimer.StopAllActions();
						Level.TrialTimer.Color = CCColor3B.White;
				}
			}
			LineNotification.StopAllActions();
				// Texts come from the level's current counts, and the label stays hidden at
				// opacity 0 until something shows it.
				LineNotification.Text = (Parent as Level).linec.ToString();
				LineNotification.Opacity = 0;
					LineNotification.Color = new CCColor3B(157,220,249);
				LineNotification.Scale = 0.34f;
			WallNotification.StopAllActions();
				WallNotification.Text = (Parent as Level).wallc.ToString();
				WallNotification.Opacity = 0;
					WallNotification.Color = new CCColor3B (188, 190, 192);
				WallNotification.Scale = 0.34f;
            (Parent as Level).LineLengthCircle.StopAllActions();
            (Parent as Level).linelen.StopAllActions();
            (Parent as Level).LineLengthCircle.Opacity = 0;
            (Parent as Level).LineLengthCircle.Color = CCColor3B.White;
			(Parent as Level).linelen.Color = CCColor3B.White;
            (Parent as Level).linelen.Opacity = 0;
            (Parent as Level).linelen.Scale = 1;

            (Parent as Level).linelen.Text = (Parent as Level).linelength.ToString();
            (Parent as Level).linelen.Position = new CCPoint((Parent as Level).LineLengthCircle.ContentSize.Width / 2 - 25, (Parent as Level).LineLengthCircle.ContentSize.Height / 2 - 24);

			
		}
       
	}
}
