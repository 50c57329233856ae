/*
 * Builds the third story level as a tutorial: four wall polygons, one Lazer, a single ball and a
 * save zone, with hint sprites drawn over the playfield. Two per-frame callbacks run for the
 * level's lifetime. One turns an arrow attached to the ball toward the save zone. The other hides
 * the hand and hold hints once the ball's centre comes within 100 units of the zone's centre.
 * Touch handlers hide the hand while a touch is down and restart its looping swipe when the touch
 * ends, so the hand only appears after the first touch.
 */
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Media;


namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level03 : Level
    {
        /// <summary>
        /// Turned every frame by OnStep; it holds the arrow sprite at an offset, so turning the
        /// node swings the sprite around the ball instead of spinning it in place.
        /// </summary>
        private CCNode arrow;
        private CCSprite Hand;
        /// <summary>
        /// Orig is where the hand's swipe ends and Dist where it starts; the sequence in act
        /// repeats these same coordinates as literals.
        /// </summary>
        private CCPoint Orig;
        private CCPoint Dist;
        private CCAction act;
		private CCLabelTtf holdText;
		private CCSprite hold;
		
		bool startedtouch;

        double alfa;
        double b;
        float dx;
        CCPoint prev;
        float koef;

		
		public Level03() : base(false)
		{
			Orig = new CCPoint(800f, 280f);
			Dist = new CCPoint(440.0f, 245f);
			// Looping hand hint: wait 1 s (a zero move serves as a delay), fade in, slide from
			// (440,245) to (800,280) in 0.99 s, wait 1 s, then fade out while shrinking to 0.7. It
			// then snaps back to (440,245) at scale 0.5, so each pass starts from the same pose.
			// It is only started from TouchesEnded.
			act = new CCRepeatForever(new CCSequence(
				new CCMoveBy(1f, CCPoint.Zero), 
				new CCFadeIn(0.3f),
				new CCMoveTo(0.99f, new CCPoint(800f, 280f)),
				new CCMoveBy(1f, CCPoint.Zero),
				new CCParallel(
					new CCFadeOut(0.5f), 
					new CCScaleTo(0.5f, 0.7f)
				),
				new CCMoveTo(0f, new CCPoint(440f, 245f)), 
				new CCScaleTo(0f, 0.5f)
			));
            
			hold = new CCSprite("images/Tutorial/TEXThold")
			{
				Scale = 1.0f
			};
            prev = new CCPoint(0.0f, 0.0f);
            koef = -5.0f;
            
                bgSkin2 = new CCSprite("levels/03")
                {
                    AnchorPoint = CCPoint.AnchorLowerLeft
                };
                Statistics = new SMLevelStatistics(new int[] { 2, 4, 9 });

                hold.Position = new CCPoint(400.0f, 240.0f);
                hold.Opacity = 0;
                AddChild(hold, 1);

                Hand = new CCSprite("images/Tutorial/TutorialHand");
                Hand.Scale = 0.5f;
                Hand.Opacity = 0;
				// Starts invisible at the swipe end point; no action runs on it until the first
				// touch ends.
				Hand.Position = Orig;
                this.AddChild(Hand, 1);

                CCLabelTtf Header = new CCLabelTtf("TUTORIAL", "Microsoft_Yi_Baiti", 37)
                {
                    Position = new CCPoint(18, 452), AnchorPoint = CCPoint.AnchorMiddleLeft, Opacity = 80, Scale = 0.8f
                };
                AddChild(Header);
                this.LevelTag = 2;

                Wall wall = new Wall();
                wall.points = new List<CCPoint>() { new CCPoint(1, 479), new CCPoint(1, 280), new CCPoint(393, 280), new CCPoint(393, 479) };
                this.BorderList.Add(wall);

                wall = new Wall();
                wall.points = new List<CCPoint>() { new CCPoint(0, 245), new CCPoint(34, 279), new CCPoint(0, 279) };
                this.BorderList.Add(wall);

                wall = new Wall();
                wall.points = new List<CCPoint>() { new CCPoint(393, 282), new CCPoint(423, 312), new CCPoint(392, 312)};
                this.BorderList.Add(wall);

                wall = new Wall();
                wall.points = new List<CCPoint>() { new CCPoint(392, 480), new CCPoint(392, 310), new CCPoint(424, 310), new CCPoint(424, 480)};
                this.BorderList.Add(wall);

                this.LevelObjects.Add(new Lazer(new CCPoint(792, 365), new CCPoint(433, 379)));
                Balls.Add(new Ball(new CCPoint(58, 83), new CCPoint(3, 10), 35, this._world, 0));
				
                this.SaveZone = new SaveZone(true, 50, 3, this)
                {
                    Position = new CCPoint(714, 76)
                };

                AddAll();
            // Runs every frame. If TouchesEnded restarts the hand while the ball is within 100
            // units of the save zone, the hint is stopped and hidden again on the next tick.
            Action<float> exitSchedul = (float dt) =>
                {
                    if (CCPoint.Distance(Balls[0].Position, SaveZone.Position) < 100)
                    {
                        Hand.StopAllActions();
                        Hand.Opacity = 0;
                        hold.StopAllActions();
                        hold.Opacity = 0;
                    }
                };
                    Schedule(exitSchedul);
				
				arrow = new CCNode();
				
                CCSprite arrowSprite = new CCSprite("images/Tutorial/Arrow-1");

                Schedule(OnStep);
                arrowSprite.Rotation = 90;
                // Offset by the ball's radius plus 25 along the arrow node's x axis, so the sprite
                // sits just outside the ball's edge on the side the node points to. Balls[0] must
                // exist here or the indexing throws.
                arrowSprite.Position = new CCPoint(Balls[0].Radius + 25, 0);
                arrowSprite.AnchorPoint = CCPoint.AnchorMiddle;
                arrowSprite.Scale = 0.8f;
                arrowSprite.Opacity = 100;
                arrow.AddChild(arrowSprite);
                Balls[0].AddChild(arrow);
		}


        void OnStep(float dt)
        {
            if (Balls.Count != 0)
                {
                    float rot;

                                // Both branches below reduce to 180 minus rot, and 90 stays 90.
                                // This turns the math angle of the zone-to-ball vector into a
                                // clockwise Cocos rotation that points the node's x axis from the
                                // ball toward the zone. Example: ball at (58,83) and zone at
                                // (714,76) give atan2 of about 179.4 degrees, so rot becomes about
                                // 0.6 and the arrow points almost straight right.
                                rot = CCMathHelper.ToDegrees((float)Math.Atan2((Balls[0].PositionY - SaveZone.PositionY), (Balls[0].PositionX - SaveZone.PositionX)));
                                    if (rot < 90)
                                        rot = Math.Abs(90 - rot) + 90;
                                    else if (rot > 90)
                                        rot = 90 - Math.Abs(90 - rot);

                                // Hidden while the ball's circle and the save zone's circle
                                // overlap, and shown again once they separate.
                                if (CCPoint.Distance(SaveZone.Position, Balls[0].Position) < Balls[0].Radius + SaveZone.Radius)
                                {
                                    arrow.Visible = false;
                                }
                                else
                                {
                                    arrow.Visible = true;
                                }

                                arrow.RotationX = rot;
                                arrow.RotationY = rot;
                }

        }

		public override void TouchesBegan(List<CCTouch> touches, CCEvent touchEvent)
		{
			// Hides the hand before the base touch handling, so the hint disappears as soon as the
			// player touches.
			Hand.Visible = false;
            Hand.StopAllActions();
            base.TouchesBegan(touches, touchEvent);
        }

		public override void TouchesEnded(List<CCTouch> touches, CCEvent touchEvent)
		{
            base.TouchesEnded(touches, touchEvent);
			
            // Resets the hand to the swipe's start pose before rerunning act, so every release
            // restarts the loop from its first delay instead of mid-swipe.
            Hand.Scale = 0.5f;
            Hand.Opacity = 0;
			Hand.Position = Dist;
            Hand.Visible = true;
			Hand.RunAction(act);

            if (CCPoint.Distance(Balls[0].Position, SaveZone.Position) >= 100)
            {
                startedtouch = false;
            }
		}
		
		/// <summary>
		/// Wraps a newly built level in a new scene for the given window.
		/// </summary>
		public static CCScene Scene(CCWindow mainWindow)
		{
			CCScene scene = new CCScene(mainWindow);
			Level03 node = new Level03();
			scene.AddChild(node);
			return scene;
		}

        void HideHintsNearSaveZone(float dt)
        {
            if (CCPoint.Distance(Balls[0].Position, SaveZone.Position) < 100)
            {
                Hand.StopAllActions();
                Hand.Opacity = 0;
                hold.StopAllActions();
                hold.Opacity = 0;
            }
        }
    }
}
