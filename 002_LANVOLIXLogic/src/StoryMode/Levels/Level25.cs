/*
 * Builds another story-mode stage in the same way as Level24: the constructor sets three trials,
 * sprites, statistics and tag, adds five border polygons, one ball, a save zone and two Turel
 * objects, then calls AddAll and sets the color. Both turrets are given the SelectedZonePointer
 * read from the global settings' SharedZoneDirector. The audio handling and Scene follow the same
 * pattern as Level24.
 */
using CocosSharp;
using LANVOLIX.Logic.AudioManager;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
using System.Collections.Generic;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level25 : Level
    {

        public Level25() :base (false)
        {
            Achive = new Trials(new TimeTrial(15, 1.0, 500, this), new TouchesWithWallTrial(12, 1.0, 1000, this), new LineLengthTrial(150, 1.0, 2500, this));
            bgSkin1 = new CCSprite("levels/25-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite("levels/25-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            wallsSprite = new CCSprite("levels/25-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
            Statistics = new SMLevelStatistics(new int[] { 2, 4, 9 }, new int[] { });
            // LevelTag 24 against SaveZone 25 keeps the same one-step offset seen in Level24.
            LevelTag = 24;
            Wall wallTEMP;
            // A slanted band from x 193 to the right edge. At x 720 its lower edge is near y 255
            // and its upper edge near y 290, placing it between the ball at (719, 95) and the save
            // zone at (720, 404).
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(193, 339),
new CCPoint(801, 242),
new CCPoint(800, 277),
new CCPoint(198, 373)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(383, 205),
                new CCPoint(410, 200),
                new CCPoint(427, 301),
                new CCPoint(400, 306)
            };
            BorderList.Add(wallTEMP);
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(390, 253),
                new CCPoint(397, 306),
                new CCPoint(346, 314)
            };
            BorderList.Add(wallTEMP);

            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(145, 0),
new CCPoint(120, 120),
new CCPoint(-1, 185),
new CCPoint(0, 3)
            };
            BorderList.Add(wallTEMP);

            Balls.Add(new Ball(new CCPoint(719, 95), new CCPoint(0f, 7f), 25, _world, 2));
            SaveZone = new SaveZone(true, 50, 25, this) { Position = new CCPoint(720, 404) };

            // SelectedZonePointer is read here, during construction, so each turret receives
            // whatever it holds when the level is built.
            LevelObjects.Add(new Turel(new CCPoint(401, 43), 172, this,GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
            LevelObjects.Add(new Turel(new CCPoint(38, 438), 168, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
            wallTEMP = new Wall();
            wallTEMP.points = new List<CCPoint>()
            {
                new CCPoint(593, 2),
new CCPoint(474, 96),
new CCPoint(458, 76),
new CCPoint(554, 1)
            };
            BorderList.Add(wallTEMP);
            // Called only after all five walls, the ball, the save zone and both turrets are set.
            AddAll();
            Color = CCColor3B.White;
        }
        public override void OnEnter()
        {
            RutzAudio.Mech_Loop_2.Play(true);
            base.OnEnter();
        }
        public override void OnExit()
        {
            RutzAudio.Mech_Loop_2.Stop();
            base.OnExit();
        }
        public static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            var layer = new Level25();
            scene.AddChild(layer);
            return scene;
        }
    }
}
