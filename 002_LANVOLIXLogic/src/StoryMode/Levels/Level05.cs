/*
 * Builds the fifth story level as a tutorial: two wall strips at the top and bottom of the left
 * side, a save zone at (590,240), one ball to its left, and two HeavyMine objects. Both mines are
 * created at the save zone's centre and differ only in one float argument. Unlike the two levels
 * before it, it adds no arrow, no hand and no per-frame callback.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level05 : Level
    {
        private CCSprite hold;

        public Level05()
            : base(false)
        {
            hold = new CCSprite("images/Tutorial/TEXThold")
            {
                Scale = 1.0f
            };

            bgSkin2 = new CCSprite("levels/05")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft
            };
            Statistics = new SMLevelStatistics(new int[] { 2, 4, 9 });

            CCLabelTtf Header = new CCLabelTtf("TUTORIAL", "Microsoft_Yi_Baiti", 37)
            {
                Position = new CCPoint(18, 452), AnchorPoint = CCPoint.AnchorMiddleLeft, Opacity = 80, Scale = 0.8f
            };
            AddChild(Header);

            this.LevelTag = 4;

            Wall wall = new Wall();
            wall.points = new List<CCPoint>() { new CCPoint(0, 481), new CCPoint(0, 360), new CCPoint(350, 360), new CCPoint(350, 481) };
            this.BorderList.Add(wall);

            wall = new Wall();
            wall.points = new List<CCPoint>() { new CCPoint(0, 122), new CCPoint(0, 2), new CCPoint(350, 2), new CCPoint(350, 122) };
            this.BorderList.Add(wall);

            this.SaveZone = new SaveZone(70, 5, this)
            {
                Position = new CCPoint(590, 240)
            };

            // The ball starts at (149,240), level with the save zone's centre. The walls above y
            // 360 and below y 122 leave a corridor between them on the left side.
            Balls.Add(new Ball(new CCPoint(149, 240), new CCPoint(-5, 0.0f), 35, this._world, 0, false));

            this.LevelObjects.Add(new HeavyMine(new CCPoint(590, 240), 1.0f, new CCSize(75, 75), 150, (float)4.64159265, 0, this));
            this.LevelObjects.Add(new HeavyMine(new CCPoint(590, 240), 1.0f, new CCSize(75, 75), 150, 1.5f, 0, this));


            AddAll();
            this.Color = CCColor3B.White;
        }

        /// <summary>
        /// Only defers to the base handler; this level has no hint state to reset.
        /// </summary>
        public override void TouchesEnded(List<CCTouch> touches, CCEvent touchEvent)
        {
            base.TouchesEnded(touches, touchEvent);
        }
		
		public static CCScene Scene(CCWindow mainWindow)
		{
			CCScene scene = new CCScene(mainWindow);
			Level05 node = new Level05();
			scene.AddChild(node);
			return scene;
		}
    }

}
