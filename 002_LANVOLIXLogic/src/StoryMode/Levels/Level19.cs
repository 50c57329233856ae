/*
 * Builds one story-mode level. The constructor fills fields inherited from Level: the trials, two
 * background sprites, a wall sprite carrying tube and arrow images, statistics, one ball, a save
 * zone, a laser and a set of polygon walls in BorderList. It then calls AddAll as its last step.
 * The static Scene method wraps a freshly constructed instance in a CCScene for a given window, so
 * the level is built fully each time it is shown.
 */
using System.Collections.Generic;
using CocosSharp;
using Microsoft.Xna.Framework;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.LevelObjects;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    /// <summary>
    /// Holds no fields of its own; all of its setup happens in the constructor, writing into
    /// members of the base Level class.
    /// </summary>
    class Level19 : Level
    {
 
        /// <summary>
        /// Order matters only at the end: every collection and sprite is assigned before AddAll
        /// runs.
        /// </summary>
        public Level19()
            : base(false)
        {
            // Three trial objects are grouped into one Trials value, and each receives this level
            // as its last argument. Their numeric settings are passed as they stand.
            Achive = new Trials(new TotalLineLengthTrial(1500, 10, 500, this),
                new LineLengthTrial(150, 1, 2000, this),
                new TouchesWithWallTrial(50,12, 500, this));


            // AnchorLowerLeft puts the sprite's lower-left corner at its position, so with the
            // default position of zero the artwork starts at the layer's origin.
            bgSkin1 = new CCSprite("levels/19-1")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft,
            };

            bgSkin2 = new CCSprite("levels/19-2")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft,
            };

            // The tubes and arrows below become children of this sprite, so they move, show and
            // hide with it, and their positions are in its local coordinates.
            wallsSprite = new CCSprite("levels/19-3")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft,
            };

            // The 3 passed to AddChild is the child's z-order, which draws it above any sibling
            // with a lower z-order.
            wallsSprite.AddChild(new CCSprite("images/LevelObjects/Tube")
            {
                Position = new CCPoint(317,286),
            },3);
            // ScaleY of -1 mirrors this tube vertically before the 83-degree rotation, so it is
            // not just a rotated copy of the first tube.
            wallsSprite.AddChild(new CCSprite("images/LevelObjects/Tube")
            {
                Position = new CCPoint(552, 145), ScaleY = -1, Rotation =  83,
            }, 3);

            wallsSprite.AddChild(new CCSprite("images/LevelObjects/Arrows")
            {
                Position = new CCPoint(217, 317),
            }, 3);

            // The arrow sprites differ only in position and rotation; values of 90 and -90 turn
            // copies of the same image to face opposite ways.
            wallsSprite.AddChild(new CCSprite("images/LevelObjects/Arrows")
            {
                Position = new CCPoint(281, 255),
                Rotation = 90,
            }, 3); 
            
            wallsSprite.AddChild(new CCSprite("images/LevelObjects/Arrows")
            {
                Position = new CCPoint(356, 255),
                Rotation = -90,
            }, 3);

            wallsSprite.AddChild(new CCSprite("images/LevelObjects/Arrows")
            {
                Position = new CCPoint(356, 318),
                Rotation = -90,
            }, 3);

            wallsSprite.AddChild(new CCSprite("images/LevelObjects/Arrows")
            {
                Position = new CCPoint(513, 246),
                Rotation = 90,
            }, 3);

            wallsSprite.AddChild(new CCSprite("images/LevelObjects/Arrows")
            {
                Position = new CCPoint(582, 190)
            }, 3);
            

            // The first array holds the values 2, 4 and 9, and the second array is empty.
            Statistics = new SMLevelStatistics(new int[]
                {
                        2,4,9
                }, new int[]{

                });







            // LevelTag is set to 18 although the class, image paths and save zone use 19; the
            // value is kept exactly as written.
            LevelTag = 18;

            // Exactly one ball is added, and it is given the shared _world field from the base
            // class.
            Balls.Add(new Ball(new CCPoint(136, 76), new CCPoint(5, 5), 25, _world, 1));
            // The object initializer sets Position after the SaveZone constructor has run, so it
            // overrides any position set there.
            SaveZone = new SaveZone(true, 50, 19, this)
            {
                Position = new CCPoint(721,412)
            };
            // The laser is given two points near the right side of the playfield, at (760,29) and
            // (782,130).
            LevelObjects.Add(new Lazer(new CCPoint(760,29),new CCPoint(782,130))
            );
            // Each wall is a list of polygon vertices. Across every list here, x runs from -2 to
            // 800 and y from 0 to 481, so the walls cover roughly an 800 by 480 area and a few
            // vertices sit on or just past its edge.
            var bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(127, 2), //0
                    new CCPoint(73, 56), //1
                    new CCPoint(41, 53), //2
                    new CCPoint(-2, 17), //3
                };
            // Each wall is added to BorderList right after its points are set.
            BorderList.Add(bw);

            // bw is always pointed at a new Wall before points is assigned. If the points were
            // assigned without that, they would overwrite the wall already stored in BorderList.
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(275, 0), //0
                    new CCPoint(384, 0), //1
                    new CCPoint(310, 75), //2
                };
            BorderList.Add(bw);
            // This wall starts at (309,74), one unit away from the previous wall's last vertex
            // (310,75), so the two outlines meet almost end to end.
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(309, 74), 
                    new CCPoint(164, 218), 
                    new CCPoint(155, 208), 
                    new CCPoint(169, 176),
                    new CCPoint(242, 99),
                    new CCPoint(303, 59),
                };
            BorderList.Add(bw);
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(183, 209), 
                    new CCPoint(195, 209),
                    new CCPoint(206, 226),
                    new CCPoint(189, 246),
                    new CCPoint(171, 235),
                    new CCPoint(171, 222),
                };
            BorderList.Add(bw);
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(300, 210), 
                    new CCPoint(333, 209), 
                    new CCPoint(344, 227), 
                    new CCPoint(344, 348),
                    new CCPoint(289, 348),
                    new CCPoint(290, 229),
                };
            BorderList.Add(bw);
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(170, 341), 
                    new CCPoint(189, 326),
                    new CCPoint(291, 326),
                    new CCPoint(290, 368),
                    new CCPoint(186, 364),
                    new CCPoint(171, 353),
                };
            BorderList.Add(bw);
            bw = new Wall();
            // This triangle's edge from (291,286) to (291,327) lies along the block just above,
            // whose vertex (291,326) is one unit away.
            bw.points = new List<CCPoint>
                {
                    new CCPoint(249, 328),
                    new CCPoint(291, 286),
                    new CCPoint(291, 327),
                };
            BorderList.Add(bw);

            
            // From here on the walls cover the right half of the field. Neighbouring pieces again
            // share or nearly share vertices, such as (625,170) and (624,171), or (645,26) and
            // (645,27).
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(643, 35),
                    new CCPoint(625, 45), 
                    new CCPoint(505, 29),
                    new CCPoint(490, 17),
                    new CCPoint(490, 7),
                    new CCPoint(499, 1),
                    new CCPoint(645, 26),
                };
            BorderList.Add(bw);
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(769, 1),
                    new CCPoint(722, 18),
                    new CCPoint(645, 27),
                    new CCPoint(628, 0),
                };
            BorderList.Add(bw);
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(800, 167), 
                    new CCPoint(799, 181),
                    new CCPoint(760, 190),
                    new CCPoint(650, 180),
                    new CCPoint(625, 170),
                    new CCPoint(629, 148),
                };
            BorderList.Add(bw);
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(475, 121), 
                    new CCPoint(496, 110), 
                    new CCPoint(615, 126), 
                    new CCPoint(631, 141), 
                    new CCPoint(625, 170), 
                };
            BorderList.Add(bw);
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(624, 171), 
                    new CCPoint(608, 179), 
                    new CCPoint(471, 166), 
                    new CCPoint(476, 122), 
                };
            BorderList.Add(bw);
            bw = new Wall();
            // The smallest piece is a three-point triangle whose vertices (546,174) and (504,169)
            // lie close to the edge of the wall above it.
            bw.points = new List<CCPoint>
                {
                    new CCPoint(546, 174), 
                    new CCPoint(501, 208), 
                    new CCPoint(504, 169), 
                };
            BorderList.Add(bw);


            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(470, 168), 
                    new CCPoint(506, 170), 
                    new CCPoint(494, 268),
                    new CCPoint(481, 282),
                    new CCPoint(460, 280),
                };
            BorderList.Add(bw);
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(436, 210), 
                    new CCPoint(465, 212),
                    new CCPoint(461, 351),
                    new CCPoint(447, 364), 
                    new CCPoint(436, 364),
                    new CCPoint(427, 349),
                    new CCPoint(427, 227), 
                };
            BorderList.Add(bw);
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(342, 350), 
                    new CCPoint(322, 383), 
                    new CCPoint(289, 366), 
                    new CCPoint(290, 349), 
                };
            BorderList.Add(bw);
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(596, 263), 
                    new CCPoint(613, 273), 
                    new CCPoint(611, 290),
                    new CCPoint(597, 300),
                    new CCPoint(576, 277),
                };
            BorderList.Add(bw);
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(608, 292), 
                    new CCPoint(660, 338), 
                    new CCPoint(640, 393), 
                    new CCPoint(605, 460), 
                    new CCPoint(577, 353), 
                };
            BorderList.Add(bw);
            // This wall and the next pair up at (529,443) and (528,442), and at (589,481) and
            // (588,481), forming one outline split across three lists.
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(576, 359), 
                    new CCPoint(605, 463), 
                    new CCPoint(589, 481), 
                    new CCPoint(529, 443), 
                };
            BorderList.Add(bw);
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(528, 442), 
                    new CCPoint(588, 481), 
                    new CCPoint(480, 480), 
                };
            BorderList.Add(bw);

            // The last two walls sit along the top edge. Their first lists give their vertices
            // without a trailing comma, which C# allows either way.
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(101, 479), 
                    new CCPoint(105, 458), 
                    new CCPoint(193, 364),
                    new CCPoint(239, 367),
                    new CCPoint(122, 479)
                };
            BorderList.Add(bw);
            bw = new Wall();
            bw.points = new List<CCPoint>
                {
                    new CCPoint(323, 381), 
                    new CCPoint(400, 458),
                    new CCPoint(413, 480),
                    new CCPoint(344, 478), 
                    new CCPoint(278, 368)
                };
            BorderList.Add(bw);




            // Runs only after the ball, save zone, laser and all borders are assigned, so whatever
            // it does with the level's contents works on the complete set.
            AddAll();


        }
       

        /// <summary>
        /// Each call builds a new Level19, so the entire constructor runs again and no sprites or
        /// walls are shared between scenes.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            // Constructing the layer here runs all of the setup above before the layer is attached
            // to the scene.
            var layer = new Level19();

            scene.AddChild(layer);
            return scene;
        }

    }
}
