/*
 * Builds one story-mode level and lets callers wrap it in a scene. The constructor fills inherited
 * state in order: trials, three background and wall sprites, statistics, eleven wall polygons,
 * three lasers, one ball, a save zone and three heavy mines, and then it calls AddAll. OnEnter
 * starts two looping sounds and OnExit stops them, each before the base method runs. Scene makes a
 * fresh instance and places it in a new CCScene.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.LevelObjects;
using Box2D.Dynamics;
using LANVOLIX.Logic.AudioManager;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level21:Level
    {
        public Level21():base(false)
        {
            // Each of the three trials is given this level, so each can refer back to the level it
            // belongs to.
            Achive = new Trials(new TakeStuff(this, new CCPoint( 200, 440)), new LineLengthTrial(150 , 1.0, 4200,this),new TimeTrial( 20,33.0,500,this));
            bgSkin1 = new CCSprite("levels/21-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite("levels/21-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            wallsSprite = new CCSprite("levels/21-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
            // The second array is empty, while the first holds three values.
            Statistics = new SMLevelStatistics(new int[] { 2, 4, 9}, new int[] { });
            LevelTag = 20;
            // One variable is reused for every wall, but each wall is a new Wall object, so a list
            // is assigned once and then added to BorderList. Some points use -1, -2 or 481, a
            // pixel or two past the 0 and 480 values used elsewhere.
            Wall wall = new Wall();
            wall.points = new List<CCPoint> { 
					new CCPoint( 620f, -1f), 
					new CCPoint( 671f, -1f), 
					new CCPoint( 624f, 46f), 
					new CCPoint( 573f, 46f), 
					new CCPoint( 564f, 34f)
				};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { 
					new CCPoint( 727f, 150f), 
					new CCPoint( 804f, 74f), 
					new CCPoint( 804f, 91f), 
					new CCPoint( 736f, 160f)
				};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { 
					new CCPoint( 800f, 353f), 
					new CCPoint( 800f, 480f), 
					new CCPoint( 691f, 480f), 
					new CCPoint( 669f, 461f), 
					new CCPoint( 749f, 369f)
				};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { 
					new CCPoint( -1f, 374f), 
					new CCPoint( 125f, 481f), 
					new CCPoint( -2f, 481f)
				};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { 
					new CCPoint( 143f, 35f), 
					new CCPoint( 156f, -1f), 
					new CCPoint( 258f, 0f), 
					new CCPoint( 235f, 65f)
				};
            BorderList.Add(wall);
            wall = new Wall();
            // This polygon starts at (235, 65), the last point of the wall before it, so the two
            // shapes meet at that corner.
            wall.points = new List<CCPoint> { 
					new CCPoint( 235f, 65f), 
					new CCPoint( 239f, 55f), 
					new CCPoint( 382f, 120f), 
					new CCPoint( 378f, 128f)
				};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { 
					new CCPoint( 374f, 115f), 
					new CCPoint( 385f, 92f), 
					new CCPoint( 394f, 94f), 
					new CCPoint( 382f, 122f)
				};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { 
					new CCPoint( 222f, 63f), 
					new CCPoint( 274f, 105f), 
					new CCPoint( 243f, 135f), 
					new CCPoint( 221f, 104f)
				};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { 
					new CCPoint( 252f, 129f), 
					new CCPoint( 300f, 221f), 
					new CCPoint( 291f, 227f), 
					new CCPoint( 240f, 131f)
				};
            BorderList.Add(wall);
            wall = new Wall();
            // This polygon starts at (240, 131), the last point of the wall before it, so the two
            // shapes join there.
            wall.points = new List<CCPoint> { 
					new CCPoint( 240f, 131f), 
					new CCPoint( 266f, 181f), 
					new CCPoint( 255f, 186f), 
					new CCPoint( 237f, 148f)
				};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { 
					new CCPoint( 278f, 204f), 
					new CCPoint( 283f, 214f), 
					new CCPoint( 270f, 219f), 
					new CCPoint( 266f, 210f)
				};
            BorderList.Add(wall);
            // The first two lasers get a CCRect as a third argument, and the third laser gets
            // none.
            LevelObjects.Add(new Lazer(new CCPoint(255, 96), new CCPoint(605, 483), new CCRect(308, -4, 50, 50)));
            LevelObjects.Add(new Lazer(new CCPoint(230, 100), new CCPoint(-22, 228), new CCRect(115, 390, 50, 50)));
            LevelObjects.Add(new Lazer(new CCPoint(307, 212), new CCPoint(267, 126)));
            // The ball is built with this._world, which is read here after the base constructor
            // has already run.
            Balls.Add(new Ball(new CCPoint(716f, 50f), new CCPoint(3, 3), 25, this._world, 1));
            // Position is set in an object initializer, which runs after the SaveZone constructor
            // returns.
            SaveZone = new SaveZone(true, 50, 21,this){ Position = new CCPoint(84, 82)};
            LevelObjects.Add(new HeavyMine(new CCPoint(351, 450), 0f, Aligment.Horizonal, new CCSize(50, 50), 2,this));
            LevelObjects.Add(new HeavyMine(new CCPoint(360, 359), 0f, Aligment.Vertival, new CCSize(50, 50), 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(278, 390), 0f, Aligment.Vertival, new CCSize(50, 50), 2, this));
            // AddAll is called last, once every list and field above has been filled.
            AddAll();           
        }

        public override void OnEnter()
        {
            // Both loops are started with true before base.OnEnter, and OnExit stops them in
            // reverse order.
            RutzAudio.Mech_Loop_2.Play(true);
            RutzAudio.Wind_Loop.Play(true);
            base.OnEnter();
        }

        public override void OnExit()
        {
            RutzAudio.Wind_Loop.Stop();
            RutzAudio.Mech_Loop_2.Stop();
            base.OnExit();
        }

        /// <summary>
        /// Each call builds a new Level21, so the whole constructor setup runs again, and the level
        /// is the only child added to the scene.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            var layer = new Level21();
            scene.AddChild(layer);
            return scene;
        }
    }
}
