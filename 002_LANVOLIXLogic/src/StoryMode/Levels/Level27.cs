/*
 * Builds one fixed story-mode level entirely in its constructor by filling state inherited from
 * Level: the trial set, three background and wall sprites, statistics, a save zone, one ball, a
 * portal, a laser and a list of polygon walls. AddAll runs only after every wall and object has
 * been added, so it sees the full BorderList and LevelObjects. The static Scene method wraps a
 * fresh instance in a CCScene, giving each caller its own level state.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;

namespace LANVOLIX.Logic.StoryMode.Levels {
    class Level27 : Level {
        /// <summary>
        /// Passes false to the Level base constructor; because C# runs the base constructor first,
        /// inherited members such as _world, Balls, LevelObjects and BorderList are set up by Level
        /// before this body uses them.
        /// </summary>
        public Level27()
            : base(false)
        {
            // Groups three trials into one Trials object; each trial gets this so it can refer
            // back to the level that owns it.
            Achive = new Trials(
               new TimeTrial(15, 1d, 500, this),
               new TouchesWithWallTrial(10, 1d, 1000, this),
               new TouchesWithLineTrial(15, 1d, 2500, this));
            // CCPoint.AnchorLowerLeft makes the sprite's lower-left corner sit at its position, so
            // the image lines up with the level's point coordinates measured from the bottom-left
            // origin; the same anchor is used for all three sprites.
            bgSkin1 = new CCSprite("levels/27-1")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft
            };
            bgSkin2 = new CCSprite("levels/27-2")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft
            };
            wallsSprite = new CCSprite("levels/27-3")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft
            };
            // The first array holds three values and the second is empty.
            Statistics = new SMLevelStatistics(new[] { 2, 4, 9 }, new int[0]);
            LevelTag = 26;
            // The save zone is given this as its level, and its position is set in the
            // initializer, after its constructor has run.
            SaveZone = new SaveZone(true, 50, 27, this)
            {
                Position = new CCPoint(102, 389)
            };
            // The ball is built with the inherited _world, so this line depends on the base
            // constructor having created that world.
            Balls.Add(new Ball(new CCPoint(725, 64), new CCPoint(-61, 0), 25, _world, 2));
            // The portal goes into LevelObjects, a separate collection from the wall list.
            LevelObjects.Add(new Portal(new CCPoint(697, 395), new CCPoint(230, 63), 25));
            {
                // Each wall is a polygon given vertex by vertex in order. The single variable wall
                // is reassigned for every piece, but each new Wall is added to BorderList before
                // the next assignment, so the list holds a separate object per polygon.
                Wall wall = new Wall { points = new List<CCPoint> { new CCPoint(561, 317), new CCPoint(561, 352), new CCPoint(499, 352), new CCPoint(484, 338), new CCPoint(484, 325), new CCPoint(502, 315) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(560, 352), new CCPoint(560, 315), new CCPoint(604, 272), new CCPoint(655, 272), new CCPoint(655, 334), new CCPoint(644, 352) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(655, 270), new CCPoint(603, 270), new CCPoint(602, 213), new CCPoint(612, 197), new CCPoint(644, 198), new CCPoint(656, 213) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(625, 139), new CCPoint(640, 138), new CCPoint(647, 151), new CCPoint(646, 168), new CCPoint(624, 168), new CCPoint(617, 153) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(625, 169), new CCPoint(646, 169), new CCPoint(644, 198), new CCPoint(613, 196) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(750, 352), new CCPoint(738, 336), new CCPoint(738, 214), new CCPoint(749, 198), new CCPoint(761, 198), new CCPoint(759, 352) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(762, 200), new CCPoint(799, 229), new CCPoint(799, 313), new CCPoint(760, 350) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(42, 106), new CCPoint(54, 123), new CCPoint(55, 243), new CCPoint(43, 261), new CCPoint(33, 261), new CCPoint(30, 108) } };
                BorderList.Add(wall);
                // Neighbouring pieces meet along shared vertices, here (30, 108) from the previous
                // polygon, so together they form one connected outline.
                wall = new Wall { points = new List<CCPoint> { new CCPoint(0, 123), new CCPoint(30, 108), new CCPoint(33, 262), new CCPoint(0, 243) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(261, 1), new CCPoint(592, 1), new CCPoint(592, 70), new CCPoint(495, 99) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(155, 93), new CCPoint(155, 1), new CCPoint(173, 1), new CCPoint(173, 93) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(155, 95), new CCPoint(173, 94), new CCPoint(191, 123), new CCPoint(191, 184), new CCPoint(138, 184), new CCPoint(138, 122) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(137, 186), new CCPoint(191, 185), new CCPoint(233, 225), new CCPoint(149, 260), new CCPoint(138, 244) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(285, 105), new CCPoint(296, 105), new CCPoint(310, 119), new CCPoint(309, 130), new CCPoint(292, 140), new CCPoint(273, 123) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(152, 260), new CCPoint(235, 224), new CCPoint(292, 224), new CCPoint(311, 236), new CCPoint(199, 260) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(590, 72), new CCPoint(569, 104), new CCPoint(484, 124), new CCPoint(494, 99) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(544, 110), new CCPoint(509, 179), new CCPoint(465, 159), new CCPoint(484, 125) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(247, 300), new CCPoint(310, 237), new CCPoint(320, 299), new CCPoint(277, 304) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(314, 254), new CCPoint(380, 233), new CCPoint(396, 274), new CCPoint(357, 290), new CCPoint(319, 299) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(380, 232), new CCPoint(425, 201), new CCPoint(453, 238), new CCPoint(397, 274) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(426, 200), new CCPoint(449, 176), new CCPoint(468, 224), new CCPoint(454, 239) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(463, 160), new CCPoint(509, 179), new CCPoint(506, 212), new CCPoint(469, 224), new CCPoint(450, 176) } };
                BorderList.Add(wall);
                wall = new Wall { points = new List<CCPoint> { new CCPoint(507, 196), new CCPoint(519, 212), new CCPoint(502, 231), new CCPoint(482, 219) } };
                BorderList.Add(wall);
                // The laser is created among the walls but goes into LevelObjects, so its place
                // here does not change the order of BorderList.
                LevelObjects.Add(new Lazer(new CCPoint(230, 299), new CCPoint(251, 484), new CCRect(358, 147, 50, 50)));
                // This last wall is still added before AddAll, so it is included with the others.
                wall = new Wall { points = new List<CCPoint> { new CCPoint(308, 237), new CCPoint(230, 315), new CCPoint(206, 283), new CCPoint(200, 261) } };
                BorderList.Add(wall);
                // Must stay the final step: any wall or object added after this call would not be
                // in the collections at the moment AddAll reads them.
                AddAll();
            }
        }
        /// <summary>
        /// Static factory that returns a ready CCScene holding a newly built Level27 for the given
        /// window.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            CCScene scene = new CCScene(mainWindow);
            Level27 layer = new Level27();
            // The level itself is the scene's child layer, so the level is shown once the scene
            // runs.
            scene.AddChild(layer);
            return scene;
        }
    }
}
