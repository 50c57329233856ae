/*
 * Builds story level 35: one ball, a turret and nine identical heavy mines, then six wall
 * outlines. AddAll runs once all of these are in place. The layout adds the save zone before the
 * walls, but every list is still filled before AddAll is called. Scene wraps a new instance in a
 * CCScene.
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
    internal class Level35 : Level
    {
        public Level35()
            : base(false)
        {
            bgSkin1 = new CCSprite("levels/35-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite("levels/35-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            wallsSprite = new CCSprite("levels/35-3") 
            {
                AnchorPoint = CCPoint.AnchorLowerLeft
            };

            // These are the same star and time arrays used by Level34 and Level36.
            Statistics = new SMLevelStatistics(starsDeathes: new int[] { 2, 4, 9 },
                                               timeDeathes: new int[] { });
            LevelTag = 34;

            // The single ball starts near the top-left with vector (0, 5).
            Balls.Add(new Ball(new CCPoint(171, 436), new CCPoint(0, 5), 25, _world));
            // The turret takes its position, the value 515, this level, and the selected-zone
            // pointer read from the global current settings when the constructor runs.
            LevelObjects.Add(new Turel(new CCPoint(611, 87), 515, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
            // All nine mines share every argument except position: 0, vertical alignment, a 50 by
            // 50 size, 2 and this level.
            LevelObjects.Add(new HeavyMine(new CCPoint(492, 50), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(570, 232), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(702, 258), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(467, 186), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(344, 104), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(285, 202), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(475, 283), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(357, 320), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(392, 425), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));

            // The save zone sits in the upper middle, at (510, 379).
            SaveZone = new SaveZone(true, 50, 35, this) { Position = new CCPoint(510, 379)};

            Wall wall = new Wall();

            // This outline runs down to y = 0 at the bottom edge. The next wall starts at (664,
            // 65) and (677, 62), right against this one's (664, 64) and (677, 61), so the two
            // pieces join into one bent barrier.
            wall.points = new List<CCPoint> { new CCPoint(664, 64), new CCPoint(619, 0),
                                              new CCPoint(636, 0), new CCPoint(677, 61)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(668, 160), new CCPoint(656, 160),
                                              new CCPoint(664, 65), new CCPoint(677, 62)};
            BorderList.Add(wall);

            wall = new Wall();
            // A three-point triangle that fills the top-right corner between (799, 298), (800,
            // 481) and (555, 479).
            wall.points = new List<CCPoint> { new CCPoint(799, 298), new CCPoint(800, 481),
                                              new CCPoint(555, 479)};
            BorderList.Add(wall);

            wall = new Wall();
            // This wall, the next one and the one after are small quadrilaterals about ten to
            // thirty units across, scattered inside the region of the corner triangle.
            wall.points = new List<CCPoint> { new CCPoint(652, 410), new CCPoint(642, 395),
                                              new CCPoint(649, 389), new CCPoint(659, 400)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(704, 353), new CCPoint(713, 363),
                                              new CCPoint(706, 369), new CCPoint(698, 360)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(608, 441), new CCPoint(580, 462),
                                              new CCPoint(575, 455), new CCPoint(603, 436)};
            BorderList.Add(wall);

            // AddAll is called after both the objects and the walls are registered.
            AddAll();
            Color = CCColor3B.White;
        }

        public static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            // Scene creates a fresh Level35 on every call.
            Level35 layer = new Level35();

            scene.AddChild(layer);
            return scene;
        }
    }
}
