/*
 * Builds the fourth story level as a tutorial: five wall polygons, a Lazer given a rectangle, one
 * ball and a save zone, plus a pulsing notification sprite. A per-frame OnStep turns an arrow
 * attached to the ball. While a Lazer in LevelObjects reports Active, the arrow points at the
 * fixed point (130,130); otherwise it points at the save zone. The first touch stops and hides the
 * notification, and nothing restarts it.
 */
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.StoryMode.Levels;
using LANVOLIX.Logic.Walls;
using System;
using System.Collections.Generic;
using LANVOLIX.Logic;
using CocosSharp;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level04 : Level
    {
        private CCSprite hold;
		
			bool startedtouch;

        double alfa;
        double b;
        float dx;
        CCPoint prev;
        float koef;

        CCNode arrow;

        CCSprite notification;

        public Level04() : base(false)
            {
                hold = new CCSprite("images/Tutorial/TEXThold")
                {
                    Scale = 1.0f
                };
                prev = new CCPoint(0.0f, 0.0f);
                koef = -5.0f;
                bgSkin2 = new CCSprite("levels/04")
                {
                    AnchorPoint = CCPoint.AnchorLowerLeft
                };
                Statistics = new SMLevelStatistics(new int[] { 2, 4, 9 });

                notification = new CCSprite("levels/tut1");
                notification.Position = new CCPoint(430, 260);
                AddChild(notification, 1);
                // Pulses the opacity between 200 and 100, taking 0.8 s each way, until
                // TouchesBegan stops it.
                notification.RunAction(new CCRepeatForever(new CCSequence(new CCFadeTo(0.8f,200), new CCFadeTo(0.8f, 100))));

                hold.Position = new CCPoint(400.0f, 240.0f);
                hold.Opacity = 0;
                AddChild(hold, 1);

                CCLabelTtf Header = new CCLabelTtf("TUTORIAL", "Microsoft_Yi_Baiti", 37)
                {
                    Position = new CCPoint(18, 452), AnchorPoint = CCPoint.AnchorMiddleLeft, Opacity = 80, Scale = 0.8f
                };
                AddChild(Header);

                this.LevelTag = 3;

                Wall wall = new Wall();
                wall.points = new List<CCPoint>() { new CCPoint(0, 480), new CCPoint(0, 430), new CCPoint(532, 430), new CCPoint(532, 480) };
                this.BorderList.Add(wall);

                wall = new Wall();
                wall.points = new List<CCPoint>() { new CCPoint(0, 52), new CCPoint(0, 0), new CCPoint(533, 0), new CCPoint(533, 52) };
                this.BorderList.Add(wall);

                wall = new Wall();
                wall.points = new List<CCPoint>() { new CCPoint(530, 430), new CCPoint(591, 370), new CCPoint(798, 371), new CCPoint(798, 480), new CCPoint(531, 480) };
                this.BorderList.Add(wall);

                wall = new Wall();
                wall.points = new List<CCPoint>() { new CCPoint(590, 110), new CCPoint(532, 51), new CCPoint(532, 2), new CCPoint(800, 2), new CCPoint(800, 111) };
                this.BorderList.Add(wall);

                this.SaveZone = new SaveZone(70, 4, this)
                {
                    Position = new CCPoint(717, 240)
                };

                wall = new Wall();
                // Bar from x 0 to 400 between y 235 and 252. It splits the left part of the field
                // into an upper lane, where the ball starts, and a lower lane.
                wall.points = new List<CCPoint>() { new CCPoint(0, 252), new CCPoint(0, 235), new CCPoint(400, 235), new CCPoint(400, 252) };
                this.BorderList.Add(wall);
                
                Balls.Add(new Ball(new CCPoint(94, 342), new CCPoint(4, 4), 35, this._world, 0));

                this.LevelObjects.Add(new Lazer(new CCPoint(604, 121), new CCPoint(604, 362), new CCRect(70,90,100,100)));

                CCSprite arrowSprite = new CCSprite("images/Tutorial/Arrow-1");
                arrow = new CCNode();

                Schedule(OnStep);
                arrowSprite.Rotation = 90;
                // Places the sprite just outside the ball's edge along the arrow node's x axis;
                // Balls[0] must exist at this point.
                arrowSprite.Position = new CCPoint(Balls[0].Radius + 25, 0);
                arrowSprite.AnchorPoint = CCPoint.AnchorMiddle;
                arrowSprite.Scale = 0.8f;
                arrowSprite.Opacity = 100;
                arrow.AddChild(arrowSprite);
                Balls[0].AddChild(arrow);


                AddAll();
            }

            void OnStep(float dt)
            {
                // Keeps the last Lazer found. If there is none, lazer stays null and the arrow
                // uses the save-zone branch.
                Lazer lazer = null;
                foreach (LevelObject levelObject in LevelObjects)
                    if (levelObject is Lazer)
                    {
                        lazer = (levelObject as Lazer);
                    }

                // An active Lazer redirects the arrow to the hard-coded point (130,130), which is
                // not read from any object. Example: with the ball at its start (94,342),
                // atan2(212, -36) is about 99.6 degrees, so rot becomes 80.4 and the arrow turns
                // down and slightly right toward that point.
                if (Balls.Count != 0 && lazer != null && lazer.Active)
                {
                    float rot = CCMathHelper.ToDegrees((float)Math.Atan2((Balls[0].PositionY - 130), (Balls[0].PositionX - 130)));

                    // In both branches this works out to 180 minus rot. It turns the
                    // counterclockwise math angle of the target-to-ball vector into a clockwise
                    // Cocos rotation that points from the ball to the target.
                    if (rot < 90)
                        rot = Math.Abs(90 - rot) + 90;
                    else if (rot > 90)
                        rot = 90 - Math.Abs(90 - rot);

                    // Visibility still follows overlap with the save zone, even while the arrow is
                    // aimed at (130,130).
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
                else
                    if (Balls.Count != 0)
                    {
                        // Save-zone target, used when no Lazer exists or the Lazer is inactive.
                        float rot = CCMathHelper.ToDegrees((float)Math.Atan2((Balls[0].PositionY - SaveZone.PositionY), (Balls[0].PositionX - SaveZone.PositionX)));
                        if (rot < 90)
                            rot = Math.Abs(90 - rot) + 90;
                        else if (rot > 90)
                            rot = 90 - Math.Abs(90 - rot);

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
                base.TouchesBegan(touches, touchEvent);

                // Stopped and zeroed on every touch and never restarted, so the notification only
                // shows until the first touch.
                notification.StopAllActions();
                notification.Opacity = 0;
            }

            public override void TouchesEnded(List<CCTouch> touches, CCEvent touchEvent)
            {
                base.TouchesEnded(touches, touchEvent);

                // startedtouch is cleared only when the ball's centre is at least 100 units from
                // the save zone's centre.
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
			Level04 node = new Level04();
			scene.AddChild(node);
			return scene;
		}
    }
}
