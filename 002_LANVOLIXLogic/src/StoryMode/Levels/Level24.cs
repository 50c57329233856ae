/*
 * Builds one story-mode stage as a Level layer. The constructor fills the inherited trial set,
 * three background sprites, statistics, border polygons, two lasers, a heavy mine, one ball and a
 * save zone, then calls AddAll once all of them are in place. Each wall is made by reusing one
 * Wall variable: a new Wall is created, given a fresh point list and appended to BorderList, so
 * every wall is its own instance even though the variable is shared. OnEnter and OnExit start and
 * stop the same audio track around the base calls, and Scene wraps a fresh instance in a CCScene.
 */
using CocosSharp;
using LANVOLIX.Logic.AudioManager;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
using System.Collections.Generic;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level24 : Level
    {
        public Level24() : base(false)
        {
            // Three trials are combined: a TimeTrial with 30, a TouchesWithWallTrial with 35 and a
            // TakeStuff tied to the point (730, 40), which lies in the lower-right area beside the
            // corner polygon spanning x 746 to 800.
            Achive = new Trials(new TimeTrial(30, 1.0, 500, this), new TouchesWithWallTrial(35, 1.0, 1000, this), new TakeStuff(this, new CCPoint(730, 40)));
            // All three sprites use the lower-left anchor, so each sprite's Position refers to its
            // lower-left corner rather than its center.
            bgSkin1 = new CCSprite("levels/24-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite("levels/24-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            wallsSprite = new CCSprite("levels/24-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
            // Level25 passes the same arrays: {2, 4, 9} and an empty second array.
            Statistics = new SMLevelStatistics(new int[] { 2, 4, 9 }, new int[] { });
            // LevelTag is 23, one less than the number in the class name and sprite paths, while
            // the SaveZone below is given 24.
            LevelTag = 23;
            // Polygon coordinates run from about 0 to 800 across and 0 to 480 up, with a few
            // points just past the edges, such as x 801, y 481 or y -3.
            Wall wallTEMP;
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(512, 57),
new CCPoint(512, 1),
new CCPoint(579, 1),
new CCPoint(527, 56)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
new CCPoint(746, 0),
new CCPoint(800, 1),
new CCPoint(800, 53),
new CCPoint(800, 55)
            };
            BorderList.Add(wallTEMP);

            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
new CCPoint(801, 426),
                new CCPoint(801, 480),
                new CCPoint(748, 480)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(604, 286),
                new CCPoint(672, 286),
                new CCPoint(671, 352),
                new CCPoint(660, 352),
                new CCPoint(604, 296)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            // This polygon and the next two overlap in the region x 266 to 342, y 125 to 163, just
            // above the HeavyMine placed at (303, 121) further down.
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(266, 135),
                new CCPoint(271, 125),
                new CCPoint(342, 153),
                new CCPoint(337, 163)
            };
            BorderList.Add(wallTEMP);
            
            
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(284, 130),
                new CCPoint(286, 126),
                new CCPoint(330, 144),
                new CCPoint(329, 147)
            };
            BorderList.Add(wallTEMP);
            
            
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(303, 127),
                new CCPoint(317, 132),
                new CCPoint(309, 151),
                new CCPoint(296, 143)
            };
            BorderList.Add(wallTEMP);
            // A vertical bar 11 units wide (x 139 to 150) runs from y 238 up to the top edge at
            // 480; the next polygon leaves it horizontally at y 239 to 246 and ends at x 277.
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(139, 480),
                new CCPoint(139, 238),
                new CCPoint(150, 238),
                new CCPoint(150, 480)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(149, 246),
                new CCPoint(149, 239),
                new CCPoint(277, 239),
                new CCPoint(277, 246)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(150, 425),
            new CCPoint(206, 480),
            new CCPoint(151, 480)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            // This bar (y 388 to 400), the upright one after it (x 344 to 358, down to y 311) and
            // the one at y 301 to 310 form a connected chain that reaches x 483.
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(253, 400),
new CCPoint(253, 388),
new CCPoint(358, 388),
new CCPoint(358, 400)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(344, 388),
new CCPoint(344, 311),
new CCPoint(358, 311),
new CCPoint(358, 388)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(344, 310),
                new CCPoint(344, 301),
                new CCPoint(483, 301),
                new CCPoint(483, 310)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            // An upright bar at x 660 to 671 between y 230 and 287, meeting the horizontal bar
            // that follows at y 229 to 240, which starts at x 519.
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(660, 287),
                new CCPoint(660, 230),
                new CCPoint(671, 230),
                new CCPoint(671, 287)
            };
            BorderList.Add(wallTEMP);

            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(519, 240),
new CCPoint(519, 229),
new CCPoint(660, 229),
new CCPoint(660, 240)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(581, 427),
new CCPoint(634, 480),
new CCPoint(581, 480),
new CCPoint(565, 446)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(458, 425),
new CCPoint(457, 480),
new CCPoint(389, 481),
new CCPoint(443, 425)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(358, 360),
new CCPoint(358, 312),
new CCPoint(407, 311)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
new CCPoint(488, 192),
new CCPoint(523, 229),
new CCPoint(518, 240),
new CCPoint(481, 202)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
            new CCPoint(577, 180),
new CCPoint(631, 126),
new CCPoint(640, 135),
new CCPoint(585, 189)
};
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
new CCPoint(669, 228),
            new CCPoint(686, 224),
new CCPoint(694, 249),
new CCPoint(671, 256)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            // This polygon and the four after it are small quadrilaterals, roughly 5 to 20 units
            // across, scattered between x 498 and 643 near the two slanted bars above.
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(634, 141),
new CCPoint(643, 148),
new CCPoint(633, 159),
new CCPoint(625, 151)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(620, 155),
new CCPoint(624, 158),
new CCPoint(615, 167),
new CCPoint(613, 164)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
new CCPoint(602, 174),
new CCPoint(612, 185),
new CCPoint(603, 195),
new CCPoint(592, 184)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
new CCPoint(498, 202),
new CCPoint(509, 191),
new CCPoint(519, 201),
new CCPoint(509, 212)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
    new CCPoint(512, 217),
new CCPoint(516, 212),
new CCPoint(526, 219),
new CCPoint(522, 224)
            };

            BorderList.Add(wallTEMP);
            // Uses the longer constructor: two endpoints, a CCRect covering a 50 by 50 square with
            // its corner at (319, 25), and a trailing 2. The endpoint (275, 242) sits at the tip
            // of the horizontal bar ending at x 277, and (347, 349) lies inside the upright bar at
            // x 344 to 358.
            LevelObjects.Add(new Lazer(new CCPoint(275f, 242f), new CCPoint(347f, 349f), new CCRect(319f, 25f, 50f, 50f), 2));
            // Only two endpoints, both at y 287, giving a horizontal span of 73 units from x 404
            // to 477.
            LevelObjects.Add(new Lazer(new CCPoint(404f, 287f), new CCPoint(477f, 287f)));
            // The ball receives the inherited _world, the first point (69, 408) and the second
            // point (5, 0); (69, 408) lies left of the vertical bar at x 139.
            Balls.Add(new Ball(new CCPoint(69, 408), new CCPoint(5f, 0f), 25, _world, 2));
            // Position is set in the object initializer, which runs after the SaveZone
            // constructor; (217, 317) lies right of x 150 and above the bar at y 239 to 246.
            SaveZone = new SaveZone(true, 50, 24, this) { Position = new CCPoint(217, 317) };
            // More border polygons follow the ball and save zone, all in the lower-left corner,
            // one reaching down to (1, -3).
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
new CCPoint(142, 50),
new CCPoint(136, 30),
new CCPoint(170, 2),
new CCPoint(197, 0),
new CCPoint(208, 25)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
new CCPoint(171, 3),
new CCPoint(0, 172),
new CCPoint(1, -3)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
new CCPoint(111, 63),
new CCPoint(140, 35),
new CCPoint(132, 69)
            };
            BorderList.Add(wallTEMP);
            LevelObjects.Add(new HeavyMine(new CCPoint(303, 121), 1f, new CCSize(50, 50), 87, 5.106f, 2, this));
            // Every wall, object, the ball and the save zone are set before this call, so any
            // entry appended after it would not be present when AddAll runs.
            AddAll();
            // Black here, White in Level25.
            Color = CCColor3B.Black;
        }
        /// <summary>
        /// Starts the track before base.OnEnter; OnExit stops the same track, so each start is
        /// paired with a stop.
        /// </summary>
        public override void OnEnter()
        {
            RutzAudio.Mech_Loop_2.Play(true);
            base.OnEnter();
        }
        public override void OnExit()
        {
            RutzAudio.Mech_Loop_2.Stop();
            base.OnExit();
        }
        /// <summary>
        /// Each call builds a new Level24, so the wall lists, objects and ball are created fresh
        /// for every scene.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            var layer = new Level24();
            scene.AddChild(layer);
            return scene;
        }
    }
}
