/*
 * Sets up the playfield of the level whose assets live under levels/18. The constructor fills the
 * inherited collections in order: achievement trials, the three sprites, statistics, the polygon
 * walls in BorderList, one ball, five lasers and the save zone, and calls AddAll only once all of
 * these exist. OnEnter and OnExit start and stop two audio loops around the base calls. The static
 * Scene method wraps a new instance in a CCScene for a window.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level18: Level
    {
        /// <summary>
        /// Every object of the level is built here, so each new Level18 starts from the same
        /// layout.
        /// </summary>
        public Level18():base(false)
        {
            // Achivement
            Achive = new Trials(
                new TouchesWithLineTrial(10, 14, 500, this),
                new TotalLineLengthTrial(800, 12, 500, this),
                new TimeTrial(20, 10, 500, this));

            // Background texture
            bgSkin1 = new CCSprite("levels/18-1" ) { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite("levels/18-2" ) { AnchorPoint = CCPoint.AnchorLowerLeft };

            // Walls
            wallsSprite = new CCSprite("levels/18-3" ) { AnchorPoint = CCPoint.AnchorLowerLeft };

            // The second array is empty, unlike the first with three entries.
            Statistics = new SMLevelStatistics(new int[] { 2, 4, 9 }, new int[] {  });

            LevelTag = 17;

            // Create walls
            {
                // Each braced block gives pts and wall0 their own scope, so every wall can reuse
                // the same names. The points are added in outline order and the list goes to the
                // wall as is.
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(501, 208));
                pts.Add(new CCPoint(514, 200));
                pts.Add(new CCPoint(579, 407));
                pts.Add(new CCPoint(566, 413));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            } 
            {
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(630, 154));
                pts.Add(new CCPoint(663, 140));
                pts.Add(new CCPoint(799, 335));
                pts.Add(new CCPoint(699, 367));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }
            {
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(344, 481));
                pts.Add(new CCPoint(800, 335));
                pts.Add(new CCPoint(799, 480));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }
            {
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(527, 0));
                pts.Add(new CCPoint(636, 0));
                pts.Add(new CCPoint(582, 54));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }
            {
                // This wall hugs the lower-left corner, running from (0, 88) down to (1, 1) and
                // along the bottom to (225, 0).
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(0, 88));
                pts.Add(new CCPoint(1, 1));
                pts.Add(new CCPoint(225, 0));
                pts.Add(new CCPoint(214, 14));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }
            {
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(174, 27));
                pts.Add(new CCPoint(177, 34));
                pts.Add(new CCPoint(153, 41));
                pts.Add(new CCPoint(150, 35));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }
            {
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(379, 234));
                pts.Add(new CCPoint(383, 248));
                pts.Add(new CCPoint(266, 287));
                pts.Add(new CCPoint(260, 273));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }
            {
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(132, 158));
                pts.Add(new CCPoint(178, 158));
                pts.Add(new CCPoint(178, 229));
                pts.Add(new CCPoint(149, 229));
                pts.Add(new CCPoint(129, 200));
                pts.Add(new CCPoint(123, 177));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }
            {
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(178, 193));
                pts.Add(new CCPoint(272, 284));
                pts.Add(new CCPoint(178, 315));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }
            {
                // Consecutive walls here meet almost exactly: this one starts at (148, 230) just
                // above the previous wall's (149, 229). Its last point (147, 264) sits next to
                // where the next wall starts, at (148, 265), so the pieces stack without a gap.
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(148, 230));
                pts.Add(new CCPoint(178, 231));
                pts.Add(new CCPoint(178, 272));
                pts.Add(new CCPoint(147, 264));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }
            {
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(148, 265));
                pts.Add(new CCPoint(179, 272));
                pts.Add(new CCPoint(178, 315));
                pts.Add(new CCPoint(73, 350));
                pts.Add(new CCPoint(73, 342));
                pts.Add(new CCPoint(74, 334));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }
            {
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(0, 159));
                pts.Add(new CCPoint(21, 158));
                pts.Add(new CCPoint(32, 179));
                pts.Add(new CCPoint(37, 214));
                pts.Add(new CCPoint(28, 237));
                pts.Add(new CCPoint(0, 245));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }
            {
                // x = -1 puts one vertex a unit past the left edge, overlapping the wall above,
                // which ends at (0, 245).
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(28, 238));
                pts.Add(new CCPoint(28, 264));
                pts.Add(new CCPoint(-1, 276));
                pts.Add(new CCPoint(0, 245));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }
            {
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(27, 263));
                pts.Add(new CCPoint(36, 282));
                pts.Add(new CCPoint(50, 350));
                pts.Add(new CCPoint(1, 350));
                pts.Add(new CCPoint(0, 274));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }
            {
                List<CCPoint> pts = new List<CCPoint>();
                pts.Add(new CCPoint(36, 283));
                pts.Add(new CCPoint(112, 300));
                pts.Add(new CCPoint(74, 349));
                pts.Add(new CCPoint(50, 349));
                Wall wall0 = new Wall();
                wall0.points = pts;
                BorderList.Add(wall0);
            }



            // The ball takes the inherited _world, which it can use because the base constructor
            // has already run before this body.
            Balls.Add( new Ball(new CCPoint(41,411), new CCPoint(0,-4), 25, _world, 1));
            // Each laser is given its two end points in the same coordinates as the walls.
            this.LevelObjects.Add( new Lazer(new CCPoint( 355, 466 ), new CCPoint( 434, 439 )));
            this.LevelObjects.Add( new Lazer(new CCPoint( 594, 388 ), new CCPoint( 677, 360 )));
            this.LevelObjects.Add( new Lazer(new CCPoint( 200, 199 ), new CCPoint( 263, 257 )));
            // These last two lasers also take a 50 by 50 CCRect as a third argument, which the
            // first three do not.
            this.LevelObjects.Add( new Lazer(new CCPoint( 655, 149 ), new CCPoint( 605, 30 ), new CCRect( 596, 268, 50, 50)));
            this.LevelObjects.Add( new Lazer(new CCPoint( 506, 185 ), new CCPoint( 555, 28 ), new CCRect( 73, 213, 50, 50)));
            // The save zone also gets this level and is placed through its Position initializer
            // after construction.
            SaveZone = new SaveZone(true, 50, 18,this) { Position = new CCPoint(730, 79)};
            // Runs last, after every wall, ball, laser and the save zone has been set.
            AddAll();
        }

        public override void OnEnter()
        {
            // Both loops start before base.OnEnter runs.
            AudioManager.RutzAudio.Mech_Loop_2.Play(true, 0, 0);
            AudioManager.RutzAudio.Wind_Loop.Play(true, 0, 0);
            base.OnEnter();
        }

        public override void OnExit()
        {
            // Stops the two loops started in OnEnter, in reverse order, so neither keeps playing
            // once the level is left.
            AudioManager.RutzAudio.Wind_Loop.Stop();
            AudioManager.RutzAudio.Mech_Loop_2.Stop();
            base.OnExit();
        }

        public static CCScene Scene(CCWindow mainWindow)
        {
            // Every call builds a fresh Level18 layer, so no state is carried over from an earlier
            // scene.
            var scene = new CCScene(mainWindow);
            var layer = new Level18();
            scene.AddChild(layer);
            return scene;
        } 
        
    }


}
