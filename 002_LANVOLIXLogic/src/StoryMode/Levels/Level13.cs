/*
 * Builds one story-mode level as a CocosSharp layer: the constructor sets the trials, background
 * sprites, statistics and dust, then fills BorderList with wall polygons, adds mines, one ball, a
 * save zone and three lasers, and ends with AddAll. OnEnter and OnExit start and stop a looping
 * wind sound around the base class's own enter and exit handling. Scene wraps a freshly built
 * Level13 in a new CCScene, so every call gets a separate level with its own walls and objects.
 */
using CocosSharp;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework;
using LANVOLIX.Logic;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Effects;
using LANVOLIX.Logic.AudioManager;
using LANVOLIX.Logic.StoryMode.Levels;

using System.Collections.Generic;


namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level13: Level
    {
        /// <summary>
        /// Passes false to the Level base constructor before any of the fields below are assigned.
        /// </summary>
        public Level13()
            : base(false)
        {
            // Groups three trials; each is handed this level as its last argument, and the
            // TotalLineLengthTrial is given 900 and 39 where the other two are given two-digit
            // pairs.
            this.Achive = new Trials(new TimeTrial(20, 10, 500, this), new TotalLineLengthTrial(900, 39, 500, this),new TouchesWithWallTrial(15,25,500,this));
            // Lower-left anchors put each sprite's corner at the layer origin, so the wall
            // coordinates below, which run from about 0 to 800 in x and 0 to 480 in y, can be read
            // in the same space as the art.
            this.bgSkin1 = new CCSprite("levels/13-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            this.bgSkin2 = new CCSprite("levels/13-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            this.wallsSprite = new CCSprite("levels/13-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
            // The first array lists 2, 4 and 9, while the second array is created empty.
            this.Statistics = new SMLevelStatistics(new int[] { 2, 4, 9 }, new int[] {  });

            // In Cocos2d-style node ordering, the positive z of 1 draws this dust in front of
            // bgSkin2, while the -1 on the next line draws the other dust behind bgSkin1.
            this.bgSkin2.AddChild(new Dust(2), 1);
            this.bgSkin1.AddChild(new Dust(1), -1);
            this.LevelTag = 12;
            
            // Each Wall is a polygon given as an ordered vertex list; the same local variable is
            // reassigned for every new wall and each instance is added to BorderList right after
            // it is built.
            Wall wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(207, 179), new CCPoint(286, 215), new CCPoint(253, 288), new CCPoint(175, 257) },
            };
            BorderList.Add(wall);
            // This wall and the next are tilted quadrilaterals that touch at (384,221) and
            // (385,222), forming one solid block in the middle of the field.
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(457, 188), new CCPoint(483, 244), new CCPoint(411, 280), new CCPoint(385, 222) },
            };
            BorderList.Add(wall);
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(384, 221), new CCPoint(418, 296), new CCPoint(344, 330), new CCPoint(311, 258) },
            };
            BorderList.Add(wall);
            // This triangle reuses (286,215) from the first wall and sits next to the corner near
            // (311,258) of the previous wall, closing the gap between the two middle blocks.
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(286, 215), new CCPoint(367, 229), new CCPoint(312, 259) },
            };
            BorderList.Add(wall);
             wall = new Wall
            {
                points = new List<CCPoint>() {new CCPoint(554, 162),new CCPoint(586, 161),new CCPoint(573, 192),new CCPoint(553, 192)},
            };
            BorderList.Add(wall);
             wall = new Wall
             {
                 points = new List<CCPoint>() { new CCPoint(610, 137), new CCPoint(658, 180), new CCPoint(613, 229), new CCPoint(572, 191), new CCPoint(583, 163) },
             };
             BorderList.Add(wall);
             wall = new Wall
             {
                 points = new List<CCPoint>() { new CCPoint(644, 223), new CCPoint(653, 251), new CCPoint(625, 261), new CCPoint(616, 234) },
             };
             BorderList.Add(wall);
             wall = new Wall
             {
                 points = new List<CCPoint>() { new CCPoint(770, 217), new CCPoint(800, 65), new CCPoint(799, 276), new CCPoint(789, 263) },
             };
             BorderList.Add(wall);
             wall = new Wall
             {
                 points = new List<CCPoint>() { new CCPoint(789, 264), new CCPoint(801, 278), new CCPoint(800, 431), new CCPoint(790, 409), new CCPoint(780, 308) },
             };
             BorderList.Add(wall);
             // From here on, the walls mostly trace the outer frame: neighbouring polygons share
             // or nearly share endpoints, such as (642,1), (515,1)/(518,2) and (0,0), so the
             // border has no openings at the corners.
             wall = new Wall
             {
                 points = new List<CCPoint>() { new CCPoint(642, 19), new CCPoint(642, 1), new CCPoint(799, 1), new CCPoint(767, 36) },
             };
             BorderList.Add(wall);
             wall = new Wall
             {
                 points = new List<CCPoint>() { new CCPoint(750, 104), new CCPoint(767, 35), new CCPoint(800, 68), new CCPoint(790, 113) },
             };
             BorderList.Add(wall);             
             wall = new Wall
             {
                 points = new List<CCPoint>() { new CCPoint(642, 1), new CCPoint(642, 20), new CCPoint(531, 23), new CCPoint(518, 2) },
             };
             BorderList.Add(wall);
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(515, 1), new CCPoint(532, 25), new CCPoint(494, 46),new CCPoint(392, 48), new CCPoint(177, 32), new CCPoint(127, 22), new CCPoint(110, 0) },
            };
            BorderList.Add(wall);
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(108, -1), new CCPoint(130, 24), new CCPoint(47, 23), new CCPoint(0, 0) },
            };
            BorderList.Add(wall);
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(0, 0), new CCPoint(48, 24), new CCPoint(26, 49) },
            };
            BorderList.Add(wall);
            // Some vertices sit slightly outside the frame, at -1, -2 or -3 in x or y and 481 in
            // y, so these pieces reach a little past the 0 and 480 edges.
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(26, 49), new CCPoint(25, 98), new CCPoint(9, 133), new CCPoint(-2, 140), new CCPoint(-2, 2) },
            };
            BorderList.Add(wall);
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(10, 130), new CCPoint(30, 276), new CCPoint(-1, 276), new CCPoint(-1,135) },
            };
            BorderList.Add(wall);
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(30, 279), new CCPoint(39, 303), new CCPoint(17, 358),new CCPoint(3, 361), new CCPoint(0, 270) },
            };
            BorderList.Add(wall);
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(15, 359), new CCPoint(22, 444), new CCPoint(1, 480),new CCPoint(0, 350) },
            };
            BorderList.Add(wall);
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(22, 444), new CCPoint(55, 465), new CCPoint(47, 480),new CCPoint(-3, 479) },
            };
            BorderList.Add(wall);
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(54, 464), new CCPoint(153, 464), new CCPoint(153, 481), new CCPoint(44, 481) },
            };
            BorderList.Add(wall);
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(152, 465), new CCPoint(226, 453), new CCPoint(394, 453), new CCPoint(430, 466), new CCPoint(431, 481), new CCPoint(151, 481) },
            };
            BorderList.Add(wall);
            wall = new Wall
            {
                points = new List<CCPoint>() { new CCPoint(429, 466), new CCPoint(476, 473), new CCPoint(473, 480), new CCPoint(429, 479) },
            };
            BorderList.Add(wall);
             wall = new Wall
             {
                 points = new List<CCPoint>() { new CCPoint(474, 471), new CCPoint(633, 443), new CCPoint(658, 469), new CCPoint(657, 480), new CCPoint(460, 479) },
             };
             BorderList.Add(wall);
             // These next two polygons share the edge running from (596,404) to about (633,442)
             // and form one inner obstacle near the upper right.
             wall = new Wall
             {
                 points = new List<CCPoint>() { new CCPoint(585, 372), new CCPoint(604, 366), new CCPoint(613, 380), new CCPoint(634, 443), new CCPoint(607, 420), new CCPoint(596, 403) },
             };
             BorderList.Add(wall);
             wall = new Wall
             {
                 points = new List<CCPoint>() { new CCPoint(596, 404), new CCPoint(633, 442), new CCPoint(581, 454) },
             };
             BorderList.Add(wall);
             wall = new Wall
             {
                 points = new List<CCPoint>() { new CCPoint(658, 469), new CCPoint(757, 443), new CCPoint(758, 480), new CCPoint(655, 480) },
             };
             BorderList.Add(wall);
             wall = new Wall
             {
                 points = new List<CCPoint>() { new CCPoint(750, 445), new CCPoint(792, 407), new CCPoint(800, 479) },
             };
             BorderList.Add(wall);

             


// The two HeavyMine objects get the same zero value, alignment, 50 by 50 size and count of 2, and
// differ only in position.
this.LevelObjects.Add(new HeavyMine(new CCPoint(289, 305), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));

this.LevelObjects.Add(new HeavyMine(new CCPoint(548, 421), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));

            // The ball starts in the upper left; its second point, (0,-7), has no x part, and it
            // is given a value of 25, the shared _world, and 1.
            Balls.Add(new Ball(new CCPoint(94, 384), new CCPoint(0, -7), 25, _world, 1));

            // The save zone is placed in the lower right, in the region enclosed by the corner
            // walls near (642,1) to (800,113).
            this.SaveZone = new SaveZone(true, 50, 13, this) { Position = new CCPoint(702, 102) };

            // Two lasers take an extra CCRect of 50 by 50, while the third, along the bottom wall,
            // is built from only its two points.
            this.LevelObjects.Add(new Lazer(new CCPoint(772,225),new CCPoint(635,203),new CCRect(332,151,50,50)));

            this.LevelObjects.Add(new Lazer(new CCPoint(509,37), new CCPoint(586, 159), new CCRect(683, 372, 50, 50)));

            this.LevelObjects.Add(new Lazer(new CCPoint(184, 42), new CCPoint(384, 58)));
            

            // Runs only after every wall, object, ball and the save zone have been set up, so
            // whatever it reads from these lists and fields is already complete.
            AddAll();
            this.Color = CCColor3B.White;
        }

        public override void OnEnter()
        {
            // Starts the looping wind sound before the base enter logic runs.
            AudioManager.RutzAudio.Wind_Loop.Play(true,0,0,float.NaN);
            base.OnEnter();
        }

        public override void OnExit()
        {
            // Stops the same wind sound before the base exit logic, so the loop does not keep
            // playing after the layer has been left.
            AudioManager.RutzAudio.Wind_Loop.Stop();
            base.OnExit();
        }

        /// <summary>
        /// Each call creates a new scene and a new Level13 layer added as its only child.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            CCScene scene = new CCScene(mainWindow);
            Level layer = new Level13();
            scene.AddChild(layer);
            return scene;
        }

       

    }
}
