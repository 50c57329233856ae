/*
 * Builds one story-mode level entirely inside its constructor. It loads three sprite layers, sets
 * the statistics and tag, and registers 22 four-point wall polygons in BorderList. It then places
 * a save zone, six balls and one zone, and calls AddAll once all of those exist. The static Scene
 * method wraps a freshly constructed instance in a CCScene, so each scene starts from this
 * constructor's layout.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    internal class Level41 : Level
    {
        /// <summary>
        /// Everything is set up here in a fixed order: sprites and metadata first, then walls, save
        /// zone, balls and zone, and AddAll last, after every collection has been filled.
        /// </summary>
        public Level41() : base(false)
        {
            // AnchorLowerLeft makes the sprite's position refer to its bottom-left corner, so the
            // layer lines up with coordinates measured from the lower-left origin. That is the
            // frame used by the wall points below.
            bgSkin1 = new CCSprite("levels/41-1")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft
            };

            bgSkin2 = new CCSprite("levels/41-2")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft
            };

            wallsSprite = new CCSprite("levels/41-3")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft
            };

            // The two arrays are passed through exactly as written; the second one is empty.
            Statistics = new SMLevelStatistics(new[] { 2, 4, 9 }, new int[0]);

            LevelTag = 40;

            // A single variable is reused, but each block calls new Wall() before reassigning it.
            // Every entry already added to BorderList therefore keeps its own point list.
            var wall = new Wall();

            // Each wall is a four-point polygon. Across all walls, x runs from 231 to 626 and y
            // from 0 to 480.
            wall.points = new List<CCPoint> {new CCPoint(246f, 440f), new CCPoint(296f, 457f), new CCPoint(287, 480f), new CCPoint(232f, 480f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(231f, 0f), new CCPoint(285f, 1f), new CCPoint(295f, 28f), new CCPoint(246f, 45f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(277f, 35f), new CCPoint(315f, 155f), new CCPoint(295f, 156f), new CCPoint(259f, 42f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(316f, 334f), new CCPoint(279f, 451f), new CCPoint(260f, 444f), new CCPoint(294f, 334f)};
            BorderList.Add(wall);

            wall = new Wall();
            // This polygon is an axis-aligned rectangle from x 290 to 333 and y 290 to 334, listed
            // corner by corner.
            wall.points = new List<CCPoint> {new CCPoint(290f, 334f), new CCPoint(290f, 290f), new CCPoint(333f, 290f), new CCPoint(333f, 334f)};
            BorderList.Add(wall);

            wall = new Wall();
            // This is a second near-square block, spanning x 290 to 334 and y 156 to 201,
            // mirroring the block above across roughly y 245.
            wall.points = new List<CCPoint> {new CCPoint(290f, 201f), new CCPoint(290f, 156f), new CCPoint(334f, 156f), new CCPoint(334f, 201f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(371f, 205f), new CCPoint(377f, 173f), new CCPoint(408f, 182f), new CCPoint(399f, 212f)};
            BorderList.Add(wall);

            wall = new Wall();
            // This is a small quad with sides of about 17 to 18 units, much smaller than the
            // surrounding wall segments.
            wall.points = new List<CCPoint> {new CCPoint(609f, 271f), new CCPoint(626f, 277f), new CCPoint(620f, 294f), new CCPoint(603f, 288f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(333f, 298f), new CCPoint(371f, 285f), new CCPoint(378f, 300f), new CCPoint(334f, 313f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(370f, 277f), new CCPoint(400f, 267f), new CCPoint(409f, 296f), new CCPoint(381f, 307f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(403f, 300f), new CCPoint(442f, 377f), new CCPoint(433f, 381f), new CCPoint(392f, 303f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(427f, 381f), new CCPoint(455f, 374f), new CCPoint(460f, 399f), new CCPoint(434f, 407f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(458f, 385f), new CCPoint(569f, 352f), new CCPoint(570f, 362f), new CCPoint(460f, 394f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(568f, 345f), new CCPoint(589f, 340f), new CCPoint(592f, 364f), new CCPoint(571f, 367f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(613f, 291f), new CCPoint(587f, 342f), new CCPoint(582f, 341f), new CCPoint(607f, 289f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(333f, 174f), new CCPoint(375f, 181f), new CCPoint(371f, 198f), new CCPoint(334f, 189f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(393f, 176f), new CCPoint(432f, 100f), new CCPoint(442f, 105f), new CCPoint(403f, 180f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(425f, 100f), new CCPoint(433f, 72f), new CCPoint(461f, 81f), new CCPoint(453f, 106f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(457f, 89f), new CCPoint(574f, 123), new CCPoint(572f, 132f), new CCPoint(456f, 98f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(574f, 117f), new CCPoint(597f, 120f), new CCPoint(592f, 142f), new CCPoint(570f, 138f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(592f, 140f), new CCPoint(613f, 190f), new CCPoint(608f, 192f), new CCPoint(586f, 142f)};
            BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(605f, 192f), new CCPoint(622f, 189f), new CCPoint(626f, 202f), new CCPoint(609f, 205f)};
            BorderList.Add(wall);

            // The save zone sits at x 699, which is beyond the largest wall x-coordinate of 626,
            // so it lies to the right of every wall.
            SaveZone = new SaveZone(true, 50, 41, this)
            {
                Position = new CCPoint(699f, 241f)
            };
            // All six balls share the same third and fifth arguments, 25 and 1, and the same
            // _world from the base class. Only their two CCPoint arguments differ.
            Balls.Add(new Ball(new CCPoint(99.599f, 427.363f), new CCPoint(-5.347f, -2.9998f), 25, _world, 1));
            Balls.Add(new Ball(new CCPoint(61.47f, 39.76f), new CCPoint(0.4555f, -4.4489f), 25, _world, 1));
            Balls.Add(new Ball(new CCPoint(164.728f, 64.834f), new CCPoint(-3.488f, 2.799f), 25, _world, 1));
            Balls.Add(new Ball(new CCPoint(133.83f, 135.264f), new CCPoint(2.911f, 4.53f), 25, _world, 1));
            Balls.Add(new Ball(new CCPoint(98.978f, 348.099f), new CCPoint(-4.474f, -2.232f), 25, _world, 1));

            // The zone's corner is at x 390, y 0; its last argument, 480, equals the highest y
            // used by any wall point.
            var zone = new Zone(new CCPoint(390f, 0), 410, 480);
            Zones.Add(zone);
            // In CocosSharp, the second argument to AddChild is the z-order. The zone is therefore
            // drawn above children added with a lower z-order.
            AddChild(zone, 1);

            // This sixth ball is appended after the zone, so it is last in Balls.
            Balls.Add(new Ball(new CCPoint(112.297f, 189.753f), new CCPoint(-1.979f, -5.664f), 25, _world, 1));

            AddAll();

            Color = CCColor3B.White;
        }

        /// <summary>
        /// The new modifier hides the base class's static Scene method. A call through Level41
        /// returns a scene whose only child is a new Level41 layer.
        /// </summary>
        public new static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            var layer = new Level41();
            scene.AddChild(layer);
            return scene;
        }
    }
}
