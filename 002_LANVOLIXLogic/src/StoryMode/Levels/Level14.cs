/*
 * Builds story level 14 as a Level layer and wraps it in a scene. The constructor sets three
 * trials, three background sprites and the statistics. It then registers nineteen quadrilateral
 * walls, the save zone, one ball and four mines, and only then calls AddAll. It also starts a
 * looping machine sound and a repeating boom sound. OnEnter restarts the loop and OnExit stops it,
 * so the loop stays tied to the level's time on stage.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.AudioManager;
namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level14 : Level
    {
        public Level14(): base(false)
        {
            // Three trials go into Achive, each with a reference back to this level; the numeric
            // arguments are passed through as given.
            Achive = new Trials(new TouchesWithLineTrial(7,20, 500,this),      
                                            new TotalLineLengthTrial(500,18, 500,this),
                                            new TimeTrial(10,6, 500,this));

            // Both skins and the wall overlay anchor at the lower left, so their pixel origin
            // matches the coordinates used for the walls below.
            bgSkin1 = new CCSprite(@"levels/14-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite(@"levels/14-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            wallsSprite = new CCSprite(@"levels/14-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
            Statistics = new SMLevelStatistics(new int[] { 2, 4, 9 }, new int[] { });


            // The tag is one less than the class number; Level15 follows the same pattern with 14.
            this.LevelTag = 13;
            // Each wall is a fresh Wall whose points list holds four corners, and the same local
            // is reused for the next one. Reassigning the variable is fine only because each
            // instance is already in BorderList.
            Wall wall = new Wall();
            wall.points = new List<CCPoint> {new CCPoint(559, 310),new CCPoint(559, 301),new CCPoint(637, 301),new CCPoint(637, 310)};

            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(559, 182), new CCPoint(559, 172), new CCPoint(635, 172), new CCPoint(635, 182) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(543, 309), new CCPoint(654, 308), new CCPoint(633, 338), new CCPoint(562, 337) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(542, 173), new CCPoint(562, 145), new CCPoint(637, 146), new CCPoint(653, 172) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(328, 254), new CCPoint(400, 277), new CCPoint(398, 285), new CCPoint(326, 261) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(309, 254), new CCPoint(415, 289), new CCPoint(386, 311), new CCPoint(320, 290) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(322, 129), new CCPoint(322, 122), new CCPoint(398, 121), new CCPoint(397, 130) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(304, 122), new CCPoint(324, 93), new CCPoint(395, 93), new CCPoint(413, 122) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(334, 303), new CCPoint(330, 344), new CCPoint(267, 374), new CCPoint(233, 347) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(195, 418), new CCPoint(195, 344), new CCPoint(205, 344), new CCPoint(205, 418) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(71, 419), new CCPoint(71, 346), new CCPoint(78, 346), new CCPoint(78, 419) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(204, 326), new CCPoint(234, 348), new CCPoint(234, 416), new CCPoint(205, 437) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(69, 325), new CCPoint(70, 437), new CCPoint(41, 418), new CCPoint(40, 347) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(141, 221), new CCPoint(135, 214), new CCPoint(189, 164), new CCPoint(192, 170) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(122, 229), new CCPoint(116, 191), new CCPoint(165, 144), new CCPoint(203, 150) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(257, 100), new CCPoint(243, 27), new CCPoint(250, 28), new CCPoint(263, 100) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(247, 6), new CCPoint(278, 23), new CCPoint(295, 92), new CCPoint(267, 118) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(69, 30), new CCPoint(52, 101), new CCPoint(44, 100), new CCPoint(60, 28) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(64, 10), new CCPoint(40, 118), new CCPoint(17, 93), new CCPoint(31, 22) };
            BorderList.Add(wall);

            
            // The save zone sits at (598,240), inside the pair of walls spanning roughly x
            // 542–654, and close to the mines' shared centre of (600,240).
            SaveZone = new SaveZone(14,this,1) { Position = new CCPoint(598, 240) };
            // The ball starts near the top-left walls at (129,377) with velocity (6,0), so it
            // moves purely along x at first.
            Ball ball = new Ball(new CCPoint(129, 377), new CCPoint(6, 0), 25, _world,1);
            Balls.Add(ball);

            // All four mines share position, size and the 140 argument; they differ only in the
            // float argument (1.845, 2.369, 4.002, 5.106).
            LevelObject levelObject  = new HeavyMine(new CCPoint(600, 240), 1, new CCSize(50, 50), 140, 1.845f,2,this);
            LevelObjects.Add(levelObject);
            levelObject = new HeavyMine(new CCPoint(600, 240), 1, new CCSize(50, 50), 140, 2.369f, 2, this);
            LevelObjects.Add(levelObject);
            levelObject = new HeavyMine(new CCPoint(600, 240), 1, new CCSize(50, 50), 140,4.002f, 2, this);
            LevelObjects.Add(levelObject);
            levelObject = new HeavyMine(new CCPoint(600, 240), 1, new CCSize(50, 50), 140, 5.106f, 2, this);
            LevelObjects.Add(levelObject);


            // AddAll runs only after every wall, the ball, the mines and the save zone have been
            // placed in their lists.
            AddAll();


            // The loop starts here and again in OnEnter, so it plays whether or not OnEnter
            // follows construction.
            RutzAudio.Mech_Loop_2.Play(true);

            // The callback repeats at an interval of about 1.017 seconds and plays the one-shot
            // boom each time; it ignores the elapsed-time argument.
            Schedule(new Action<float>((dt) =>
            {

                RutzAudio.MetallBoom.Play();
            }), 1.016666f);

            

        }

        

        public override void OnEnter()
        {
            RutzAudio.Mech_Loop_2.Play(true);
            

            base.OnEnter();

        }
        /// <summary>
        /// OnExit stops the Mech_Loop_2 that this stage starts.
        /// </summary>
        public override void OnExit()
        {
            // Stopping before base.OnExit means the loop ends even though nothing else in this
            // class stops it.
            RutzAudio.Mech_Loop_2.Stop();

            base.OnExit();
        }

        /// <summary>
        /// Hides the base Scene factory with new, so callers get a scene whose only child is a
        /// freshly built Level14.
        /// </summary>
        public new static CCScene Scene(CCWindow mainWindow)
        {
            CCScene scene = new CCScene(mainWindow);
            Level14 layer = new Level14();
            scene.AddChild(layer);
            return scene;
        }
        
    }
}
