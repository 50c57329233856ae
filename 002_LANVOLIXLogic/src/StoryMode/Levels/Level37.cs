/*
 * Builds one story-mode level as a layer. The constructor loads three lower-left-anchored sprites,
 * sets the statistics and tag, and places one ball. It then registers seven polygon walls in
 * BorderList, three Portal objects, five Turel objects and a save zone, calls AddAll and sets the
 * colour. All this state lives in fields inherited from Level, so every collection and SaveZone
 * must be filled before AddAll runs. The static Scene method wraps a fresh instance in a new
 * CCScene.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level37 : Level
    {
        public Level37() : base(false)
        {
            // Lower-left anchoring makes each sprite's Position mark its bottom-left corner, so
            // the three layers line up with the level's coordinate origin instead of being centred
            // on it.
            bgSkin1 = new CCSprite("levels/37-1")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft,
            };
            bgSkin2 = new CCSprite("levels/37-2")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft,
            };
            wallsSprite = new CCSprite("levels/37-3")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft,
            };

            // new int[0] passes a zero-length array, not null, as the second argument.
            Statistics = new SMLevelStatistics(new[] {2, 4, 9}, new int[0]);

            LevelTag = 36;
            // The ball is added before any wall. It uses the inherited _world, so _world must
            // already be set when the base constructor returns.
            Balls.Add(new Ball(new CCPoint(96, 373), new CCPoint(3, 3), 25, _world, 2));
            {
                {
                    // Each wall sits in its own block so the name wallofDeath can be declared
                    // again. A Wall is an outline of points; here four corners trace a strip 9
                    // units tall (y 17 to 26) from x 357 to 434.
                    var wallofDeath = new Wall();
                    wallofDeath.points = new List<CCPoint>
                            {
                                new CCPoint(357, 26),
                                new CCPoint(357, 17),
                                new CCPoint(434, 17),
                                new CCPoint(434, 26)
                            };
                    BorderList.Add(wallofDeath);
                }
                {
                    var wallofDeath = new Wall();
                    wallofDeath.points = new List<CCPoint>
                            {
                                new CCPoint(99, 454),
                                new CCPoint(223, 328),
                                new CCPoint(232, 338),
                                new CCPoint(105, 463)
                            };
                    BorderList.Add(wallofDeath);
                }
                {
                    var wallofDeath = new Wall();
                    wallofDeath.points = new List<CCPoint>
                            {
                                new CCPoint(141, 244),
                                new CCPoint(146, 251),
                                new CCPoint(19, 378),
                                new CCPoint(10, 371)
                            };
                    BorderList.Add(wallofDeath);
                }
                {
                    var wallofDeath = new Wall();
                    // Only three points, giving a triangle whose third corner (-1, 480) lies one
                    // unit left of x = 0.
                    wallofDeath.points = new List<CCPoint>
                            {
                                new CCPoint(0, 364),
                                new CCPoint(123, 479),
                                new CCPoint(-1, 480)
                            };
                    BorderList.Add(wallofDeath);
                }
                {
                    var wallofDeath = new Wall();
                    wallofDeath.points = new List<CCPoint>()
                        {
                            new CCPoint(355, 341),
                            new CCPoint(355, 331),
                            new CCPoint(432, 331),
                            new CCPoint(432, 341),
                            
                        };
                    BorderList.Add(wallofDeath);
                }
                {
                    var wallofDeath = new Wall();
                    wallofDeath.points = new List<CCPoint>()
                        {
                            new CCPoint(233, 217),
                            new CCPoint(233, 142),
                            new CCPoint(244, 142),
                            new CCPoint(244, 217),
                            
                        };
                    BorderList.Add(wallofDeath);
                }
                {
                    var wallofDeath = new Wall();
                    wallofDeath.points = new List<CCPoint>()
                        {
                            new CCPoint(545, 219),
                            new CCPoint(545, 138),
                            new CCPoint(554, 138),
                            new CCPoint(554, 219),
                            
                        };
                    BorderList.Add(wallofDeath);


                }
                LevelObjects.Add(new Portal(new CCPoint(166, 310), new CCPoint(84, 199), 25));
                LevelObjects.Add(new Portal(new CCPoint(198, 82), new CCPoint(535, 410), 25));
                LevelObjects.Add(new Portal(new CCPoint(625, 321), new CCPoint(471, 256), 25));
                // Each Turel reads SelectedZonePointer from the shared global settings at the
                // moment this constructor runs, and also receives this level.
                LevelObjects.Add(new Turel(new CCPoint(63, 66), 198, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
                LevelObjects.Add(new Turel(new CCPoint(314, 411), 217, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
                LevelObjects.Add(new Turel(new CCPoint(394, 179), 166, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
                LevelObjects.Add(new Turel(new CCPoint(712, 86), 287, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
                LevelObjects.Add(new Turel(new CCPoint(736, 416), 258, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
                // The object initializer assigns Position only after the SaveZone constructor
                // returns. That constructor therefore runs with the default position, and only
                // then is the zone moved to (715, 230).
                SaveZone = new SaveZone(true, 50, 37, this)
                {
                    Position = new CCPoint(715, 230)
                };

                // AddAll is called last, after every wall, ball, object and the save zone are
                // assigned, so anything it reads from them is complete.
                AddAll();
                Color = CCColor3B.White;
            }
        }

        /// <summary>
        /// Declared static new, so it hides Level.Scene instead of overriding it: the type named at
        /// the call site decides which one runs. Each call builds a fresh Level37 and adds it as
        /// the new scene's only child.
        /// </summary>
        public static new CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            var layer = new Level37();
            scene.AddChild(layer);
            return scene;
        }
    }
}
