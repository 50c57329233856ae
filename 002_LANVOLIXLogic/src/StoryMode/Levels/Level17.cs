/*
 * Builds the seventeenth story level. The constructor sets three trials, the background sprites
 * (with a lamp light nested behind the second one) and the statistics. It fills BorderList with
 * walls, adds a Ball, a save zone and four HeavyMine objects, then calls AddAll and attaches a
 * MetallBoom and a LampMig effect. OnEnter and OnExit start and stop the wind loop around the base
 * calls, so the sound follows the layer's time on stage. Scene wraps a new instance in a new
 * CCScene.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.LevelObjects;
using static LANVOLIX.Logic.Effects.DinamicBackground;
using LANVOLIX.Logic.AudioManager;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level17 : Level
    {
        public Level17()
            : base(false)
        {
            // The TakeStuff point (740, 50) sits just right of the bottom-right triangle wall,
            // which ends at x 725.
            Achive = new Trials(new TimeTrial(15, 30, 500, this), new LineLengthTrial(150, 1, 3500, this), new TakeStuff(this, new CCPoint(740, 50)));
            bgSkin1 = new CCSprite("levels/17-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            // The lamp is created and positioned before bgSkin2 exists. It is attached only once
            // that sprite is built, at z-order -1, so it draws beneath the sprite's own texture.
            LevelLampLight lamp = new LevelLampLight();
            lamp.Position = new CCPoint(260, 455);
            bgSkin2 = new CCSprite("levels/17-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            wallsSprite = new CCSprite("levels/17-3") {AnchorPoint = CCPoint.AnchorLowerLeft};
            bgSkin2.AddChild(lamp,-1);
            Statistics = new SMLevelStatistics(new int[3] { 2, 4, 9 }, new int[] { });
            LevelTag = 16;
            var wall = new Wall();
            // Each of the four pillars is a block about 75 units wide (for example x 123–198). A
            // narrower cap such as x 138–184, y 386–395 overlaps each block by a few units, here
            // from 392 to 395.
            wall.points = new List<CCPoint> { new CCPoint(123, 483), new CCPoint(123, 392), new CCPoint(198, 392), new CCPoint(198, 483) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(138, 395), new CCPoint(138, 386), new CCPoint(184, 386), new CCPoint(184, 395) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(123, 88), new CCPoint(123, 0), new CCPoint(197, 0), new CCPoint(197, 88) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(139, 94), new CCPoint(139, 87), new CCPoint(182, 87), new CCPoint(182, 94) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(344, 482), new CCPoint(344, 394), new CCPoint(418, 394), new CCPoint(418, 482) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(358, 395), new CCPoint(358, 387), new CCPoint(403, 387), new CCPoint(403, 395) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(344, 87), new CCPoint(344, 7), new CCPoint(417, 7), new CCPoint(417, 87) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(358, 94), new CCPoint(358, 86), new CCPoint(401, 86), new CCPoint(401, 94) };
            BorderList.Add(wall);
            wall = new Wall();
            // The triangles along the top and bottom edges fill corners and pillar sides. For
            // example, (124, 462), (123, 483), (101, 483) wedges against the left side of the
            // first top pillar.
            wall.points = new List<CCPoint> { new CCPoint(598, 481), new CCPoint(699, 428), new CCPoint(725, 481) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(710, 452), new CCPoint(802, 403), new CCPoint(801, 482) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(326, 481), new CCPoint(346, 461), new CCPoint(343, 482) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(417, 460), new CCPoint(437, 481), new CCPoint(416, 482) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(196, 459), new CCPoint(219, 483), new CCPoint(197, 482) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(124, 462), new CCPoint(123, 483), new CCPoint(101, 483) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(197, 18), new CCPoint(195, 0), new CCPoint(216, 0) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(123, 19), new CCPoint(106, 1), new CCPoint(124, 0) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(344, 19), new CCPoint(324, 0), new CCPoint(438, 0), new CCPoint(413, 23) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(600, 0), new CCPoint(725, 0), new CCPoint(700, 51) };
            BorderList.Add(wall);
            // The Ball starts at (55, 413), left of the first pillar column, and is passed (0,
            // -5).
            Balls.Add(new Ball(new CCPoint(55, 413), new CCPoint(0, -5), 25, this._world, 1));
            // The save zone at (619, 241) is one unit off (620, 240), the point shared by the last
            // two HeavyMines.
            SaveZone = new SaveZone(true, 50, 17, this) { Position = new CCPoint(619, 241) };
            // These two HeavyMines take Aligment.Vertival and opposite-signed values, -1.65 and
            // 1.64. They sit at x 381 and x 162, in the open span between a top pillar and the
            // bottom pillar below it.
            LevelObjects.Add(new HeavyMine(new CCPoint(381, 156), -1.65f, Aligment.Vertival, new CCSize(50, 50), 100, 380, 2, this));
            LevelObjects.Add(new HeavyMine(new CCPoint(162, 321), 1.64f, Aligment.Vertival, new CCSize(50, 50), 100, 380, 2, this));
            // This mine and the next share every argument except one: here 0, and 3.14159 (about
            // pi) in the next.
            LevelObjects.Add(new HeavyMine(new CCPoint(620, 240), 1f, new CCSize(50, 50), 160, 0, 2,this));
            LevelObjects.Add(new HeavyMine(new CCPoint(620, 240), 1f, new CCSize(50, 50), 160, 3.14159f, 2, this));
            wall = new Wall();
            // These two six-sided walls flank the save zone at x 525–562 and x 681–717, both
            // spanning y 184–296.
            wall.points = new List<CCPoint> { new CCPoint(689, 184), new CCPoint(717, 205), new CCPoint(717, 275), new CCPoint(690, 296), new CCPoint(681, 279), new CCPoint(682, 203) };
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(554, 184), new CCPoint(562, 203), new CCPoint(562, 277), new CCPoint(554, 296), new CCPoint(525, 274), new CCPoint(525, 206) };
            BorderList.Add(wall);
            AddAll();
            Color = CCColor3B.White;
            AddChild(new MetallBoom(2, 3, 7, true));
            // LampMig is given lamp.Play as its callback, which links this effect to the lamp
            // light nested in bgSkin2.
            var lamplight = new LampMig(3, 10, 15, true, lamp.Play);
            AddChild(lamplight);
           
        }

        public override void OnEnter()
        {
            // Play runs before base.OnEnter, and Stop in OnExit runs before base.OnExit. The wind
            // loop therefore starts and stops with each entry and exit of this layer.
            RutzAudio.Wind_Loop.Play();
            base.OnEnter();
        }

        public override void OnExit()
        {
            RutzAudio.Wind_Loop.Stop();
            base.OnExit();
        }
        public static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            // A new Level17 is built on every call, so the walls, mines and trials are fresh each
            // time.
            var layer = new Level17();

            scene.AddChild(layer);
            return scene;
        }
    }
}
