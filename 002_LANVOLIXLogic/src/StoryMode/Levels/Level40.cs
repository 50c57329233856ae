/*
 * Sets up a playable level as a layer: the constructor loads three sprites, sets statistics and a
 * tag, fills BorderList with wall polygons, adds four lasers to LevelObjects, places a SaveZone
 * and four Balls, and then calls AddAll. The static Scene method wraps a newly constructed Level40
 * in a CCScene for the given window.
 */
#region

using System.Collections.Generic;
using Box2D.Dynamics;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;

#endregion

namespace LANVOLIX.Logic.StoryMode.Levels
{
    internal class Level40 : Level
    {
        public Level40() : base(false)
        {
            // All three sprites are anchored at their lower-left corner, so each sprite's position
            // refers to that corner rather than to its centre.
            bgSkin1 = new CCSprite("levels/40-1") {AnchorPoint = CCPoint.AnchorLowerLeft};
            bgSkin2 = new CCSprite("levels/40-2") {AnchorPoint = CCPoint.AnchorLowerLeft};
            wallsSprite = new CCSprite("levels/40-3") {AnchorPoint = CCPoint.AnchorLowerLeft};
            Statistics = new SMLevelStatistics(new[] {2, 4, 9}, new int[] { });
            LevelTag = 39;


            #region Walls

            // Each wall is a closed polygon of three or four CCPoint vertices. Coordinates stay
            // within about 0 to 800 horizontally and 0 to 480 vertically, and some go a pixel or
            // two past, as with -1, 481 or 801, so shapes reach the border. Reusing the single
            // wall variable works because BorderList.Add keeps a reference to the current object
            // before the next new Wall() is assigned.
            Wall wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(644f, 74f),
                new CCPoint(669f, 79f),
                new CCPoint(664f, 102f),
                new CCPoint(641f, 98f),
            };
            BorderList.Add(wall);


            // This thin strip overlaps the small block above it near (650, 76) to (660, 79) and
            // runs down to just below y 0, joining that block to the bottom edge.
            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(650f, 76f),
                new CCPoint(663f, -1f),
                new CCPoint(674f, 0f),
                new CCPoint(660f, 79f),
            };
            BorderList.Add(wall);


            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(800f, 102f),
                new CCPoint(800f, 117f),
                new CCPoint(749f, 155f),
                new CCPoint(743f, 145f),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(742f, 142f),
                new CCPoint(780f, 229f),
                new CCPoint(755f, 227f),
                new CCPoint(723f, 154f),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(755f, 252f),
                new CCPoint(755f, 226f),
                new CCPoint(779f, 226f),
                new CCPoint(779f, 252f),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(732f, 325f),
                new CCPoint(759f, 249f),
                new CCPoint(800f, 248f),
                new CCPoint(800f, 340f),
            };
            BorderList.Add(wall);

            // This wall and the triangle after it share the corner (735, 354) and meet at about
            // (800, 338), so together they fill the right edge from y 321 up to 428 without a gap.
            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(728f, 321f),
                new CCPoint(800f, 338f),
                new CCPoint(735f, 354f),
                new CCPoint(715f, 340f),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(735f, 354f),
                new CCPoint(801f, 337f),
                new CCPoint(800f, 428f),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(501f, 10f),
                new CCPoint(511f, -2f),
                new CCPoint(574f, 1f),
                new CCPoint(541f, 41f),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(537f, 440f),
                new CCPoint(568f, 481f),
                new CCPoint(490f, 480f),
            };
            BorderList.Add(wall);


            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(265f, 437f),
                new CCPoint(304f, 468f),
                new CCPoint(293f, 480f),
                new CCPoint(233f, 478f),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(178f, 364f),
                new CCPoint(201f, 372f),
                new CCPoint(194f, 393f),
                new CCPoint(172f, 386f),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(178f, 390f),
                new CCPoint(187f, 391f),
                new CCPoint(164f, 481f),
                new CCPoint(153f, 479f),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(1f, 136f),
                new CCPoint(152f, 226f),
                new CCPoint(120f, 311f),
                new CCPoint(0f, 348f),
            };
            BorderList.Add(wall);

            // This strip starts at (119, 313), beside the (120, 311) corner of the large left-edge
            // polygon above, and runs up to the right towards (176, 233).
            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(119f, 313f),
                new CCPoint(155f, 218f),
                new CCPoint(176f, 233f),
                new CCPoint(126f, 314f),
            };
            BorderList.Add(wall);

            // The small triangle reuses the vertex (126, 314) of the previous wall and closes the
            // notch between that strip and the point (142, 314).
            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(126f, 314f),
                new CCPoint(144f, 285f),
                new CCPoint(142f, 314f),
            };
            BorderList.Add(wall);


            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(81f, -1f),
                new CCPoint(171f, 88f),
                new CCPoint(163f, 96f),
                new CCPoint(66f, -2f),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(176f, 84f),
                new CCPoint(194f, 101f),
                new CCPoint(176f, 117f),
                new CCPoint(160f, 100f),
            };
            BorderList.Add(wall);

            // Triangle resting on the bottom edge, with its base running from x 231 to 305 at
            // about y 0 and its tip rising to (260, 38).
            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(231f, -1f),
                new CCPoint(305f, 0f),
                new CCPoint(260f, 38f),
            };
            BorderList.Add(wall);


            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(617f, 376f),
                new CCPoint(640f, 369f),
                new CCPoint(645f, 393f),
                new CCPoint(623f, 397f),
            };
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>()
            {
                new CCPoint(638f, 396f),
                new CCPoint(663f, 481f),
                new CCPoint(652f, 480f),
                new CCPoint(628f, 397f),
            };
            BorderList.Add(wall);

            #endregion

            #region Lazers

            // Each laser gets two points that run from near one horizontal edge to the other, plus
            // a 50 by 50 rectangle. The two lasers with points around x 285 to 379 get rectangles
            // on the right, at x 569 and 592. The two with points around x 420 to 516 get
            // rectangles on the left, at x 202 and 218. The first and second lasers cross each
            // other, and so do the third and fourth.
            LevelObjects.Add(new Lazer(new CCPoint(290f, 446f), new CCPoint(379f, 0f), new CCRect(569f, 394f, 50f, 50f)));
            LevelObjects.Add(new Lazer(new CCPoint(285f, 26f), new CCPoint(378f, 481f), new CCRect(592f, 20f, 50f, 50f)));
            LevelObjects.Add(new Lazer(new CCPoint(516f, 32f), new CCPoint(425f, 482f), new CCRect(202f, 21f, 50f, 50f)));
            LevelObjects.Add(new Lazer(new CCPoint(511f, 450f), new CCPoint(420f, 1f), new CCRect(218f, 386f, 50f, 50f)));

            #endregion

            // The zone sits at (398, 242), which is near mid-height and horizontally inside the
            // span the four lasers cover, about x 285 to 516.
            SaveZone = new SaveZone(true, 50, 40, this) {Position = new CCPoint(398f, 242f)};

            #region Balls

            // One ball starts near each corner: upper right at (725, 436), lower right at (726,
            // 47), lower left at (66, 56) and upper left at (75, 429). Each ball has its own
            // second point, such as (5, -4) or (-7, -2). All four share the arguments 25, _world
            // and 1.
            Balls.Add(new Ball(new CCPoint(725f, 436f), new CCPoint(5f, -4f), 25, _world, 1));
            Balls.Add(new Ball(new CCPoint(726f, 47f), new CCPoint(-7f, -2f), 25, _world, 1));
            Balls.Add(new Ball(new CCPoint(66f, 56f), new CCPoint(-3f, 5f), 25, _world, 1));
            Balls.Add(new Ball(new CCPoint(75f, 429f), new CCPoint(6f, 1f), 25, _world, 1));

            #endregion

            // AddAll runs only after the walls, lasers, zone and balls have all been created and
            // added to their collections.
            AddAll();

            Color = CCColor3B.White;
        }

        /// <summary>
        /// Each call builds a new Level40, which runs the whole constructor above, and makes it the
        /// scene's only child before returning the scene.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            var layer = new Level40();

            scene.AddChild(layer);
            return scene;
        }
    }
}
