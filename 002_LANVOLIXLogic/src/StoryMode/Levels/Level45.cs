/*
 * Builds another story-mode level. After the sprites, statistics, tag and save zone, the
 * constructor adds seven fixed walls, a ball and three turrets, then six switchable barriers, each
 * added to BorderList and handed to a Toggle placed in LevelObjects. The barriers are created
 * switched off, so none has a physics body until its state changes. AddAll runs last, after every
 * collection is filled, and Scene wraps a new instance in a CCScene.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level45 : Level
    {
        public Level45()
            : base(false)
        {
            bgSkin1 = new CCSprite(@"levels/45-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite(@"levels/45-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            wallsSprite = new CCSprite(@"levels/45-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
            Statistics = new SMLevelStatistics(new[] { 2, 4, 9 }, new int[] { });
            LevelTag = 44;
            SaveZone = new SaveZone(true, 50, 45, this) { Position = new CCPoint(734, 406) };

            var tempWall = new Wall { points = new List<CCPoint> { new CCPoint(159, 401), new CCPoint(629, 345), new CCPoint(631, 358), new CCPoint(159, 418) } };
            BorderList.Add(tempWall);
            tempWall = new Wall { points = new List<CCPoint> { new CCPoint(637, 293), new CCPoint(653, 294), new CCPoint(653, 335), new CCPoint(637, 336) } };
            BorderList.Add(tempWall);
            tempWall = new Wall { points = new List<CCPoint> { new CCPoint(627, 336), new CCPoint(660, 332), new CCPoint(663, 363), new CCPoint(631, 369) } };
            BorderList.Add(tempWall);
            tempWall = new Wall { points = new List<CCPoint> { new CCPoint(415, 294), new CCPoint(415, 213), new CCPoint(499, 213), new CCPoint(499, 294) } };
            BorderList.Add(tempWall);
            tempWall = new Wall { points = new List<CCPoint> { new CCPoint(-1, 27), new CCPoint(-1, 1), new CCPoint(134, 1), new CCPoint(134, 27) } };
            BorderList.Add(tempWall);
            tempWall = new Wall { points = new List<CCPoint> { new CCPoint(0, 195), new CCPoint(0, 111), new CCPoint(83, 111), new CCPoint(83, 195) } };
            BorderList.Add(tempWall);

            Balls.Add(new Ball(new CCPoint(41, 70), new CCPoint(0, 5), 25, _world, 1));
            // Every turret receives the zone pointer read from global settings at this moment, so
            // all three take whatever zone is selected when the level is constructed.
            LevelObjects.Add(new Turel(new CCPoint(174, 203), 156, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
            LevelObjects.Add(new Turel(new CCPoint(345, 203), 187, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
            LevelObjects.Add(new Turel(new CCPoint(705, 167), 192, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));

            tempWall = new Wall { points = new List<CCPoint> { new CCPoint(600, 18), new CCPoint(600, 1), new CCPoint(685, 1), new CCPoint(685, 18) } };
            BorderList.Add(tempWall);

            // These locals are reused for every barrier; each Toggle gets the ToggleWall reference
            // at construction, so reassigning toggleWall afterwards leaves earlier Toggles
            // pointing at their own barrier.
            List<CCPoint> wallPoints;
            ToggleWall toggleWall;

            // This barrier spans x 640–650, y 20–140; the last one spans y 140–270 on the same x
            // range, so together they close one column from y 20 to 270.
            wallPoints = new List<CCPoint> { new CCPoint(640, 140), new CCPoint(640, 20), new CCPoint(650, 20), new CCPoint(650, 140) };
            // Each barrier is paired with exactly one Toggle. The Toggle keeps the reference toggleWall to
            // the barrier it controls.
            toggleWall = new ToggleWall(wallPoints, _world, false, CCColor4B.Gray);
            BorderList.Add(toggleWall);
            LevelObjects.Add(new Toggle(new CCPoint(570, 60), 40, toggleWall));

            // With the next barrier this makes one bar along y 240–260: x 30–230 here and 230–420
            // there, meeting at x 230, each switched by its own Toggle.
            wallPoints = new List<CCPoint> { new CCPoint(30, 260), new CCPoint(30, 240), new CCPoint(230, 240), new CCPoint(230, 260) };
            toggleWall = new ToggleWall(wallPoints, _world, false, CCColor4B.Gray);
            BorderList.Add(toggleWall);
            LevelObjects.Add(new Toggle(new CCPoint(190, 300), 40, toggleWall));

            wallPoints = new List<CCPoint> { new CCPoint(230, 260), new CCPoint(230, 240), new CCPoint(420, 240), new CCPoint(420, 260) };
            toggleWall = new ToggleWall(wallPoints, _world, false, CCColor4B.Gray);
            BorderList.Add(toggleWall);
            LevelObjects.Add(new Toggle(new CCPoint(390, 300), 40, toggleWall));

            // This bar (x 80–270) and the next one (x 260–460) overlap by 10 along y 140–160.
            wallPoints = new List<CCPoint> { new CCPoint(80, 160), new CCPoint(80, 140), new CCPoint(270, 140), new CCPoint(270, 160) };
            toggleWall = new ToggleWall(wallPoints, _world, false, CCColor4B.Gray);
            BorderList.Add(toggleWall);
            LevelObjects.Add(new Toggle(new CCPoint(140, 60), 40, toggleWall));

            wallPoints = new List<CCPoint> { new CCPoint(260, 160), new CCPoint(260, 140), new CCPoint(460, 140), new CCPoint(460, 160) };
            toggleWall = new ToggleWall(wallPoints, _world, false, CCColor4B.Gray);
            BorderList.Add(toggleWall);
            // Only this Toggle and the last one pass the extra argument 3; the other four use the
            // shorter form.
            LevelObjects.Add(new Toggle(new CCPoint(320, 60), 40, toggleWall, 3));

            wallPoints = new List<CCPoint> { new CCPoint(640, 270), new CCPoint(640, 140), new CCPoint(650, 140), new CCPoint(650, 270) };
            toggleWall = new ToggleWall(wallPoints, _world, false, CCColor4B.Gray);
            BorderList.Add(toggleWall);
            LevelObjects.Add(new Toggle(new CCPoint(570, 190), 40, toggleWall, 3));

            AddAll();
            Color = CCColor3B.White;
        }
        /// <summary>
        /// The new modifier hides Level.Scene, so a call through the Level type runs the base
        /// method rather than this one.
        /// </summary>
        public new static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            var layer = new Level45();
            scene.AddChild(layer);
            return scene;
        }
    }
}
