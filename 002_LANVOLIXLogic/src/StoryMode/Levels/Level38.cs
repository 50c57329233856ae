/*
 * Builds another story-mode level as a layer. After loading three lower-left-anchored sprites and
 * setting the statistics and tag, the constructor registers ten polygon walls in BorderList. It
 * then adds two balls, a save zone, three Lazer objects, three HeavyMine objects and one Turel.
 * Finally it sets radius to 0 and calls AddAll, so every collection and SaveZone is filled first.
 * The static Scene method wraps a new instance in a CCScene.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level38 : Level
    {
        public Level38() : base(false)
        {
            bgSkin1 = new CCSprite("levels/38-1")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft,
            };
            bgSkin2 = new CCSprite("levels/38-2")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft,
            };
            wallsSprite = new CCSprite("levels/38-3")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft,
            };
            Statistics = new SMLevelStatistics(new[] {2, 4, 9}, new int[0]);
            LevelTag = 37;
            {
                {
                    var wallofDeath = new Wall();
                    // A slanted band that runs edge to edge, from x -1 to 801. It rises from y
                    // 110–173 on the left to y 166–229 on the right.
                    wallofDeath.points = new List<CCPoint>
                            {
                                new CCPoint(-1, 110),
                                new CCPoint(801, 166),
                                new CCPoint(799, 229),
                                new CCPoint(-1, 173)
                            };
                    BorderList.Add(wallofDeath);
                }
                {
                    var wallofDeath = new Wall();
                    wallofDeath.points = new List<CCPoint>
                            {
                                new CCPoint(466, 281),
                                new CCPoint(469, 205),
                                new CCPoint(482, 207),
                                new CCPoint(475, 283)
                            };
                    BorderList.Add(wallofDeath);
                }
                {
                    var wallofDeath = new Wall();
                    wallofDeath.points = new List<CCPoint>
                            {
                                new CCPoint(593, 215),
                                new CCPoint(609, 215),
                                new CCPoint(654, 266),
                                new CCPoint(645, 274)
                            };
                    BorderList.Add(wallofDeath);
                }
                {
                    var wallofDeath = new Wall();
                    wallofDeath.points = new List<CCPoint>
                            {
                                new CCPoint(715, 383),
                                new CCPoint(795, 388),
                                new CCPoint(794, 400),
                                new CCPoint(714, 395)
                            };
                    BorderList.Add(wallofDeath);
                }
                {
                    // Four points form a diamond around (169, 308): left (127, 307), right (211,
                    // 310), bottom (172, 266), top (170, 350).
                    var wallofDeath = new Wall();
                    wallofDeath.points = new List<CCPoint>()
                        {
                            new CCPoint(172, 266),
                            new CCPoint(211, 310),
                            new CCPoint(170, 350),
                            new CCPoint(127, 307)
                        };
                    BorderList.Add(wallofDeath);
                }
                {
                    var wallofDeath = new Wall();
                    wallofDeath.points = new List<CCPoint>()
                        {
                            new CCPoint(334, 311),
                            new CCPoint(333, 330),
                            new CCPoint(194, 318),
                            new CCPoint(195, 303)
                        };
                    BorderList.Add(wallofDeath);
                }
                {
                    var wallofDeath = new Wall();
                    // Five points are listed, but the first two are identical, so the outline has
                    // four distinct corners.
                    wallofDeath.points = new List<CCPoint>()
                        {
                            new CCPoint(176, 341),
                            new CCPoint(176, 341),
                            new CCPoint(169, 440),
                            new CCPoint(153, 439),
                            new CCPoint(160, 336)
                        };
                    BorderList.Add(wallofDeath);



                }
                {
                    var wallofDeath = new Wall();
                    wallofDeath.points = new List<CCPoint>()
                        {
                            new CCPoint(162, 429),
                            new CCPoint(207, 480),
                            new CCPoint(126, 480),
                            new CCPoint(116, 468)
                        };
                    BorderList.Add(wallofDeath);
                }

                {
                    var wallofDeath = new Wall();
                    wallofDeath.points = new List<CCPoint>
                            {
                                new CCPoint(0, 417),
                                new CCPoint(42, 465),
                                new CCPoint(-1, 501)
                            };
                    BorderList.Add(wallofDeath);
                }
                {
                    var wallofDeath = new Wall();
                    // The fourth point (-35, 286) lies 35 units left of x = 0, so part of this
                    // wall extends past the left edge of the origin-anchored sprites.
                    wallofDeath.points = new List<CCPoint>()
                        {
                            new CCPoint(10, 254),
                            new CCPoint(51, 301),
                            new CCPoint(5, 342),
                            new CCPoint(-35, 286)
                        };
                    BorderList.Add(wallofDeath);
                }

                // The first ball is created after all ten walls are in BorderList. Its second
                // point (5, 0) has no y part, unlike (3, 3) in Level37.
                Balls.Add(new Ball(new CCPoint(89, 379), new CCPoint(5, 0), 25, _world, 2));
                // As with any object initializer, Position (724, 80) is applied only after the
                // SaveZone constructor has run.
                SaveZone = new SaveZone(true, 50, 38, this)
                {
                    Position = new CCPoint(724, 80)
                };
                // Each Lazer gets two nearby points, the second at y 0 or 1, plus a 50-by-50
                // CCRect placed elsewhere. For the first one, the rect covers x 508 to 558 and y
                // 221 to 271.
                LevelObjects.Add(new Lazer(new CCPoint(353, 126), new CCPoint(362, 1), new CCRect(508, 221, 50, 50)));
                LevelObjects.Add(new Lazer(new CCPoint(446, 132), new CCPoint(459, 1), new CCRect(737, 398, 50, 50)));
                LevelObjects.Add(new Lazer(new CCPoint(543, 137), new CCPoint(552, 0), new CCRect(212, 366, 50, 50)));
                // The three HeavyMine objects differ only in position. Each gets 0,
                // Aligment.Vertival, a 50-by-50 size, 2 and this level.
                LevelObjects.Add(new HeavyMine(new CCPoint(326, 427), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
                LevelObjects.Add(new HeavyMine(new CCPoint(407, 453), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
                LevelObjects.Add(new HeavyMine(new CCPoint(372, 360), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
                // The single Turel reads SelectedZonePointer from the shared global settings at
                // the moment this constructor runs.
                LevelObjects.Add(new Turel(new CCPoint(752, 293), 286, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
                // The second ball is added after all other objects, with 1 as its last argument
                // where the first ball used 2.
                Balls.Add(new Ball(new CCPoint(69, 57), new CCPoint(0, 4), 25, _world, 1));
                // radius is set to 0 before AddAll, so anything AddAll reads from radius sees 0.
                radius = 0;
                AddAll();
                Color = CCColor3B.White;
            }
        }


        /// <summary>
        /// Hides Level.Scene with static new rather than overriding it. Each call builds a fresh
        /// Level38 as the new scene's only child.
        /// </summary>
        public static new CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            var layer = new Level38();
            scene.AddChild(layer);
            return scene;
        }
    }
}
