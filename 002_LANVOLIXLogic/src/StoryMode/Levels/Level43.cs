/*
 * Builds a story-mode level whose walls sit along the left edge, roughly mirrored about y ≈ 240. A
 * ball starts between them, two turrets sit near the top and bottom, and two counter-set rings of
 * mines surround a save zone on the right. Everything is added before AddAll, and Scene wraps a
 * fresh instance in a CCScene.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level43 : Level
    {
        #region Constructor

        public Level43()
            : base(false)
        {
            // These use the same lower-left anchoring as the other levels, with the "levels/43-"
            // prefix.
            this.bgSkin1 = new CCSprite("levels/43-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            this.bgSkin2 = new CCSprite("levels/43-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            this.wallsSprite = new CCSprite("levels/43-3") { AnchorPoint = CCPoint.AnchorLowerLeft };

            this.Statistics = new SMLevelStatistics(new[] { 2, 4, 9 }, new int[] { });
            // The tag is 42, one below the class number, while the save zone below receives 43.
            this.LevelTag = 42;

            // The four walls pair up across y ≈ 240. For example, this block spans y 318–379, and
            // the next spans 102–164: 379 + 102 = 481 and 318 + 164 = 482. The corner pieces pair
            // the same way, 409 with 74 and 480 with 1.
            var wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(0,379),
                                                  new CCPoint(0,318),
                                                  new CCPoint(93,318),
                                                  new CCPoint(93,379),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(0,164),
                                                  new CCPoint(0,102),
                                                  new CCPoint(94,102),
                                                  new CCPoint(94,164),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(0,409),
                                                  new CCPoint(126,364),
                                                  new CCPoint(165,480),
                                                  new CCPoint(0,480),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(0,74),
                                                  new CCPoint(0,1),
                                                  new CCPoint(164,1),
                                                  new CCPoint(127,116),
										  		};
            BorderList.Add(wall);

            // The ball starts at (43,238), in the gap between the two mirrored rectangles.
            this.Balls.Add(new Ball(new CCPoint(43, 238), new CCPoint(0, 6), 25, _world, 1));

            // The two turrets are near-mirrored as well, at y 435 and 46, with 195 and 194 as
            // their second arguments.
            this.LevelObjects.Add(new Turel(new CCPoint(186, 435), 195, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
            this.LevelObjects.Add(new Turel(new CCPoint(187, 46), 194, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));

            // The save zone is at (579,239), while every mine below is centred one unit away, at
            // (580,240).
            this.SaveZone = new SaveZone(true, 50, 43, this) { Position = new CCPoint(579, 239) };
            // The first ring has eight mines passing 1 and 90. Their angle values step by 0.7854
            // (π/4), from 0 to 5.4978, which is 7 × 0.7854, so the eight are evenly spread.
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), 1, new CCSize(50, 50), 90, 0, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), 1, new CCSize(50, 50), 90, 0.7854f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), 1, new CCSize(50, 50), 90, 1.5708f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), 1, new CCSize(50, 50), 90, 2.3562f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), 1, new CCSize(50, 50), 90, 3.1416f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), 1, new CCSize(50, 50), 90, 3.927f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), 1, new CCSize(50, 50), 90, 4.7124f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), 1, new CCSize(50, 50), 90, 5.4978f, 2, this));

            // The second ring passes -1 and 170 and has twelve mines. Its values are multiples of
            // 0.3927 (π/8): 0, 2, 3, 4, 6, 7, 8, 10, 11, 12, 14 and 15. Steps 1, 5, 9 and 13 are
            // left out, giving four gaps evenly spaced by π/2.
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), -1, new CCSize(50, 50), 170, 0, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), -1, new CCSize(50, 50), 170, 0.7854f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), -1, new CCSize(50, 50), 170, 1.1781f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), -1, new CCSize(50, 50), 170, 1.5708f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), -1, new CCSize(50, 50), 170, 2.3562f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), -1, new CCSize(50, 50), 170, 2.7489f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), -1, new CCSize(50, 50), 170, 3.1415f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), -1, new CCSize(50, 50), 170, 3.927f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), -1, new CCSize(50, 50), 170, 4.3197f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), -1, new CCSize(50, 50), 170, 4.7124f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), -1, new CCSize(50, 50), 170, 5.4978f, 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(580, 240), -1, new CCSize(50, 50), 170, 5.8905f, 2, this));

            // AddAll runs only after the walls, ball, turrets, save zone and all twenty mines have
            // been added.
            AddAll();

            Color = CCColor3B.White;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Returns a scene holding a brand-new Level43, so no state carries over between calls.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            CCScene scene = new CCScene(mainWindow);
            var layer = new Level43();
            scene.AddChild(layer);
            return scene;
        }

        #endregion

    }
}
