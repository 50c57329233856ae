/*
 * Builds one story-mode level as a layer. The constructor loads three lower-left-anchored images
 * and defines seventeen wall polygons, which it adds to BorderList. It then places one ball, a
 * SaveZone, a Turel, three Portals, seven Lazers and one Zone, and calls AddAll only once every
 * collection is filled. The static Scene method wraps a fresh instance in a CCScene for a given
 * window.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level39 : Level
    {
        public Level39() : base(false)
        {
            // With AnchorLowerLeft and the default zero position, each image's bottom-left corner
            // sits at the layer origin. So the pixel coordinates used below are measured from the
            // bottom-left of the artwork.
            bgSkin1 = new CCSprite("levels/39-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite("levels/39-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            wallsSprite = new CCSprite("levels/39-3") { AnchorPoint = CCPoint.AnchorLowerLeft };

            Statistics = new SMLevelStatistics(new[] { 2, 4, 9 }, new int[0]);
            LevelTag = 38;

            // Each Wall is a polygon given by its vertex list, with three to five points. For
            // example, b06 is a strip 9 wide (x 185 to 194) running from y 1 to 351, and b11 is a
            // 42 by 42 square spanning x 361 to 403 and y 206 to 248. Several vertices such as -2,
            // 798, 800 and 481 lie just past the image edges, so those shapes reach the border.
            Wall b01 = new Wall() { points = new List<CCPoint> { new CCPoint(0, 305), new CCPoint(38, 382), new CCPoint(-2, 373) } },
                 b02 = new Wall() { points = new List<CCPoint> { new CCPoint(34, 373), new CCPoint(77, 382), new CCPoint(78, 390), new CCPoint(36, 383), } },
                 b03 = new Wall() { points = new List<CCPoint> { new CCPoint(74, 382), new CCPoint(167, 342), new CCPoint(165, 355), new CCPoint(76, 390), } },
                 b04 = new Wall() { points = new List<CCPoint> { new CCPoint(167, 349), new CCPoint(238, 359), new CCPoint(213, 367), new CCPoint(163, 358), } },
                 b05 = new Wall() { points = new List<CCPoint> { new CCPoint(238, 358), new CCPoint(267, 477), new CCPoint(241, 479), new CCPoint(212, 365), } },
                 b06 = new Wall() { points = new List<CCPoint> { new CCPoint(185, 351), new CCPoint(185, 1), new CCPoint(194, 1), new CCPoint(194, 351), } },
                 b07 = new Wall() { points = new List<CCPoint> { new CCPoint(648, 398), new CCPoint(648, 373), new CCPoint(795, 373), new CCPoint(795, 398), } },
                 b08 = new Wall() { points = new List<CCPoint> { new CCPoint(715, 367), new CCPoint(773, 313), new CCPoint(797, 368), } },
                 b09 = new Wall() { points = new List<CCPoint> { new CCPoint(477, 479), new CCPoint(495, 418), new CCPoint(646, 385), new CCPoint(798, 398), new CCPoint(800, 481), } },
                 b10 = new Wall() { points = new List<CCPoint> { new CCPoint(377, 248), new CCPoint(389, 248), new CCPoint(503, 418), new CCPoint(494, 422), } },
                 b11 = new Wall() { points = new List<CCPoint> { new CCPoint(361, 248), new CCPoint(361, 206), new CCPoint(403, 206), new CCPoint(403, 248), } },
                 b12 = new Wall() { points = new List<CCPoint> { new CCPoint(377, 207), new CCPoint(422, 0), new CCPoint(433, 0), new CCPoint(387, 208), } },
                 b13 = new Wall() { points = new List<CCPoint> { new CCPoint(472, 1), new CCPoint(526, 62), new CCPoint(520, 68), new CCPoint(459, 0), } },
                 b14 = new Wall() { points = new List<CCPoint> { new CCPoint(549, 38), new CCPoint(558, 48), new CCPoint(504, 102), new CCPoint(495, 92), } },
                 b15 = new Wall() { points = new List<CCPoint> { new CCPoint(539, 237), new CCPoint(596, 179), new CCPoint(606, 189), new CCPoint(548, 242), } },
                 b16 = new Wall() { points = new List<CCPoint> { new CCPoint(514, 302), new CCPoint(527, 303), new CCPoint(526, 381), new CCPoint(514, 381), } },
                 b17 = new Wall() { points = new List<CCPoint> { new CCPoint(455, 323), new CCPoint(497, 318), new CCPoint(503, 360), new CCPoint(464, 367), } };
            // Every wall declared above is registered here in the same order, b01 through b17.
            BorderList.Add(b01);
            BorderList.Add(b02);
            BorderList.Add(b03);
            BorderList.Add(b04);
            BorderList.Add(b05);
            BorderList.Add(b06);
            BorderList.Add(b07);
            BorderList.Add(b08);
            BorderList.Add(b09);
            BorderList.Add(b10);
            BorderList.Add(b11);
            BorderList.Add(b12);
            BorderList.Add(b13);
            BorderList.Add(b14);
            BorderList.Add(b15);
            BorderList.Add(b16);
            BorderList.Add(b17);

            // The ball is created against the inherited _world, so that field must already be set
            // up by the base constructor before this line runs.
            Balls.Add(new Ball(new CCPoint(232, 222), new CCPoint(6, 0), 25, _world, 1));

            SaveZone = new SaveZone(true, 50, 39, this) { Position = new CCPoint(78, 82) };

            // Only this Lazer also takes a rectangle, which spans x 576 to 626 and y 302 to 352.
            LevelObjects.Add(new Lazer(new CCPoint(13, 172), new CCPoint(150, 153), new CCRect(576, 302, 50, 50)));
            // The selected zone pointer is read from the shared settings once, when the level is
            // constructed.
            LevelObjects.Add(new Turel(new CCPoint(612, 223), 201, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
            // Each of the three Portals is built from two points and the same value 25.
            LevelObjects.Add(new Portal(new CCPoint(282, 93), new CCPoint(79, 320), 25));
            LevelObjects.Add(new Portal(new CCPoint(322, 410), new CCPoint(726, 95), 25));
            LevelObjects.Add(new Portal(new CCPoint(450, 189), new CCPoint(172, 426), 25));
            LevelObjects.Add(new Lazer(new CCPoint(108, 232), new CCPoint(152, 323)));
            LevelObjects.Add(new Lazer(new CCPoint(111, 219), new CCPoint(150, 126)));
            LevelObjects.Add(new Lazer(new CCPoint(551, 2), new CCPoint(580, 29)));
            LevelObjects.Add(new Lazer(new CCPoint(603, 28), new CCPoint(702, -2)));
            LevelObjects.Add(new Lazer(new CCPoint(710, 14), new CCPoint(796, 83)));
            LevelObjects.Add(new Lazer(new CCPoint(786, 88), new CCPoint(785, 319)));

            var zone = new Zone(new CCPoint(507, 120), 192, 202);

            // The zone is both recorded in Zones and attached as a child with z-order 1. In
            // CocosSharp this draws it above siblings with a lower z-order.
            Zones.Add(zone);
            AddChild(zone, 1);

            // AddAll runs after walls, balls, level objects and zones are all collected, so it
            // sees the complete set.
            AddAll();
            Color = CCColor3B.White;
        }

        /// <summary>
        /// Each call builds a new Level39 layer, so a restarted scene gets fresh walls and objects
        /// rather than reused ones.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            var layer = new Level39();
            scene.AddChild(layer);
            return scene;
        }
    }
}
