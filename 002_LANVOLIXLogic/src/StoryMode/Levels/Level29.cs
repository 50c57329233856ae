/*
 * Builds story level 29 inside its constructor. It sets up three trials, background sprites,
 * statistics, a tag of 28, one ball, a Turel, ten wall polygons, a save zone and three lazers, and
 * then calls AddAll. In this level the save zone and lazers are added after the walls, but still
 * before AddAll. Scene returns a new CCScene holding a fresh instance.
 */
namespace LANVOLIX.Logic.StoryMode.Levels
{
	using System.Collections.Generic;
	using CocosSharp;
	using LANVOLIX.Logic.LevelObjects;
	using LANVOLIX.Logic.Walls;

	class Level29 : Level
	{
		public Level29() :
			base (false)
		{
			// One of the trials is a TakeStuff anchored at (435, 240). It is paired with a time
			// trial and a TouchesWithWallTrial, and all three receive this level.
			this.Achive = new Trials(new TimeTrial(35, 1, 500, this),
				new TakeStuff(this, new CCPoint(435, 240)), new TouchesWithWallTrial(15, 1, 2500, this));

			this.bgSkin1 = new CCSprite(@"levels/29-1") { AnchorPoint = CCPoint.AnchorLowerLeft, };
			this.bgSkin2 = new CCSprite(@"levels/29-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
			this.wallsSprite = new CCSprite(@"levels/29-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
			this.Statistics = new SMLevelStatistics(new int[3] { 2, 4, 9 });
			// Evaluates to 28.
			this.LevelTag = 31 - 3;
			
			// The ball starts at (708, 425) and takes the inherited _world, as the ball in Level28
			// does.
			this.Balls.Add(new Ball(new CCPoint(708, 425), new CCPoint(0, -6), 25, 
				_world, 2));
			// The Turel is placed at (431, 27) with the value 145 and a reference to this level.
			this.LevelObjects.Add(new Turel(new CCPoint(431, 27), 145, this));

			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(308, 197),
					new CCPoint(397, 202),
					new CCPoint(391, 286),
					new CCPoint(304, 280),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(494, 206),
					new CCPoint(580, 214),
					new CCPoint(575, 296),
					new CCPoint(489, 291),
				}
			});
			// This bar runs from x 573 to 801 and overlaps the square wall listed after it.
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(578, 237),
					new CCPoint(801, 189),
					new CCPoint(799, 221),
					new CCPoint(573, 269),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(697, 201),
					new CCPoint(757, 187),
					new CCPoint(770, 247),
					new CCPoint(711, 259),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(196, -1),
					new CCPoint(211, 77),
					new CCPoint(200, 76),
					new CCPoint(184, -1),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(208, 66),
					new CCPoint(244, 75),
					new CCPoint(244, 86),
					new CCPoint(206, 76),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(779, 226),
					new CCPoint(801, 314),
					new CCPoint(800, 327),
					new CCPoint(774, 228),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(291, 374),
					new CCPoint(353, 379),
					new CCPoint(348, 439),
					new CCPoint(286, 434),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(327, 436),
					new CCPoint(324, 483),
					new CCPoint(303, 482),
					new CCPoint(307, 435),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(141, 366),
					new CCPoint(291, 377),
					new CCPoint(290, 390),
					new CCPoint(140, 381),
				}
			});

			// The save zone is placed at (705, 89). It is assigned after the walls, which still
			// comes before AddAll.
			this.SaveZone = new SaveZone(true, 50, 29, this) { Position = new CCPoint(705, 89) };
			// The first lazer also takes a 50 by 50 CCRect at (218, 396), while the other two are
			// built from two points only.
			this.LevelObjects.Add(new Lazer(new CCPoint(247, 81), new CCPoint(349, 198), new CCRect(218, 396, 50, 50)));
			// This lazer's endpoints lie just outside the right edge of the wall at
			// (397,202)-(391,286). The next lazer sits the same way along the left edge of the
			// wall that starts at (494,206).
			this.LevelObjects.Add(new Lazer(new CCPoint(395, 282), new CCPoint(401, 204)));
			this.LevelObjects.Add(new Lazer(new CCPoint(482, 288), new CCPoint(488, 212)));
			

			AddAll();
		}

		/// <summary>
		/// Follows the same pattern as Level28.Scene: it creates a new CCScene and adds a freshly
		/// built Level29 as a child.
		/// </summary>
		public static CCScene Scene(CCWindow mainWindow)
		{
			CCScene result = new CCScene(mainWindow);

			Level29 layer = new Level29();
			result.AddChild(layer);

			return result;
		}
	}
}
