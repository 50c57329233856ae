/*
 * Builds story level 15 as a Level layer and wraps it in a scene. The constructor sets the trials,
 * skins, statistics and tag. It then registers walls, three lasers, a mine, the ball, the save
 * zone and one more wall, all before AddAll. After that it sets the layer colour and adds
 * decorative screw and steam children directly. Unlike level 14, it overrides neither OnEnter nor
 * OnExit, so it starts and stops no audio.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.AudioManager;
namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level15 : Level
    {
        public Level15(): base(false)
        {
            // The first trial is given a point at (439,189), near the mine at (379,189) and
            // between the two six-sided walls.
            Achive = new Trials(new TakeStuff(this,new CCPoint(439,189)),
                                            new TimeTrial(20,1,1000,this),
                                            new TouchesWithWallTrial(7,2,2500,this));


             bgSkin1 = new CCSprite(@"levels/15-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite(@"levels/15-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            wallsSprite = new CCSprite(@"levels/15-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
            Statistics = new SMLevelStatistics(new int[] { 2, 4, 9 }, new int[] { });


            this.LevelTag = 14;
            Wall wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(635, 320), new CCPoint(798, 295), new CCPoint(799, 308), new CCPoint(646, 331) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(694, 301), new CCPoint(736, 294), new CCPoint(737, 305), new CCPoint(697, 314) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(762, 289), new CCPoint(773, 287), new CCPoint(777, 305), new CCPoint(764, 308) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(568, 2), new CCPoint(663, 1), new CCPoint(680, 65), new CCPoint(594, 88) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(587, 77), new CCPoint(597, 89), new CCPoint(563, 157), new CCPoint(552, 155) };
            BorderList.Add(wall);
            wall = new Wall();
            // Six-point walls shape the rounded blocks on either side of the central gap, which
            // runs from x 342 to x 486.
            wall.points = new List<CCPoint> { new CCPoint(564, 153), new CCPoint(562, 223), new CCPoint(490, 224), new CCPoint(486, 211), new CCPoint(486, 167), new CCPoint(491, 154) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(262, 151), new CCPoint(335, 152), new CCPoint(342, 169), new CCPoint(341, 209), new CCPoint(336, 224), new CCPoint(262, 225) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(209, 181), new CCPoint(245, 175), new CCPoint(251, 208), new CCPoint(196, 220), new CCPoint(197, 202) };
            BorderList.Add(wall);

            // The first two lasers take an extra rectangle beyond their two end points; the laser
            // at (672,337) uses the two-point form.
            LevelObjects.Add(new Lazer(new CCPoint(203,210),new CCPoint(213,481),new CCRect(501,38,50,50)));
            LevelObjects.Add(new Lazer(new CCPoint(645, 320), new CCPoint(562, 217), new CCRect(712, 361, 50, 50)));
            // This mine uses a different constructor from level 14, with an alignment value and no
            // rotation float.
            LevelObjects.Add(new HeavyMine(new CCPoint(379, 189), 0, Aligment.Vertival, new CCSize(50,50),2, this));
            // The ball starts at (86,250) with velocity (0,-6), so it moves purely along y,
            // downward, at first.
            Ball ball = new Ball(new CCPoint(86, 250), new CCPoint(0, -6), 25, _world,1);
            Balls.Add(ball);
            SaveZone = new SaveZone(true,50,15,this) { Position = new CCPoint(711, 174) };
            this.LevelObjects.Add(new Lazer(new CCPoint(672, 337), new CCPoint(768, 323)));
            // This last wall is added after the save zone but still before AddAll, so it is
            // registered with the others.
            wall = new Wall();
            wall.points =new List<CCPoint> { new CCPoint(666, 8), new CCPoint(801, 31), new CCPoint(799, 48), new CCPoint(671, 26) };
            BorderList.Add(wall);

            AddAll();

            // Colour and the screw and steam nodes are set after AddAll and go straight onto the
            // layer, outside BorderList and LevelObjects.
            this.Color = CCColor3B.White;

            this.AddChild(new MetalScrew(2, 10, 14));

            var steam = new Steam(7, 5, 7);
            this.AddChild(steam);

        }

        



        /// <summary>
        /// Like Level14.Scene, it returns a scene holding one new Level15 layer.
        /// </summary>
        public new static CCScene Scene(CCWindow mainWindow)
        {
            CCScene scene = new CCScene(mainWindow);
            Level15 layer = new Level15();
            scene.AddChild(layer);
            return scene;
        }
    }
}
