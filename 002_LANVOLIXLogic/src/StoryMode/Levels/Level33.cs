/*
 * Sets up story level 33 in its constructor, following the same sequence as Level32. It loads
 * three layered sprites with a spinning overlay, then appends twenty-five four-cornered walls to
 * BorderList. Next it adds one Ball, a SaveZone, one horizontal HeavyMine and four two-point Lazer
 * objects, and finally calls AddAll once. Scene wraps a new instance in a CCScene. Unlike Level32,
 * the Ball and SaveZone are set before the level objects, but every collection is still filled
 * before AddAll runs.
 */
using System.Collections.Generic;
using LANVOLIX.Logic.Walls;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level33 : Level
    {
        public Level33()
            : base(false)
        {
            bgSkin1 = new CCSprite("levels/33-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite("levels/33-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            CCSprite mech = new CCSprite("images/Mech5");
            mech.Position = new CCPoint(222, 457);
            // The sprite makes one full 360-degree turn per second, endlessly. It is placed at
            // (222, 457) inside bgSkin2, and the static sprite added next shares that spot and
            // draws over it.
            mech.RunAction(new CCRepeatForever(new CCRotateBy(1, 360)));
            bgSkin2.AddChild(mech);
            bgSkin2.AddChild(new CCSprite("images/Mech4") { Position = new CCPoint(222, 457) });
            wallsSprite = new CCSprite("levels/33-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
            // These are the same statistics arguments that Level32 uses.
            Statistics = new SMLevelStatistics(new int[] { 2, 4, 9 }, new int[0]);
            LevelTag = Levels.Level33;

            // Each block creates a new Wall with four corners and appends it to BorderList in
            // source order. Every wall here lists its corners counterclockwise with y up, matching
            // Level32.
            Wall wall;

            // This tilted block and the two walls that touch it (one on its top, one on its right
            // side) form a cluster between x 646 and 706 and y 308 and 372.
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(650, 308),
                new CCPoint(690, 314),
                new CCPoint(685, 354),
                new CCPoint(646, 347)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(655, 348),
                new CCPoint(673, 352),
                new CCPoint(669, 372),
                new CCPoint(652, 365)
            }; BorderList.Add(wall);

            // This small block touches y 479 to 482 and stands apart from the cluster below. The
            // first laser ends against it at (636, 468).
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(636, 462),
                new CCPoint(655, 464),
                new CCPoint(651, 482),
                new CCPoint(631, 479)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(688, 325),
                new CCPoint(699, 323),
                new CCPoint(706, 340),
                new CCPoint(686, 345),
            }; BorderList.Add(wall);

            // This thin sliver reaches x 801. The second laser starts just below it, at (789,
            // 291).
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(801, 300),
                new CCPoint(799, 322),
                new CCPoint(795, 322),
                new CCPoint(795, 301)
            }; BorderList.Add(wall);

            // This block has a leg running down to the bottom edge (next wall) and a small piece
            // on top (the one after). The group near x 300 repeats the same three-part pattern.
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(544, 143),
                new CCPoint(591, 134),
                new CCPoint(599, 181),
                new CCPoint(553, 189)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(562, 139),
                new CCPoint(538,  1),
                new CCPoint(552,  0),
                new CCPoint(575, 135)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(574, 185),
                new CCPoint(564, 209),
                new CCPoint(548, 200),
                new CCPoint(554, 187)
            }; BorderList.Add(wall);

            // These three walls stack from y 293 to y 439. The top post stops short of the top
            // edge, so a gap stays open above it.
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(513, 293),
                new CCPoint(532, 297),
                new CCPoint(527, 314),
                new CCPoint(504, 317)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(527, 311),
                new CCPoint(535, 357),
                new CCPoint(490, 365),
                new CCPoint(481, 320)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(518, 359),
                new CCPoint(514, 439),
                new CCPoint(501, 439),
                new CCPoint(504, 361)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(300, 124),
                new CCPoint(345, 139),
                new CCPoint(331, 184),
                new CCPoint(287, 167)
            }; BorderList.Add(wall);

            // This leg reaches y 1 beside the block above it. The fourth laser starts just right
            // of the leg, at (341, 113).
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(312,128),
                new CCPoint(324,1),
                new CCPoint(339,1),
                new CCPoint(325,130)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(321,181),
                new CCPoint(325,199),
                new CCPoint(305,198),
                new CCPoint(302,172)
            }; BorderList.Add(wall);

            // This stack matches the one near x 500, except that its top post reaches y 482.
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(307,296),
                new CCPoint(326,293),
                new CCPoint(326,316),
                new CCPoint(307,319)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(335,313),
                new CCPoint(343,360),
                new CCPoint(297,367),
                new CCPoint(289,323)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(329, 363),
                new CCPoint(350, 482),
                new CCPoint(332, 479),
                new CCPoint(313, 364)
            }; BorderList.Add(wall);

            // This wall and the next meet along x 223 between y 375 and 393, forming a V whose
            // point lies directly below the spinning sprite.
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(290, 344),
                new CCPoint(298, 362),
                new CCPoint(223, 392),
                new CCPoint(223, 375)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(223,376),
                new CCPoint(223,393),
                new CCPoint(135,361),
                new CCPoint(139,347)
            }; BorderList.Add(wall);

            // This post reaches the top edge, and the block after it joins it to a small piece
            // below.
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(120,364),
                new CCPoint(104,480),
                new CCPoint(88,480),
                new CCPoint(108,358)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(87,353),
                new CCPoint(102,307),
                new CCPoint(148,323),
                new CCPoint(132,370)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(130,315),
                new CCPoint(113,311),
                new CCPoint(113,294),
                new CCPoint(133,292)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(121,193),
                new CCPoint(123,173),
                new CCPoint(143,172),
                new CCPoint(141,200)
            }; BorderList.Add(wall);

            // This block sits between a small piece above it and a leg running down to y -2.
            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(110,178),
                new CCPoint(100,131),
                new CCPoint(146,121),
                new CCPoint(156,168)
            }; BorderList.Add(wall);

            wall = new Wall(); wall.points = new List<CCPoint>()
            {
                new CCPoint(116,126),
                new CCPoint(85,-2),
                new CCPoint(99,-2),
                new CCPoint(129,125)
            }; BorderList.Add(wall);

            // The ball starts at (224, 74). Its second point is (5, 0), where Level32 uses (6, 0).
            Balls.Add(new Ball(new CCPoint(224, 74), new CCPoint(5, 0), 25, _world, 1));
            // The third argument is the level number. The zone sits at (734, 411), on the side
            // opposite the ball.
            SaveZone = new SaveZone(true, 50, 33, this) { Position = new CCPoint(734, 411) };
            // Only one mine is used here. It is horizontal, and its two range-like arguments are
            // 50 and 750, where Level32's mines use 130 and 430.
            LevelObjects.Add(new HeavyMine(new CCPoint(90, 243), 0.9f, Aligment.Horizonal, new CCSize(50, 50), 50,
                750, 2, this));
            // Every laser here uses the two-point overload, with no CCRect. This one spans from
            // the top of the post near x 330 to the block near x 636.
            LevelObjects.Add(new Lazer(new CCPoint(351, 466), new CCPoint(636, 468)));
            LevelObjects.Add(new Lazer(new CCPoint(789, 291), new CCPoint(790, 185)));
            // This laser ends at (730, 10), near the bottom right.
            LevelObjects.Add(new Lazer(new CCPoint(789, 96), new CCPoint(730, 10)));
            LevelObjects.Add(new Lazer(new CCPoint(341, 113), new CCPoint(354, 4)));
            // AddAll runs only after the walls, ball, save zone and all five level objects are in
            // place.
            AddAll(); this.Color = CCColor3B.White;
        }
        /// <summary>
        /// Each call creates a fresh Level33 instance as the scene's only child.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            CCScene scene = new CCScene(mainWindow);
            Level33 node = new Level33();
            scene.AddChild(node);
            return scene;
        }
    }
}
