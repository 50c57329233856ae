/*
 * Builds story level 36. The constructor loads its sprites and statistics, adds ten wall outlines,
 * one ball, a save zone and two lasers, then adds a Zone covering the right part of the area. It
 * ends with AddAll and a white colour. The zone is both stored in Zones and attached as a child
 * before AddAll runs. Scene wraps a new instance in a CCScene.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using LANVOLIX.Logic;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.StoryMode;
using CocosSharp;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    internal class Level36 : Level
    {
        public Level36()
            : base(false)
        {
            bgSkin1 = new CCSprite("levels/36-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite("levels/36-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            wallsSprite = new CCSprite("levels/36-3") 
            {
                AnchorPoint = CCPoint.AnchorLowerLeft
            };

            Statistics = new SMLevelStatistics(starsDeathes: new int[] { 2, 4, 9 },
                                               timeDeathes: new int[] { });
            // LevelTag is 35 for Level36, following the one-less pattern of the other levels.
            LevelTag = 35;

            Wall wall = new Wall();
            // A square about 33 by 32 units that sits in the middle of the area.
            wall.points = new List<CCPoint> { new CCPoint(397, 266), new CCPoint(397, 234), 
                                              new CCPoint(430, 234), new CCPoint(430, 266)};
            BorderList.Add(wall);
            wall = new Wall();
            // This triangle, the next two and the fourth each rest against an edge. One rests on
            // the top edge, one fills the top-right corner and one fills the bottom-right corner.
            wall.points = new List<CCPoint> { new CCPoint(210, 481), new CCPoint(254, 437) , 
                                              new CCPoint(296, 481) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(681, 482), new CCPoint(801, 361) , 
                                              new CCPoint(800, 481) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(681, 0), new CCPoint(800, 1) , 
                                              new CCPoint(800, 121) };
            BorderList.Add(wall);
            wall = new Wall();
            // This wall and the next are two overlapping bars that cross near (702, 229).
            wall.points = new List<CCPoint> { new CCPoint(662, 229), new CCPoint(722, 195) , 
                                              new CCPoint(742, 230), new CCPoint(681, 263) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(701, 188), new CCPoint(736, 250) , 
                                              new CCPoint(702, 270), new CCPoint(668, 208) };
            BorderList.Add(wall);
            wall = new Wall();
            // The three walls from here form a chain of short segments. Each one's end points lie
            // close to the next one's start, and the chain reaches down to y = 234 at the central
            // square's left side.
            wall.points = new List<CCPoint> { new CCPoint(501, 112), new CCPoint(508, 122) , 
                                              new CCPoint(455, 155), new CCPoint(447, 151) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(438, 145), new CCPoint(458, 159) , 
                                              new CCPoint(443, 178), new CCPoint(424, 164) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(431, 169), new CCPoint(442, 178) , 
                                              new CCPoint(421, 234), new CCPoint(406, 234) };
            BorderList.Add(wall);
            wall = new Wall();
            // This piece starts at the top of the central square (y = 266) and slopes up to about
            // (448, 337).
            wall.points = new List<CCPoint> { new CCPoint(421, 266), new CCPoint(448, 337) , 
                                              new CCPoint(435, 343), new CCPoint(406, 267) };
            BorderList.Add(wall);

            // The ball starts at x = 70, to the left of the Zone's x = 200 start, and moves with
            // vector (0, -8).
            Balls.Add(new Ball(new CCPoint(70, 400), new CCPoint(0, -8), 25, _world));
            // The save zone at (502, 235) lies just to the right of the central square.
            SaveZone = new SaveZone(true, 50, 36, this) { Position = new CCPoint(502, 235) };

            // The two lasers share the point (773, 245), so their beams form one bent line along
            // the right edge.
            LevelObjects.Add(new Lazer(new CCPoint(802, 322), new CCPoint(773, 245)));
            LevelObjects.Add(new Lazer(new CCPoint(773, 245), new CCPoint(789, 137)));
            // The zone's origin (200, 0) with width 600 and height 480 covers x from 200 to 800 at
            // full height.
            Zone zone = new Zone(new CCPoint(200, 0), 600, 480);
            Zones.Add(zone);
            // Besides being recorded in Zones, the zone is added as a child at z-order 1.
            AddChild(zone, 1);
            AddAll();
            Color = CCColor3B.White;
        }

        public static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            // Each call to Scene builds its own Level36.
            Level36 layer = new Level36();

            scene.AddChild(layer);
            return scene;
        }
    }
}
