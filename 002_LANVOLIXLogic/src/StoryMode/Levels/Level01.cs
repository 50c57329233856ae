/*
 * Defines the first two tutorial levels, each built on Level with one ball, a save zone, a star
 * rule and an arrow that points from the ball toward the save zone. A per-frame OnStep turns the
 * arrow and hides it once the ball overlaps the zone. Level01 adds a looping hand animation and a
 * pulsing notice: a touch starts by hiding both, and lifting the finger restarts the hand from its
 * start pose. Level02 adds wall polygons that leave a single horizontal gap for the ball to pass
 * through. The static Scene methods wrap a fresh layer in a new CCScene.
 */
using LANVOLIX.Logic.Effects;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
using System;
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.StoryMode;
namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level01 : Level
    {
        /// <summary>
        /// Animated hint sprite; it runs act from Orig, is hidden by TouchesBegan and is restarted
        /// by TouchesEnded.
        /// </summary>
        CCSprite Hand;

        CCPoint Orig;
        CCPoint Dist;

        CCAction act;

        CCNode arrow;

        double alfa;
        double touchDistance;
        /// <summary>
        /// Running total of finger travel across TouchesMoved calls; it grows only while it is at
        /// most 60.
        /// </summary>
        float dx;
        CCPoint prev;
        float koef;

        CCSprite notification;

        public Level01() :
            base(false)
        {
            Orig = new CCPoint(122, 102);
            Dist = new CCPoint(400, 380);
            // One cycle: 1 s pause (a zero MoveBy), 0.3 s fade in, 0.99 s move to (400, 380), 1 s
            // pause, a 0.5 s fade out while shrinking to 0.7, then an instant jump back to (122,
            // 102) at scale 0.5, repeated forever.
            act = new CCRepeatForever(new CCSequence(
            new CCMoveBy(1f, new CCPoint(0, 0)),
            new CCFadeIn(0.3f),
            new CCMoveTo(0.99f, new CCPoint(400, 380)),
            new CCMoveBy(1f, new CCPoint(0, 0)),
            new CCParallel(new CCFadeOut(0.5f), new CCScaleTo(0.5f, 0.7f)),
            new CCMoveTo(0, new CCPoint(122, 102)),
            new CCScaleTo(0, 0.5f)
            ));

            prev = new CCPoint(0, 0);
            koef = -5f;

            notification = new CCSprite("levels/Tutorial");
            notification.Position = new CCPoint(330, 240);
            AddChild(notification, 1);
            // Opacity swings between 200 and 100 every 0.8 s until the first touch stops it.
            notification.RunAction(new CCRepeatForever(new CCSequence(new CCFadeTo(0.8f, 200), new CCFadeTo(0.8f, 100))));

            bgSkin2 = new CCSprite("levels/01") { AnchorPoint = CCPoint.AnchorLowerLeft };

            // With death thresholds {2, 4, 9}, 0–2 deaths give 3 stars, 3–4 give 2, 5–9 give 1 and
            // 10 or more give 0.
            Statistics = new SMLevelStatistics(
                new int[] { 2, 4, 9 },
                new int[] { 10 });

            LevelTag = 0;
            Hand = new CCSprite("images/Tutorial/TutorialHand");
            Hand.Scale = 0.5f;
            // The hand runs its action from the start but stays invisible until the first
            // TouchesEnded sets Visible to true.
            Hand.Opacity = 0;
            Hand.Rotation = -45;
            Hand.Visible = false;
            Hand.Position = Orig;
            AddChild(Hand, 1);
            Hand.RunAction(act);


            Balls.Add(new Ball(new CCPoint(268, 50), new CCPoint(0, -900), 35, _world, 0));
            

            arrow = new CCNode();
            CCSprite arrowPART = new CCSprite("images/Tutorial/Arrow-1");

            // Runs OnStep every frame to keep the arrow aimed at the save zone.
            Schedule(OnStep);
            


            arrowPART.Rotation = 90;
            // The sprite sits 25 units beyond the ball's radius on the arrow node's local x axis,
            // so rotating the parent node swings it around the ball's rim.
            arrowPART.Position = new CCPoint(Balls[0].Radius + 25, 0);
            arrowPART.AnchorPoint = CCPoint.AnchorMiddle;
            arrowPART.Scale = 0.8f;
            arrowPART.Opacity = 100;

            arrow.AddChild(arrowPART);
            // Parenting to the ball makes the arrow follow the ball's position without any
            // per-frame moves.
            Balls[0].AddChild(arrow);



            SaveZone = new SaveZone(50, 1, this, 0) { Position = new CCPoint(697, 240) };

            AddAll();

            // Also runs every frame, stopping the hand once the ball is within 100 units of the
            // zone.
            Schedule(HideHandNearSaveZone);
            
            AddChild(new CCLabelTtf("TUTORIAL", "Microsoft_Yi_Baiti", 37) { Position = new CCPoint(18, 452) , AnchorPoint = CCPoint.AnchorMiddleLeft , Opacity = 80, Scale = 0.8f});
       
        }

        void Skip_OnButtonTap(Object sender)
        {
            AudioManager.AudioManager.DefaultManager.StopAllMusic();
            AudioManager.RutzAudio.ButtonPress.Play();
            RemoveAllChildren(true);
            for (int i = 0; i < GlobalGameSettings.currentSettings.SharedZoneDirector.Zones.Count; i++)
            {
                if (GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[i].isOpened)
                {
                    GlobalGameSettings.lastZone = i;
                }
            }
            AddChild(new Loader(WhereToGo.ToLevelSelector, 0), 1);
        }

        void OnStep(float dt)
        {
            // The guard skips all work when the ball list is empty.
            if (Balls.Count != 0)
            {
                // Angle of the zone-to-ball vector, in degrees from -180 to 180.
                float rotate = CCMathHelper.ToDegrees((float)Math.Atan2(Balls[0].PositionY - SaveZone.PositionY, Balls[0].PositionX - SaveZone.PositionX));
                // Both branches, and the untouched case of exactly 90, give 180 minus the angle.
                // For example, a ball directly left of the zone gives 180 and then 0, and a ball
                // directly below gives -90 and then 270. CocosSharp rotation is clockwise, so a
                // clockwise turn of 180 minus the angle places the +x sprite in the direction from
                // the ball to the zone.
                if (rotate < 90)
                    rotate = Math.Abs(90 - rotate) + 90;
                else
                    if (rotate > 90)
                    rotate = 90 - Math.Abs(90 - rotate);
                // The arrow hides while the ball and zone circles overlap, meaning the centre
                // distance is less than the sum of their radii.
                if (CCPoint.Distance(SaveZone.Position, Balls[0].Position) < Balls[0].Radius + SaveZone.Radius)
                {
                    arrow.Visible = false;
                }
                else
                    arrow.Visible = true;
                // Setting RotationX and RotationY to the same value turns the node without skewing
                // it.
                arrow.RotationX = rotate;
                arrow.RotationY = rotate;
            }
        }

        public override void TouchesMoved(List<CCTouch> touches, CCEvent touchEvent)
        {
            base.TouchesMoved(touches, touchEvent);
            // Movement handling stops once the ball is within 80 units of the save zone.
            if (CCPoint.Distance(Balls[0].Position, SaveZone.Position) <= 80)
                return;

            if (dx > 60)
            {
                alfa = Math.Atan(Math.Abs(touches[0].Location.Y - prev.Y) / Math.Abs(touches[0].Location.X - prev.X));
                touchDistance = Math.Abs(CCPoint.Distance(prev, touches[0].Location));
                CCPoint target = new CCPoint(0, 0);
                if (prev.X < touches[0].Location.X && prev.Y < touches[0].Location.Y)
                    target = new CCPoint((float)(koef * touchDistance * Math.Cos(alfa) + prev.X), (float)(koef * touchDistance * Math.Sin(alfa) + prev.Y));
                if (prev.X < touches[0].Location.X && prev.Y > touches[0].Location.Y)
                    target = new CCPoint((float)(koef * touchDistance * Math.Cos(alfa) + prev.X), (float)(prev.Y - koef * touchDistance * Math.Sin(alfa)));
                if (prev.X > touches[0].Location.X && prev.Y > touches[0].Location.Y)
                    target = new CCPoint((float)(prev.X - koef * touchDistance * Math.Cos(alfa)), (float)(prev.Y - koef * touchDistance * Math.Sin(alfa)));
                if (prev.X > touches[0].Location.X && prev.Y < touches[0].Location.Y)
                    target = new CCPoint((float)(prev.X - koef * touchDistance * Math.Cos(alfa)), (float)(prev.Y + koef * touchDistance * Math.Sin(alfa)));
            }
            else
            {
                dx += CCPoint.Distance(prev, touches[0].Location);
            }
        }

        /// <summary>
        /// The first contact hides the hand and stops its loop, and it also hides the pulsing
        /// notice for good, since nothing here shows it again.
        /// </summary>
        public override void TouchesBegan(List<CCTouch> touches, CCEvent touchEvent)
        {
            Hand.Visible = false;
            Hand.StopAllActions();
            base.TouchesBegan(touches, touchEvent);
            notification.StopAllActions();
            notification.Visible = false;
        }

        public override void TouchesEnded(List<CCTouch> touches, CCEvent touchEvent)
        {
            base.TouchesEnded(touches, touchEvent);

            // Scale, opacity, rotation and position are restored first because the stopped action
            // may have left the hand mid-fade, mid-shrink or mid-move. Restarting act without this
            // reset would begin the loop from that partial state.
            Hand.Scale = 0.5f;
            Hand.Opacity = 0;
            Hand.Rotation = -45;
            Hand.Position = Orig;
            Hand.Visible = true;
            Hand.RunAction(act);
        }

        /// <summary>
        /// Each call builds a new Level01, so the world, ball and hand start fresh.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow, bool isRepeated = false)
        {
            CCScene scene = new CCScene(mainWindow);
            var layer = new Level01();
            scene.AddChild(layer);

            return scene;
        }

        void HideHandNearSaveZone(float dt)
        {
            // The 100-unit radius is wider than the 80 used in TouchesMoved. A later TouchesEnded
            // still restarts the hand even near the zone.
            if (CCPoint.Distance(Balls[0].Position, SaveZone.Position) < 100)
            {
                Hand.StopAllActions();
                Hand.Opacity = 0;
            }
        }

    }
    /// <summary>
    /// Second tutorial level: the ball starts at (208, 100) on the left and the save zone sits at
    /// (520, 240) on the right, with a barrier between them.
    /// </summary>
    class Level02 : Level
    {
        CCSprite hold;
        CCNode arrow;
        CCPoint prev;
        public Level02() :
            base(false)
        {
            // The "hold" text is added at opacity 0, so it is not visible until something raises
            // its opacity.
            hold = new CCSprite("images/Tutorial/TEXThold") { Scale = 1f };

            prev = new CCPoint(0, 0);

            bgSkin2 = new CCSprite("levels/02") { AnchorPoint = CCPoint.AnchorLowerLeft };

            // Uses the same star thresholds as Level01 and an empty time array.
            Statistics = new SMLevelStatistics(
                new int[] { 2, 4, 9 },
                new int[] { });

            LevelTag = 1;

            hold.Position = new CCPoint(400, 240);
            hold.Opacity = 0;
            AddChild(hold, 1);
            AddChild(new CCLabelTtf("TUTORIAL", "Microsoft_Yi_Baiti", 37) { Position = new CCPoint(18, 452), AnchorPoint = CCPoint.AnchorMiddleLeft, Opacity = 80 , Scale =0.8f});

            Balls.Add(new Ball(new CCPoint(208, 100), new CCPoint(0, 8), 35, _world, 0));

            SaveZone = new SaveZone(70, 2, this, 0) { Position = new CCPoint(520, 240) };

            arrow = new CCNode();
            CCSprite arrowPART = new CCSprite("images/Tutorial/Arrow-1");

            Schedule(OnStep);


            arrowPART.Rotation = 90;
            arrowPART.Position = new CCPoint(Balls[0].Radius + 25, 0);
            arrowPART.AnchorPoint = CCPoint.AnchorMiddle;
            arrowPART.Scale = 0.8f;
            arrowPART.Opacity = 100;

            arrow.AddChild(arrowPART);
            Balls[0].AddChild(arrow);

            // The first four polygons block x ≈ 299–501 near the top and bottom edges and x ≈
            // 333–466 from y 342 up and from y 140 down. This leaves a passage between y 140 and
            // 342 at that point.
            Wall wall = new Wall();
            wall.points = new List<CCPoint>()
            {

                new CCPoint(299, 481),
                new CCPoint(334, 446),
                new CCPoint(467, 445),
                new CCPoint(501, 480),

            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {

                new CCPoint(299, 0),
                new CCPoint(501, 0),

                new CCPoint(467, 34),
                new CCPoint(333, 35),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {


                new CCPoint(334, 446),
                new CCPoint(334, 342),

                new CCPoint(466, 342),
                new CCPoint(466, 446),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {


                new CCPoint(333, 140),
                new CCPoint(333, 35),

                new CCPoint(466, 35),
                new CCPoint(466, 140),
            };
            BorderList.Add(wall);


            // These two thin strips, about 10–12 units high, narrow the passage further, to
            // roughly y 151–331.
            wall = new Wall();
            wall.points = new List<CCPoint>()
            {


                new CCPoint(345, 343),
                new CCPoint(345, 331),
                new CCPoint(455, 331),

                new CCPoint(455, 343),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {


                new CCPoint(346,151),
                new CCPoint(346, 141),

                new CCPoint(454, 141),
                new CCPoint(454, 151),
            };
            BorderList.Add(wall);

            AddAll();
        }

        /// <summary>
        /// Same arrow steering as Level01.OnStep: it turns to 180 minus the zone-to-ball angle and
        /// hides while the ball overlaps the zone.
        /// </summary>
        void OnStep(float dt)
        {
            if (Balls.Count != 0)
            {
                float rotate = CCMathHelper.ToDegrees((float)Math.Atan2(Balls[0].PositionY - SaveZone.PositionY, Balls[0].PositionX - SaveZone.PositionX));
                if (rotate < 90)
                    rotate = Math.Abs(90 - rotate) + 90;
                else
                    if (rotate > 90)
                    rotate = 90 - Math.Abs(90 - rotate);
                if (CCPoint.Distance(SaveZone.Position, Balls[0].Position) < Balls[0].Radius + SaveZone.Radius)
                {
                    arrow.Visible = false;
                }
                else
                    arrow.Visible = true;
                arrow.RotationX = rotate;
                arrow.RotationY = rotate;
            }
        }

        public override void TouchesEnded(List<CCTouch> touches, CCEvent touchEvent)
        {
            base.TouchesEnded(touches, touchEvent);
        }

        public static CCScene Scene(CCWindow mainWindow)
        {
            CCScene scene = new CCScene(mainWindow);
            var layer = new Level02();
            scene.AddChild(layer);

            return scene;
        }

    }
}
