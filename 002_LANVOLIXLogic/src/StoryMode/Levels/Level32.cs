/*
 * Sets up story level 32 entirely in its constructor. It loads three layered sprites and hangs a
 * spinning overlay on the middle one. It then appends twelve four-cornered walls to BorderList and
 * adds two Lazer objects, two HeavyMine objects, a SaveZone and one Ball. A single AddAll call
 * comes last. Scene wraps a new instance as the only child of a CCScene for the given window.
 */
using System.Collections.Generic;
using LANVOLIX.Logic.Walls;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level32 : Level
    {
        public Level32()
            : base(false)
        {
            bgSkin1 = new CCSprite("levels/32-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite("levels/32-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            CCSprite mech = new CCSprite("images/Mech5");
            mech.Position = new CCPoint(293, 73);
            // CCRotateBy(1, 360) turns the sprite a full 360 degrees over one second, and
            // CCRepeatForever restarts it endlessly, giving one turn per second. Its position is
            // relative to bgSkin2, because it is added as that sprite's child.
            mech.RunAction(new CCRepeatForever(new CCRotateBy(1, 360)));
            bgSkin2.AddChild(mech);
            // This static sprite has the same position as the spinning one and is added after it,
            // so at equal z-order it draws on top.
            bgSkin2.AddChild(new CCSprite("images/Mech4") { Position = new CCPoint(293, 73) });
            wallsSprite = new CCSprite("levels/32-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
            // Level33 passes these same two arguments.
            Statistics = new SMLevelStatistics(new int[] { 2, 4, 9 }, new int[0]);
            LevelTag = Levels.Level32;

            // One variable is reused for every wall: each block creates a new Wall, gives it four
            // corners and appends it, so BorderList holds the walls in source order. Every wall in
            // this level lists its corners counterclockwise, with y pointing up.
            Wall wall;

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(552, 265),
                new CCPoint(552, 241),
                new CCPoint(577, 241),
                new CCPoint(577, 265)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(775, 265),
                new CCPoint(775, 241),
                new CCPoint(799, 241),
                new CCPoint(799, 265)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(743, 480),
                new CCPoint(778, 266),
                new CCPoint(793, 265),
                new CCPoint(756, 481),
            }; BorderList.Add(wall);

            // This block spans the bottom edge to y 241. With the square above it (y 241 to 265)
            // and the slanted strip before it (y 265 to 481), it forms a barrier from bottom to
            // top between x 743 and 800.
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(743, -1),
                new CCPoint(800,  0),
                new CCPoint(799, 241),
                new CCPoint(778, 241)
            }; BorderList.Add(wall);

            // This trapezoid sits on the bottom edge. The next wall continues upward from y 122 to
            // 241, and the first square caps that column at y 265, which leaves the space above it
            // open.
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(628, -1),
                new CCPoint(598, 120),
                new CCPoint(536, 120),
                new CCPoint(505, 0)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(597, 122),
                new CCPoint(576, 240),
                new CCPoint(556, 241),
                new CCPoint(536, 122)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(355, 147),
                new CCPoint(397, 152),
                new CCPoint(393, 195),
                new CCPoint(350, 192)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(199, 110),
                new CCPoint(224, 119),
                new CCPoint(215, 143),
                new CCPoint(191, 135)
            }; BorderList.Add(wall);

            // This is the largest block, rising from the bottom edge to y 185. The two small walls
            // just before it sit on its upper-left and upper-right corners.
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(199,   1),
                new CCPoint(404,   2),
                new CCPoint(379, 185),
                new CCPoint(198, 131)
            }; BorderList.Add(wall);

            // These three walls chain from y 303 up to y 481 near x 240. Both Lazer objects below
            // start beside the lower two of them.
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(256, 303),
                new CCPoint(277, 321),
                new CCPoint(263, 339),
                new CCPoint(242, 324)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(218, 336),
                new CCPoint(244, 339),
                new CCPoint(239, 364),
                new CCPoint(213, 361)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(237, 365),
                new CCPoint(258, 480),
                new CCPoint(242, 481),
                new CCPoint(222, 362)
            }; BorderList.Add(wall);

            // Both lasers use the overload that takes a CCRect. Each runs from a point beside the
            // wall chain to x -1, one unit past the left edge.
            LevelObjects.Add(new Lazer(new CCPoint(234, 322), new CCPoint(-1, 300), new CCRect(667, 20, 50, 50)));
            LevelObjects.Add(new Lazer(new CCPoint(206, 343), new CCPoint(-1, 325), new CCRect(447, 25, 50, 50)));
            // The two mines share every argument except their position and the sign of the second
            // one, 0.7 against -0.7.
            LevelObjects.Add(new HeavyMine(new CCPoint(465, 203), 0.7f, Aligment.Vertival, new CCSize(50, 50), 130, 430, 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(684, 401), -0.7f, Aligment.Vertival, new CCSize(50, 50), 130, 430, 2, this));
            // The third argument equals the level number; Level33 passes 33.
            SaveZone = new SaveZone(true, 50, 32, this) { Position = new CCPoint(99, 411) };
            Balls.Add(new Ball(new CCPoint(82, 64), new CCPoint(6, 0), 25, _world, 1));
            // AddAll is called once, after BorderList, LevelObjects, Balls and SaveZone are all
            // filled. The white tint is set after it.
            AddAll(); this.Color = CCColor3B.White;
        }

        /// <summary>
        /// Each call builds a new Level32 instance and makes it the scene's only child.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            CCScene scene = new CCScene(mainWindow);
            Level32 node = new Level32();
            scene.AddChild(node);
            return scene;
        }
    }
}
