/*
 * Sets up one story-mode level as a Level layer. The constructor assigns three sprites, statistics
 * and a tag, then fills Balls, LevelObjects and BorderList with a ball, a portal, five wall
 * polygons, eight heavy mines and a turret, and sets a save zone before calling AddAll last. Scene
 * wraps a fresh instance in a new CCScene for the given window, so each call builds the whole
 * level again.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level44 : Level
    {
        public Level44()
            : base(false)
        {
            // Anchoring at the lower-left corner puts each image's corner, not its centre, on the
            // node position.
            bgSkin1 = new CCSprite(@"levels/44-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite(@"levels/44-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            wallsSprite = new CCSprite(@"levels/44-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
            Statistics = new SMLevelStatistics(new[] { 2, 4, 9 }, new int[] { });
            LevelTag = 43;
            Balls.Add(new Ball(new CCPoint(64, 388), new CCPoint(4, 0), 25, _world, 1));            
            LevelObjects.Add(new Portal(new CCPoint(61, 61), new CCPoint(487, 392), 25));     

            // Each wall outline is four corners in level coordinates; the initializer replaces the
            // empty list from Wall's parameterless constructor, and CreatePhisBody, when run,
            // divides every coordinate by 32.
            var tempWall = new Wall{points = new List<CCPoint>{new CCPoint(92, 462), new CCPoint(160, 440), new CCPoint(172, 482), new CCPoint(97, 480)}};
            BorderList.Add(tempWall);
            tempWall = new Wall { points = new List<CCPoint> { new CCPoint(168, 451), new CCPoint(204, 389), new CCPoint(264, 426), new CCPoint(231, 482) } };
            BorderList.Add(tempWall);
            tempWall = new Wall { points = new List<CCPoint> { new CCPoint(227, -8), new CCPoint(264, 55), new CCPoint(204, 91), new CCPoint(168, 32) } };
            BorderList.Add(tempWall);
            tempWall = new Wall { points = new List<CCPoint> { new CCPoint(161, 35), new CCPoint(86, 24), new CCPoint(90, 0), new CCPoint(168, -1) } };
            BorderList.Add(tempWall);

            SaveZone = new SaveZone(true, 50, 44, this) { Position = new CCPoint(723, 239) };

            // The eight mines differ only in position, so any other setting has to be changed on
            // all eight lines.
            LevelObjects.Add(new HeavyMine(new CCPoint(738, 349), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(689, 431), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(661, 336), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(630, 269), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(638, 184), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(709, 154), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(742, 89), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(630, 82), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));

            LevelObjects.Add(new Turel(new CCPoint(351, 239), 209, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));

            // A vertical strip 17 wide (x 124 to 141) spanning y 26 to 454; like the four walls
            // above, it goes into BorderList before AddAll.
            tempWall = new Wall { points = new List<CCPoint> { new CCPoint(124, 454), new CCPoint(124, 26), new CCPoint(141, 26), new CCPoint(141, 454) } };
            BorderList.Add(tempWall);

            AddAll();
            Color = CCColor3B.White;
        }
        /// <summary>
        /// Because of new, this hides Level.Scene instead of overriding it, so a call made through
        /// the Level type runs the base method, not this one.
        /// </summary>
        public new static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            var layer = new Level44();
            scene.AddChild(layer);
            return scene;
        }
    }
}
