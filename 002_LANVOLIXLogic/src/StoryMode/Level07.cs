/*
 * Builds one story-mode level: the constructor sets up its trials, three background sprites,
 * statistics, a tag, the border wall polygons, a ball, a save zone, a heavy mine and a laser. It
 * then calls AddAll and attaches a metal screw as a child. OnEnter and OnExit wrap the base
 * lifecycle so that a looping wind sound plays only while the level is on screen. The static Scene
 * method wraps a newly built level in a CCScene for a given window.
 */
using System.Collections.Generic;
using Box2D;
using CocosSharp;
using LANVOLIX.Logic.AudioManager;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
namespace LANVOLIX.Logic.StoryMode
{
    /// <summary>
    /// A level layer whose whole layout is fixed in the constructor, so every new instance rebuilds
    /// the same walls and objects from scratch.
    /// </summary>
    class Level07 : Level
    {
        /// <summary>
        /// Assigned and added as a child in the constructor; no other member of this class reads it
        /// afterwards.
        /// </summary>
        private MetalScrew screw;

        /// <summary>
        /// C# runs base(false) before this body, so inherited members such as BorderList, Balls,
        /// LevelObjects and _world hold whatever the base constructor left in them by the time they
        /// are used here.
        /// </summary>
        public Level07()
            : base(false)
        {
            // Bundles three trials (time, wall touches and line length), each given four numbers
            // and the level itself as its last argument.
            Achive = new Trials(new TimeTrial(15, 2, 500, this),new TouchesWithWallTrial(7,2,1000,this),new LineLengthTrial(150,1,2500,this));

                // All three sprites use a lower-left anchor, so any position given to them refers
                // to the image's bottom-left corner rather than its centre.
                bgSkin1 = new CCSprite("levels/7-1") { AnchorPoint = CCPoint.AnchorLowerLeft };


                bgSkin2 = new CCSprite("levels/7-2") { AnchorPoint = CCPoint.AnchorLowerLeft };


                wallsSprite = new CCSprite("levels/7-3") { AnchorPoint = CCPoint.AnchorLowerLeft };


                Statistics = new SMLevelStatistics(new[] { 2, 4, 9 }, new int[0]);

                LevelTag = 6;

                // Each wall is a polygon whose vertices are listed in order; across this
                // constructor x runs from -1 to 800 and y from 0 to 480. Neighbouring pieces
                // nearly share edges, for example this wall's (659,374) and (750,412) against
                // (659,375) and (751,415) in the wall added further down.
                BorderList.Add(new Wall
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(654, 333),
                        new CCPoint(742, 333),
                        new CCPoint(750, 412),
                        new CCPoint(659, 374),
                    }
                });
                // Starts at (742,334), one unit above the first wall's (742,333), so the two
                // pieces meet along that side.
                BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(742, 334),
                        new CCPoint(770, 284),
                        new CCPoint(784, 278),
                        new CCPoint(800, 364),
                        new CCPoint(751, 414),
                    }
                });
                BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(782, 277),
                        new CCPoint(770, 229),
                        new CCPoint(783, 152),
                        new CCPoint(799, 152),
                        new CCPoint(799, 310),
                    }
                });
                BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(782, 151),
                        new CCPoint(780, 65),
                        new CCPoint(798, 67),
                        new CCPoint(799, 150),
                    }
                });
                // An 80 by 80 square from (646,2) to (726,82); the next wall starts at x 726 and
                // sits flush against its right side.
                BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                    new CCPoint(646, 82),
                    new CCPoint(646, 2),
                    new CCPoint(726, 2),
                    new CCPoint(726, 82),
                    }
                });
                 BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(726, 65),
                        new CCPoint(727, 1),
                        new CCPoint(753, 2),
                        new CCPoint(746, 55),
                    }
                });
                BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(786, 64),
                        new CCPoint(750, 39),
                        new CCPoint(797, 3),
                    }
                });
                BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(643, 65),
                        new CCPoint(580, 1),
                        new CCPoint(644, 3),
                    }
                });
                 BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                    new CCPoint(623, 441),
                    new CCPoint(633, 395),
                    new CCPoint(659, 375),
                    new CCPoint(751, 415),
                    new CCPoint(717, 469),
                    }
                });
                 BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(581, 480),
                        new CCPoint(622, 440),
                        new CCPoint(720, 472),
                    }
                });
                  BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(117, 451),
                        new CCPoint(153, 462),
                        new CCPoint(146, 480),
                        new CCPoint(83, 466),
                    }
                });
                  BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(38, 325),
                        new CCPoint(60, 372),
                        new CCPoint(11, 393),
                        new CCPoint(11, 333),
                    }
                });
                  BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(60, 373),
                        new CCPoint(117, 451),
                        new CCPoint(83, 467),
                        new CCPoint(34, 383),
                    }
                });
                // Three-point walls like this one are triangles; the x of -1 reaches one unit past
                // the left edge used by the other walls.
                BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(60, 194),
                        new CCPoint(-1, 145),
                        new CCPoint(26, 134),
                     
                    }
                });
                BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(3,315),
                        new CCPoint(2,148),
                        new CCPoint(49, 227),

                    }
                });
                BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(1, 131),
                        new CCPoint(5, 68),
                        new CCPoint(44, 119),
                        new CCPoint(24,132),

                    }
                });
                BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(1,1),
                        new CCPoint(71,38),
                        new CCPoint(46,73),
                        new CCPoint(1,63),
                    }
                });
                BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(159, 1),
                        new CCPoint(153, 31),
                        new CCPoint(143, 46),
                        new CCPoint(86, 50),
                        new CCPoint(26, 0),
                    }
                });
                BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(357,2),
                        new CCPoint(317, 13),
                        new CCPoint(294, 0),
                        
                    }
                });
                // Thin strips about five or six units thick; together with the strips that follow,
                // they form a chain from x 331 to 581. The next strip ends near (416,86), where
                // this one begins, and the one after starts at (525,85), next to this strip's
                // (526,86).
                BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(416, 71),
                        new CCPoint(526, 86),
                        new CCPoint(526, 91),
                        new CCPoint(413, 77),
                    }
                });
                 BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(335, 50),
                        new CCPoint(416, 86),
                        new CCPoint(414, 91),
                        new CCPoint(331, 56),
                    }
                });
               BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(525, 85),
                        new CCPoint(578, 65),
                        new CCPoint(581, 71),
                        new CCPoint(527, 91),
                    }
                });
                 // Another thin chain running from x 313 to 540: this strip's end at (462,216) and
                 // (459,221) reappears as the next strip's start, which in turn meets the last
                 // strip at about (530,255).
                 BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(314, 185),
                        new CCPoint(462, 216),
                        new CCPoint(459, 221),
                        new CCPoint(313, 191),
                    }
                });
                  BorderList.Add(new Wall()
                {
                    points = new List<CCPoint>
                    {
                        new CCPoint(461, 216),
                        new CCPoint(531, 254),
                        new CCPoint(525, 258),
                        new CCPoint(459, 221),
                    }
                });
                  BorderList.Add(new Wall()
                  {
                      points = new List<CCPoint>
                    {
                        new CCPoint(530, 255),
                        new CCPoint(540, 272),
                        new CCPoint(536, 275),
                        new CCPoint(527, 258),
                    }
                  });

           
                 

 
           
                // The only ball in this level, created against the inherited _world, so it depends
                // on _world already being set by the time this line runs.
                Balls.Add(new Ball(new CCPoint(686f, 123f),new CCPoint(0, 7f), 25, _world,  1));
                
                // Position is set through the object initializer, which runs after the SaveZone
                // constructor has received its arguments.
                SaveZone = new SaveZone(true, 50, 7, this)
                    {
                        Position = new CCPoint(118, 231f)
                    };

            
                LevelObjects.Add(new HeavyMine((new CCPoint(323f, 339f)), -0.01f, Aligment.Horizonal,
                    new CCSize(50f, 50f), 2, this));

                // The endpoints (160,31) and (301,15) sit just right of the bottom wall that ends
                // at x 159 and inside the span from x 294 to 357 of the next bottom wall, so the
                // beam crosses the gap between them.
                LevelObjects.Add(new Lazer(new CCPoint(160, 31), new CCPoint(301, 15)));
                

                // Called only after every wall, ball, save zone and level object above has been
                // added to its list; the screw below is attached separately with AddChild instead
                // of through those lists.
                AddAll(); 

                // Created after AddAll and added straight to this layer as a child.
                screw = new MetalScrew(3.0f, 10, 14.0f, true);
                AddChild(screw);




        }

        /// <summary>
        /// The base OnEnter is called first, and only then does the wind loop start.
        /// </summary>
        public override void OnEnter()
        {
            base.OnEnter();


            // This sound is started here and stopped in OnExit, so the loop runs only while the
            // layer is on screen.
            RutzAudio.Wind_Loop.Play();
        }

        public override void OnExit()
        {
            // The base OnExit runs before the sound is stopped, mirroring the order used in
            // OnEnter.
            base.OnExit();

            RutzAudio.Wind_Loop.Stop();
        }
        /// <summary>
        /// Every call builds a new scene and a new Level07, so the constructor runs again and the
        /// level starts over from its initial layout.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            var layer = new Level07();

            scene.AddChild(layer);
            return scene;
        }


    }
}
