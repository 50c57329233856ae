/*
 * Builds one story-mode level entirely in its constructor. It loads three sprites and sets the
 * statistics and level tag. It then fills BorderList with wall polygons and LevelObjects with a
 * save zone, lasers, mines and a turret, and adds one ball. All of this happens before AddAll
 * runs, and Color is set last. The static Scene method wraps a fresh instance in a CCScene, so
 * each scene gets its own walls, objects and ball.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level42 : Level
    {
        #region Constructor

        /// <summary>
        /// Passes false to the base Level constructor. The fields and lists it fills (bgSkin1,
        /// bgSkin2, wallsSprite, BorderList, LevelObjects, Balls, _world) are inherited, so they
        /// exist before this body runs.
        /// </summary>
        public Level42()
            : base(false)
        {
            // The three sprites share the "levels/42-" prefix with suffixes 1, 2 and 3. Each is
            // anchored lower-left, so a position given to it refers to the sprite's bottom-left
            // corner rather than its centre.
            this.bgSkin1 = new CCSprite("levels/42-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            this.bgSkin2 = new CCSprite("levels/42-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            this.wallsSprite = new CCSprite("levels/42-3") { AnchorPoint = CCPoint.AnchorLowerLeft };

            // Level43 passes the same values here: the array 2, 4, 9 and an empty int array.
            this.Statistics = new SMLevelStatistics(new[] {2, 4, 9}, new int[] {});
            // The tag is 41, one below the class number, which matches Level43 using 42.
            this.LevelTag = 41;

            // Each wall gets a new Wall object before its points are set. Reusing one instance
            // would put the same object into BorderList several times, and every later points
            // assignment would overwrite the earlier outline.
            var wall = new Wall();
            // The vertices are listed in order around the outline. This quadrilateral runs from
            // (123,129) up to (152,178), across to (12,258) and back to (-2,204), just past x = 0.
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(123, 129),
                                                  new CCPoint(152, 178),
                                                  new CCPoint(12, 258),
                                                  new CCPoint(-2, 204),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(182, 226),
                                                  new CCPoint(207, 270),
                                                  new CCPoint(66, 353),
                                                  new CCPoint(11, 259),
										  		};
            BorderList.Add(wall);

            // This triangle spans from (142,180) to (6,261) and overlaps parts of the two
            // quadrilaterals above it.
            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(142, 180),
                                                  new CCPoint(174, 231),
                                                  new CCPoint(6, 261),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(43, 316),
                                                  new CCPoint(1, 346),
                                                  new CCPoint(-1,  206),
										  		};
            BorderList.Add(wall);

            // The upper-left corner piece is bounded at y = 481 and x = -1. These sit one unit
            // beyond the 480 and 0 that several other edge vertices use.
            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(0, 420),
                                                  new CCPoint(90, 481),
                                                  new CCPoint(-1, 481),
										  		};
            BorderList.Add(wall);

            // This wall and the next five form a row along the top edge, between y ≈ 383 and y =
            // 480. Each one overlaps or touches its neighbour, for example at (232,478) and
            // (233,478).
            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(73,470),
                                                  new CCPoint(104,458),
                                                  new CCPoint(110,480),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(106,465),
                                                  new CCPoint(139,453),
                                                  new CCPoint(152,479),
                                                  new CCPoint(89,480),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(137,448),
                                                  new CCPoint(166,436),
                                                  new CCPoint(185,479),
                                                  new CCPoint(152,480),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(174,455),
                                                  new CCPoint(218,439),
                                                  new CCPoint(233 ,478),
                                                  new CCPoint(184,479),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(211,424),
                                                  new CCPoint(305,383),
                                                  new CCPoint(342 ,480),
                                                  new CCPoint(232,478),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(326,396),
                                                  new CCPoint(391,415),
                                                  new CCPoint(375 ,479),
                                                  new CCPoint(304,457),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(387,436),
                                                  new CCPoint(462,480),
                                                  new CCPoint(418 ,480),
                                                  new CCPoint(381,458),
										  		};
            BorderList.Add(wall);

            // These three quadrilaterals form a cluster between x = 353 and x = 481, around y =
            // 240 to 360.
            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(353,302),
                                                  new CCPoint(369,274),
                                                  new CCPoint(391 ,287),
                                                  new CCPoint(378,318),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(407,339),
                                                  new CCPoint(453,272),
                                                  new CCPoint(481 ,291),
                                                  new CCPoint(435,358),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(360,296),
                                                  new CCPoint(398,239),
                                                  new CCPoint(454 ,272),
                                                  new CCPoint(411,334),
										  		};
            BorderList.Add(wall);

            // This is the largest lower wall. Its vertex (276,-27) lies below y = 0.
            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(189,101),
                                                  new CCPoint(276,-27),
                                                  new CCPoint(416 ,58),
                                                  new CCPoint(385,105),
										  		};
            BorderList.Add(wall);

            // This triangle and the next one both start at about (190,102) and fan out towards the
            // points near (355,150).
            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(190,102),
                                                  new CCPoint(374,104),
                                                  new CCPoint(345 ,146),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(191,101),
                                                  new CCPoint(355,151),
                                                  new CCPoint(325 ,193),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(403,80),
                                                  new CCPoint(448,111),
                                                  new CCPoint(374 ,221),
                                                  new CCPoint(330,186),
										  		};
            BorderList.Add(wall);

            // This quadrilateral reaches furthest to the right, to (596,181). The small piece
            // after it (443,90 to 485,105) sits on its lower edge.
            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(370,225),
                                                  new CCPoint(462,90),
                                                  new CCPoint(596 ,181),
                                                  new CCPoint(505,318),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(443,90),
                                                  new CCPoint(483,85),
                                                  new CCPoint(485 ,105),
                                                  new CCPoint(448,109),
										  		};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() {
                                                  new CCPoint(567,140),
                                                  new CCPoint(614,168),
                                                  new CCPoint(587 ,215),
                                                  new CCPoint(541,187),
										  		};
            BorderList.Add(wall);

            // The save zone sits at (732,411). Its third argument is 42, the class number, while
            // LevelTag above is 41, so the two hold different values.
            this.SaveZone = new SaveZone(true, 50, 42, this) { Position = new CCPoint(732, 411) };

            // Of the five lasers, only this one gets a third argument, a 50 × 50 rectangle at
            // (26,345). The other four pass just two end points.
            this.LevelObjects.Add(new Lazer(new CCPoint(360, 401), new CCPoint(404, 331), new CCRect(26, 345, 50, 50)));
            // The three mines share a 50 × 50 size and the value 2. The first two pass 0f with
            // Vertival. The third passes 0.01f with Horizonal.
            this.LevelObjects.Add(new HeavyMine(new CCPoint(621, 430), 0f, Aligment.Vertival, new CCSize(50, 50), 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(663, 349), 0f, Aligment.Vertival, new CCSize(50, 50), 2, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(744, 304), 0.01f, Aligment.Horizonal, new CCSize(50, 50), 2, this));

            // This is the level's only ball. Level43 passes (0,6) where this one passes (6,0), and
            // 1 where this one passes 2.
            this.Balls.Add(new Ball(new CCPoint(59, 45), new CCPoint(6, 0), 25, _world, 2));

            // SelectedZonePointer is read once, at construction, so the turret receives whatever
            // value the shared settings hold at that moment.
            this.LevelObjects.Add(new Turel(new CCPoint(653, 100), 285, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));

            this.LevelObjects.Add(new Lazer(new CCPoint(236, 392), new CCPoint(260, 370)));
            this.LevelObjects.Add(new Lazer(new CCPoint(20, 427), new CCPoint(60, 455)));
            this.LevelObjects.Add(new Lazer(new CCPoint(118, 329), new CCPoint(161, 305)));
            this.LevelObjects.Add(new Lazer(new CCPoint(235, 140), new CCPoint(276, 168)));

            // AddAll comes after every wall, object, ball and the save zone have been assigned, so
            // all of them are in place when it runs.
            AddAll();

            // Color is set only after AddAll.
            Color = CCColor3B.White;
        }

        #endregion

        #region Methods

        /// <summary>
        /// Builds a new Level42 on each call and adds it as the scene's only child. Calling it
        /// twice gives two independent levels.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            CCScene scene = new CCScene(mainWindow);
            var layer = new Level42();
            scene.AddChild(layer);
            return scene;
        }

        #endregion

    }
}
