/*
 * Builds the sixteenth story level as a layer. The constructor sets the three trials, the three
 * background sprites and the statistics. It then fills BorderList with wall polygons, adds three
 * Lazer objects and one Ball, and places the save zone. After that it calls AddAll, then sets the
 * tint and attaches three effect children. The static Scene method wraps a new instance in a new
 * CCScene, so each call builds the layout from scratch.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.AudioManager;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level16 : Level
    {
        public Level16()
            : base(false)
        {

            // Each trial gets this level as its owner. The TakeStuff point (500, 240) lies in the
            // gap between the middle-row blocks, which end at x 446 and start again at x 557.
            Achive = new Trials(new LineLengthTrial(150, 2, 500, this), new TakeStuff(this, new CCPoint(500, 240)), new TimeTrial(30, 2, 2500, this));
            bgSkin1 = new CCSprite("levels/16-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite("levels/16-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            wallsSprite = new CCSprite("levels/16-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
            Statistics = new SMLevelStatistics(new int[3] { 2, 4, 9 }, new int[] { });
            // LevelTag is 15 in Level16, and Level17 uses 16, so the tag runs one below the class
            // number.
            LevelTag = 15;
            var wall = new Wall();
            // The next eight walls are near-square blocks about 98 by 97 units. Each lists its
            // corners as top-left, bottom-left, bottom-right, top-right. They sit in three rows
            // (roughly y 386–483, 184–298 and -1–99), and the bottom row has no middle block.
            wall.points = new List<CCPoint> { new CCPoint(162, 483), new CCPoint(162, 386), new CCPoint(260, 386), new CCPoint(260, 483) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(365, 481), new CCPoint(365, 389), new CCPoint(461, 389), new CCPoint(461, 481) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(555, 483), new CCPoint(555, 385), new CCPoint(653, 385), new CCPoint(653, 483) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(557, 285), new CCPoint(557, 187), new CCPoint(656, 187), new CCPoint(656, 285) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(348, 280), new CCPoint(348, 184), new CCPoint(446, 184), new CCPoint(446, 280) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(134, 298), new CCPoint(134, 202), new CCPoint(232, 202), new CCPoint(232, 298) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(149, 99), new CCPoint(149, 0), new CCPoint(247, 0), new CCPoint(247, 99) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(558, 92), new CCPoint(558, -1), new CCPoint(656, -1), new CCPoint(656, 92) };
            BorderList.Add(wall);
            // Unlike the two Lazers added later, this one also takes a CCRect, 50 by 50 with its
            // corner at (496, 394).
            LevelObjects.Add(new Lazer(new CCPoint(615, 353), new CCPoint(820, 289), new CCRect(496, 394, 50, 50)));
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(658, 70), new CCPoint(659, 18), new CCPoint(801, 69), new CCPoint(798, 127) };
            BorderList.Add(wall);
            wall = new Wall();
            // These four polygons fill the bottom gap between the blocks at x 247 and x 558. They
            // meet at (504, 34), or at (504, 36) just beside it.
            wall.points = new List<CCPoint> { new CCPoint(247, 96), new CCPoint(247, 0), new CCPoint(508, 2), new CCPoint(504, 34) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(504, 34), new CCPoint(378, 78), new CCPoint(345, 67) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(464, 49), new CCPoint(451, 99), new CCPoint(376, 75) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(504, 36), new CCPoint(506, 12), new CCPoint(560, 29), new CCPoint(558, 56) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(580, 386), new CCPoint(598, 284), new CCPoint(647, 285), new CCPoint(646, 388) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(224, 299), new CCPoint(250, 387), new CCPoint(235, 389), new CCPoint(206, 297) };
            BorderList.Add(wall);
            // Both vertical Lazers run from about y 280 down to about y 191, at x 458 and x 547.
            // That puts them just inside the gap between the middle blocks.
            LevelObjects.Add(new Lazer(new CCPoint(458, 279), new CCPoint(458, 191)));
            LevelObjects.Add(new Lazer(new CCPoint(547, 279), new CCPoint(547, 192)));
            // The Ball is placed at (82, 432) in the top-left open area. It is passed (7, 0),
            // where Level17 passes (0, -5).
            Balls.Add(new Ball(new CCPoint(82, 432), new CCPoint(7, 0), 25, this._world, 1));
            SaveZone = new SaveZone(true, 50, 16, this) { Position = new CCPoint(748, 416) };
            // AddAll runs only after the walls, objects, ball and save zone are all set. The tint
            // and the effect children come after it.
            AddAll();
            Color = CCColor3B.White;
            AddChild(new MetalScrew(2, 10, 14, true));

            var steam = new Steam(7, 5, 7, true);
            AddChild(steam);
            // MetallBoom receives ChangeVolume as a callback, and since that method's body is
            // empty, invoking it changes nothing.
            AddChild(new MetallBoom(3, 7, 20, true, ChangeVolume));
        }
        private void ChangeVolume()
        {
        }
        public static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            // A fresh Level16 is constructed here, so no layout state carries over between scenes.
            var layer = new Level16();

            scene.AddChild(layer);
            return scene;
        }
    }
}
