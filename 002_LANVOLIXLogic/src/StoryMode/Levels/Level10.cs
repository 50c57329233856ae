/*
 * Builds story level ten the same way as Level09. The constructor sets trials, three sprites,
 * statistics, a save zone, one ball, three heavy mines and sixteen polygon walls, then runs AddAll
 * and attaches one effect node. Unlike Level09 it has no lazers, lamp or siren, and it uses the
 * two-argument save zone constructor.
 */
using System.Collections.Generic;

using CocosSharp;

using Box2D.Dynamics;
using Box2D.Common;

using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.AudioManager;


namespace LANVOLIX.Logic.StoryMode.Levels
{
	class Level10 : Level
	{

		public Level10():
		base(false)
		{
			// These are the same trial kinds as Level09, with the wall-touch trial first and
			// different numbers.
			Achive = new Trials(
				new TouchesWithWallTrial(7, 6, 500, this),
				new TimeTrial(15, 4, 500, this),
				new TouchesWithLineTrial(7, 5, 500, this));
		
			bgSkin1 = new CCSprite("levels/10-1")
			{
				AnchorPoint = CCPoint.AnchorLowerLeft,
			};


			bgSkin2 = new CCSprite("levels/10-2")
			{
				AnchorPoint = CCPoint.AnchorLowerLeft,
			};

			wallsSprite = new CCSprite("levels/10-3")
			{
				AnchorPoint = CCPoint.AnchorLowerLeft,
			};


			// Statistics gets the same two arrays as in Level09.
			Statistics = new SMLevelStatistics(new int[]{2, 4, 9}, new int[0]);
			// Tag 9 for level ten is one below the level number, as in Level09.
			LevelTag = 9;

	
			SaveZone = new SaveZone(10, this)
			{
				Position = new CCPoint(709, 89),
			};
			// The ball starts at (100, 339) with a second point of (3, 3.5); both parts are
			// positive, unlike Level09's (-9, 0).
			Balls.Add(new Ball(new CCPoint(100, 339), new CCPoint(3, 3.5f), 25, _world, 1));
			
			// The three mines differ only in position; each gets the same 50 by 50 size, the
			// Vertival alignment, the same numbers and the level.
			LevelObjects.Add(new HeavyMine(new CCPoint(708, 394), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
			LevelObjects.Add(new HeavyMine(new CCPoint(337, 341), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));
			LevelObjects.Add(new HeavyMine(new CCPoint(145, 114), 0, Aligment.Vertival, new CCSize(50, 50), 2, this));

			Wall wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(440, 184), new CCPoint(466, 245), new CCPoint(396, 277), new CCPoint(369, 210),};
	
			BorderList.Add(wall);
			
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(473, 336), new CCPoint(525, 397), new CCPoint(474, 444), new CCPoint(416, 385),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			// This wall is a triangle; walls in this level have three to five points.
			wall.points = new List<CCPoint>(){new CCPoint(450, 425), new CCPoint(431, 479), new CCPoint(394, 432),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(377, 364), new CCPoint(447, 346), new CCPoint(450, 365), new CCPoint(384, 380),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(166, 481), new CCPoint(244, 401), new CCPoint(263, 398), new CCPoint(292, 395), new CCPoint(276, 465),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(82, 237), new CCPoint(89, 275), new CCPoint(33, 332), new CCPoint(0, 326),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(69, 137), new CCPoint(76, 206), new CCPoint(2, 176),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(64, 204), new CCPoint(79, 236), new CCPoint(31, 229),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			// These three thin walls chain along the bottom from (312, 20) to (108, 27). Each one
			// meets or nearly meets an end of the one before, for example (294, 10) beside (294,
			// 9), and (214, 9) repeated.
			wall.points = new List<CCPoint>(){new CCPoint(312, 20), new CCPoint(306, 26), new CCPoint(291, 13), new CCPoint(294, 10),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(294, 9), new CCPoint(291, 14), new CCPoint(213, 9), new CCPoint(214, 4),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(214, 9), new CCPoint(109, 34), new CCPoint(108, 27), new CCPoint(213, 3),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(630, 138), new CCPoint(659, 198), new CCPoint(646, 208), new CCPoint(610, 143),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(603, 132), new CCPoint(610, 50), new CCPoint(654, 43), new CCPoint(624, 137),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(552, 0), new CCPoint(648, 1), new CCPoint(609, 58),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(753, 344), new CCPoint(800, 379), new CCPoint(799, 385), new CCPoint(751, 350),};
		
			BorderList.Add(wall);
		
			wall = new Wall();
		
			// The last wall is a three-point strip along the top, between x 548 and 677.
			wall.points = new List<CCPoint>(){new CCPoint(548, 477), new CCPoint(600, 459), new CCPoint(677, 459),};
	
			BorderList.Add(wall);
			
			// AddAll follows the last BorderList.Add, and MetallBoom is then attached with the
			// same arguments as in Level09.
			AddAll();

			AddChild(new MetallBoom(7, 5, 7, true));
		}
		
		/// <summary>
		/// Like Level09.Scene, every call returns a new scene holding a newly built level.
		/// </summary>
		public static CCScene Scene(CCWindow mainWindow)
		{
			CCScene result = new CCScene(mainWindow);
			Level10 layer = new Level10();
			result.AddChild (layer);
			return result;
		}
	}
}
