/*
 * Builds one story-mode level as a layer on top of Level. The constructor loads three sprites,
 * sets the statistics and three trials, and adds two dust layers. It then fills BorderList with
 * polygon walls and adds a ball, a save zone and a laser before a final AddAll call. The wind loop
 * starts at construction and on every OnEnter, and stops on OnExit. Scene wraps a freshly built
 * instance in a new CCScene for a given window.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using CocosSharp;

using LANVOLIX.Logic.Effects;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.AudioManager;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    /// <summary>
    /// Everything specific to this level is set in the constructor. On top of Level, the class adds
    /// only audio handling on enter and exit and a scene factory.
    /// </summary>
    class Level06:Level
    {
        public Level06()
            :base(false)
        {
            // Both backgrounds and the wall sprite use the lower-left anchor, so a Position, where
            // one is set, places the sprite's bottom-left corner.
            bgSkin1 = new CCSprite("levels/6-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite("levels/6-2") { AnchorPoint = CCPoint.AnchorLowerLeft };

            // The wall sprite is raised one unit on y relative to the two backgrounds, which keep
            // their default position.
            wallsSprite = new CCSprite("levels/6-3") { AnchorPoint = CCPoint.AnchorLowerLeft, Position = new CCPoint(0, 1) };

            // Three values go into the first array and none into the second; the values are used
            // exactly as given.
            Statistics = new SMLevelStatistics(new int[] { 2, 4, 9 }, new int[] { });

            // Three trials of different kinds, each given this level as its last argument and 2
            // and 500 as its second and third values; only the first argument differs between
            // them.
            Achive = new Trials(
                new TimeTrial(15, 2, 500, this),
                new TotalLineLengthTrial(800, 2, 500, this),
                new TouchesWithWallTrial(10, 2, 500, this)
                );

            // Wind starts as soon as the level is constructed, before the layer is entered;
            // OnEnter plays it again and OnExit stops it.
            RutzAudio.Wind_Loop.Play(true);

            // The second dust layer is added with z-order 1, so it draws above the first, which
            // keeps the default order of 0.
            AddChild(new Dust(1));
            AddChild(new Dust(2), 1);
            LevelTag = 5;

            // Each wall is a polygon, given as an ordered list of vertices and appended to
            // BorderList. tempWall is reassigned to a new Wall every time, so each list entry is a
            // separate object. Points run from about -2 to 801 on x and 0 to 481 on y, with
            // several just past those bounds.
            Wall tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
            new CCPoint( 722, 437 ) ,
            new CCPoint( 768, 390 ) ,
            new CCPoint( 799, 420 ) ,
            new CCPoint( 761, 479 ) };
            BorderList.Add(tempWall);


            // Its last point, (800, 419), lies within one unit of the previous wall's (799, 420),
            // so the two polygons meet at that corner.
            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
            new CCPoint( 792, 400 ) ,
            new CCPoint( 789, 342 ) ,
            new CCPoint( 801, 339 ) ,
            new CCPoint( 800, 419 ) };
            BorderList.Add(tempWall);


            // This wall and the next four run along the top, stepping left from x 745 toward x -1.
            // Each one starts at about the previous one's left end, e.g. (465, 461) after (464,
            // 480) and (466, 460).
            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
            new CCPoint( 466, 460 ) ,
            new CCPoint( 745, 460 ) ,
            new CCPoint( 745, 481 ) ,
            new CCPoint( 464, 480 ) };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
            new CCPoint( 465, 461 ) ,
            new CCPoint( 464, 481 ) ,
            new CCPoint( 332, 480 ) ,
            new CCPoint( 332, 474 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
            new CCPoint( 331, 474 ) ,
            new CCPoint( 331, 481 ) ,
            new CCPoint( 216, 480 ) ,
            new CCPoint( 218, 466 ) ,
            new CCPoint( 234, 462 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
            new CCPoint( 218, 466 ) ,
            new CCPoint( 217, 480 ) ,
            new CCPoint( 146, 480 ) ,
            new CCPoint( 148, 434 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
            new CCPoint( 148, 435 ) ,
            new CCPoint( 147, 480 ) ,
            new CCPoint( -1, 481 ) ,
            new CCPoint( 96, 419 ) 
            };
            BorderList.Add(tempWall);

            // Turns the top-left corner, running down the left side from y 481 to y 368.
            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 88, 420 ) ,
             new CCPoint( -1, 481 ) ,
             new CCPoint( 0, 378 ) ,
             new CCPoint( 57, 368 ) 
            };

            BorderList.Add(tempWall);

            // A left-side wall; its vertex (0, 329) is shared with the wall added after the small
            // island below, which continues the left side downward.
            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 30, 334 ) ,
             new CCPoint( 43, 350 ) ,
             new CCPoint( 0, 377 ) ,
             new CCPoint( 0, 329 ) 
            };
            BorderList.Add(tempWall);

            // This wall and the next two form a separate island between about x 157 and 259 and y
            // 151 and 282, away from every side; the third of them is a triangle.
            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 192, 185 ) ,
             new CCPoint( 259, 219 ) ,
             new CCPoint( 224, 282 ) ,
             new CCPoint( 157, 249 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 200, 151 ) ,
             new CCPoint( 237, 158 ) ,
             new CCPoint( 232, 190 ) ,
             new CCPoint( 194, 185 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 235, 171 ) ,
             new CCPoint( 258, 218 ) ,
             new CCPoint( 220, 194 )
            };
            BorderList.Add(tempWall);



            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 25, 246 ) ,
             new CCPoint( 30, 333 ) ,
             new CCPoint( 0, 329 ) ,
             new CCPoint( 0, 232 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 26, 245 ) ,
             new CCPoint( -1, 230 ) ,
             new CCPoint( -1, 137 ) ,
             new CCPoint( 24, 137 ) ,
             new CCPoint( 36, 186 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
            new CCPoint( 26, 136 ) ,
            new CCPoint( -2, 137 ) ,
            new CCPoint( 0, 52 ) ,
            new CCPoint( 31, 74 ) 
            };
            BorderList.Add(tempWall);

            // A three-point wall closing the lower-left corner, with its vertex (1, 0) on the
            // bottom.
            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 31, 74 ) ,
             new CCPoint( 1, 0 ) ,
             new CCPoint( 87, 58 ) 
            };
            BorderList.Add(tempWall);

            // From here the walls follow the bottom rightward to x 550, mostly within y 0 to 58,
            // each starting near the previous one's right end.
            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 86, 58 ) ,
             new CCPoint( 36, 0 ) ,
             new CCPoint( 158, 0 ) ,
             new CCPoint( 133, 52 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 139, 49 ) ,
             new CCPoint( 159, 3 ) ,
             new CCPoint( 226, 2 ) ,
             new CCPoint( 167, 46 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 171, 51 ) ,
             new CCPoint( 226, 2 ) ,
             new CCPoint( 344, 2 ) ,
             new CCPoint( 344, 21 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 344, 21 ) ,
             new CCPoint( 344, 3 ) ,
             new CCPoint( 384, 2 ) ,
             new CCPoint( 375, 11 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 381, 10 ) ,
             new CCPoint( 382, 2 ) ,
             new CCPoint( 447, 1 ) ,
             new CCPoint( 435, 14 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 462, 15 ) ,
             new CCPoint( 454, 1 ) ,
             new CCPoint( 550, 1 ) ,
             new CCPoint( 527, 17 ) 
            };
            BorderList.Add(tempWall);

            // Right-side wall from y 239 to 340; its corners (793, 340) and (800, 338) lie next to
            // the wall at (789, 342) and (801, 339) added earlier.
            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 750, 294 ) ,
             new CCPoint( 799, 239 ) ,
             new CCPoint( 800, 338 ) ,
             new CCPoint( 793, 340 ) 
            };
            BorderList.Add(tempWall);

            // A five-point shape reaching in to x 679; its first corner, (748, 294), is two units
            // from the previous wall's (750, 294).
            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 748, 294 ) ,
             new CCPoint( 682, 284 ) ,
             new CCPoint( 679, 236 ) ,
             new CCPoint( 731, 191 ) ,
             new CCPoint( 800, 236 ) 
            };
            BorderList.Add(tempWall);

            // From here the walls chain leftward through the middle, from x 681 down to x 374.
            // Each starts near where the previous one ends, e.g. (651, 282) after (650, 281) and
            // (509, 300) after (509, 307).
            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 681, 285 ) ,
             new CCPoint( 671, 294 ) ,
             new CCPoint( 650, 281 ) ,
             new CCPoint( 671, 233 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 651, 282 ) ,
             new CCPoint( 644, 287 ) ,
             new CCPoint( 637, 284 ) ,
             new CCPoint( 654, 227 ) ,
             new CCPoint( 669, 235 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 638, 286 ) ,
             new CCPoint( 609, 314 ) ,
             new CCPoint( 578, 281 ) ,
             new CCPoint( 656, 227 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 604, 308 ) ,
             new CCPoint( 549, 320 ) ,
             new CCPoint( 541, 256 ) ,
             new CCPoint( 624, 249 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 545, 297 ) ,
             new CCPoint( 509, 307 ) ,
             new CCPoint( 500, 244 ) ,
             new CCPoint( 541, 255 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 509, 300 ) ,
             new CCPoint( 462, 282 ) ,
             new CCPoint( 501, 244 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 462, 288 ) ,
             new CCPoint( 416, 288 ) ,
             new CCPoint( 397, 278 ) ,
             new CCPoint( 374, 244 ) ,
             new CCPoint( 499, 243 ) 
            };
            BorderList.Add(tempWall);

            // The walls from here through the next five fill a central block between about x 369
            // and 579 and y 141 and 264, lying close together.
            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 375, 243 ) ,
             new CCPoint( 378, 228 ) ,
             new CCPoint( 518, 225 ) ,
             new CCPoint( 501, 245 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();

            tempWall.points = new List<CCPoint>{
             new CCPoint( 376, 226 ) ,
             new CCPoint( 370, 217 ) ,
             new CCPoint( 369, 204 ) ,
             new CCPoint( 385, 184 ) ,
             new CCPoint( 513, 184 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 384, 184 ) ,
             new CCPoint( 385, 152 ) ,
             new CCPoint( 394, 141 ) ,
             new CCPoint( 452, 150 ) ,
             new CCPoint( 449, 184 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 483, 150 ) ,
             new CCPoint( 497, 145 ) ,
             new CCPoint( 508, 149 ) ,
             new CCPoint( 518, 196 ) ,
             new CCPoint( 450, 186 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 535, 194 ) ,
             new CCPoint( 579, 225 ) ,
             new CCPoint( 547, 264 ) ,
             new CCPoint( 502, 235 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 378, 227 ) ,
             new CCPoint( 490, 191 ) ,
             new CCPoint( 519, 196 ) ,
             new CCPoint( 511, 228 ) 
            };
            BorderList.Add(tempWall);

            // A separate four-sided wall covering about x 564 to 658 and y 151 to 243.
            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 605, 151 ) ,
             new CCPoint( 658, 194 ) ,
             new CCPoint( 620, 243 ) ,
             new CCPoint( 564, 202 )
            };
            BorderList.Add(tempWall);

            // These last two walls are listed after the central ones but continue the bottom from
            // x 532 to 648, so list order does not follow position.
            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 532, 18 ) ,
             new CCPoint( 539, 0 ) ,
             new CCPoint( 570, 1 ) ,
             new CCPoint( 564, 9 ) 
            };
            BorderList.Add(tempWall);

            tempWall = new Wall();
            tempWall.points = new List<CCPoint>{
             new CCPoint( 564, 9 ) ,
             new CCPoint( 572, 1 ) ,
             new CCPoint( 648, 2 ) 
            };
            BorderList.Add(tempWall);

            // The single ball starts at (717, 386) with a second point of (-3.5, -3), pointing
            // left and down, and is given the inherited _world.
            Balls.Add(new Ball(new CCPoint(717, 386), new CCPoint(-3.5f, -3f), 25, _world, 1));
            // The save zone sits at (661, 100), just above the bottom, to the right of where the
            // bottom walls end at x 648.
            SaveZone = new SaveZone(true, 50, 6, this) { Position = new CCPoint(661, 100) };
            
            // The laser's two points are (470, 135) and (447, -10), the second below y 0. CCRect
            // takes x, y, width and height, so the rectangle spans x 109 to 159 and y 101 to 151.
            LevelObjects.Add(new Lazer(new CCPoint(470, 135), new CCPoint(447, -10), new CCRect(109, 101, 50, 50)));

            // Called once, after BorderList, Balls, SaveZone and LevelObjects have all been set,
            // so every list is complete by the time it runs.
            AddAll();
        }

        /// <summary>
        /// The base logic runs first, then the wind loop plays again, so re-entering the layer
        /// after OnExit stopped the sound brings it back.
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();

            RutzAudio.Wind_Loop.Play(true);
        }
        /// <summary>
        /// Stops the wind that the constructor and OnEnter started, after the base exit logic has
        /// run.
        /// </summary>
        public override void OnExit()
        {
            base.OnExit();
            RutzAudio.Wind_Loop.Stop();
        }

        /// <summary>
        /// Each call constructs a new Level06, so the whole constructor runs again, including the
        /// wall list and the wind start. The layer is the only child this method adds to the new
        /// scene.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            CCScene scene = new CCScene(mainWindow);
            Level06 layer = new Level06();

            scene.AddChild(layer);

            return scene;
        }
    }
}
