/*
 * Builds story level nine as a layer. The constructor sets up three trials, the three background
 * and wall sprites, the statistics, one ball, a save zone, two lazers and a list of polygon walls.
 * It then calls AddAll and attaches the lamp and three effect nodes. Scene wraps a fresh Level09
 * in a new CCScene, so every call starts the level from its initial setup.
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
	class Level09 : Level
	{

		public Level09():
		base(false)
		{
			// Each trial gets three numbers and the level itself; Level10 uses the same three
			// trial kinds in a different order with different numbers.
			Achive = new Trials(
				new TouchesWithLineTrial(12, 4, 500, this),
				new TimeTrial(15, 3, 500, this),
				new TouchesWithWallTrial(15, 5, 500, this));
		

		
			// All three sprites are anchored at their lower-left corner, so each image's
			// bottom-left corner sits at the sprite's position rather than its center.
			bgSkin1 = new CCSprite("levels/9-1")
			{
				AnchorPoint = CCPoint.AnchorLowerLeft,
			};


			bgSkin2 = new CCSprite("levels/9-2")
			{
				AnchorPoint = CCPoint.AnchorLowerLeft,
			};

			wallsSprite = new CCSprite("levels/9-3")
			{
				AnchorPoint = CCPoint.AnchorLowerLeft,
			};

			Statistics = new SMLevelStatistics(new int[]{2, 4, 9}, new int[0]);
			// The tag is one less than the level number, here and in Level10, which uses tag 9.
			LevelTag = 8;

			// The single ball starts at (488, 79); its second point, (-9, 0), has no vertical
			// part.
			Balls.Add(new Ball(new CCPoint(488, 79), new CCPoint(-9, 0), 25, _world, 1));
			
			// This save zone uses the four-argument constructor, unlike Level10, and its position
			// is set through the initializer.
			SaveZone = new SaveZone(true, 50, 9, this)
			{
				Position = new CCPoint(696, 377),
			};
				
			//objects
			LevelObjects.Add(new Lazer(new CCPoint(585, 312), new CCPoint(515, 488),
				new CCRect(82, 142, 50, 50)));

			// Both lazers take two points and a 50 by 50 rectangle.
			LevelObjects.Add(new Lazer(new CCPoint(164, 240), new CCPoint(167, 95),
				new CCRect(98, 320, 50, 50)));

			// Each wall is a polygon of four or five points. The variable is reassigned to a new
			// Wall before each point list, so every BorderList entry is a separate object and
			// setting points never changes a wall already added.
			Wall wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(675, 481), new CCPoint(675, 471), new CCPoint(764, 454), new CCPoint(764, 482)};
	
			BorderList.Add(wall);
			
			wall = new Wall();
		
			// This wall and the next two nearly share edges, leaving gaps of two to four units,
			// and together cover one strip from x 614 to 799.
			wall.points = new List<CCPoint>(){new CCPoint(631, 324), new CCPoint(614, 249), new CCPoint(702, 226), new CCPoint(707, 306),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(709, 306), new CCPoint(707, 225), new CCPoint(730, 223), new CCPoint(770, 224), new CCPoint(733, 305),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(737, 305), new CCPoint(773, 223), new CCPoint(798, 222), new CCPoint(799, 301),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(556, 121), new CCPoint(556, 41), new CCPoint(584, 41), new CCPoint(584, 121),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(307, 113), new CCPoint(307, 0), new CCPoint(323, 0), new CCPoint(323, 113),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(545, 307), new CCPoint(545, 298), new CCPoint(621, 278), new CCPoint(626, 304),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			// These four walls run nearly edge to edge along the bottom right, from x 585 to 798.
			wall.points = new List<CCPoint>(){new CCPoint(585, 139), new CCPoint(585, 28), new CCPoint(672, 28), new CCPoint(651, 144),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(653, 146), new CCPoint(678, 29), new CCPoint(703, 29), new CCPoint(690, 169),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(692, 169), new CCPoint(708, 31), new CCPoint(730, 31), new CCPoint(731, 172),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(733, 172), new CCPoint(735, 31), new CCPoint(798, 31), new CCPoint(778, 150),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(42, 410), new CCPoint(86, 437), new CCPoint(78, 451), new CCPoint(34, 423),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(20, 349), new CCPoint(37, 403), new CCPoint(1, 414), new CCPoint(2, 347),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(0, 235), new CCPoint(64, 232), new CCPoint(66, 274), new CCPoint(1, 281),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(70, 236), new CCPoint(123, 228), new CCPoint(126, 276), new CCPoint(72, 272),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(204, 239), new CCPoint(234, 262), new CCPoint(212, 290), new CCPoint(182, 268),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(126, 237), new CCPoint(196, 247), new CCPoint(176, 283), new CCPoint(128, 278),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			// These five walls form the bottom-left strip from x 2 to 306, ending next to the post
			// at x 307 to 323 added above.
			wall.points = new List<CCPoint>(){new CCPoint(20, 133), new CCPoint(2, 88), new CCPoint(78, 61), new CCPoint(89, 110),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(91, 110), new CCPoint(82, 61), new CCPoint(151, 56), new CCPoint(154, 102),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(156, 102), new CCPoint(154, 50), new CCPoint(235, 15), new CCPoint(259, 68),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(259, 70), new CCPoint(260, 26), new CCPoint(288, 26), new CCPoint(281, 68),};
	
			BorderList.Add(wall);
		
			wall = new Wall();
		
			wall.points = new List<CCPoint>(){new CCPoint(281, 69), new CCPoint(290, 23), new CCPoint(306, 22), new CCPoint(306, 95),};
	
			BorderList.Add(wall);
		
			// AddAll runs after every wall, object, ball, save zone and sprite above has been
			// assigned; the lamp and effect nodes below are added after it.
			AddAll();
			
			// The lamp sprite is put behind the 9-2 background and its Play method is passed on, to
			// the siren, which therefore controls when it runs.
			LANVOLIX.Logic.Effects.DinamicBackground.LevelLampLight lampSPrite = new LANVOLIX.Logic.Effects.DinamicBackground.LevelLampLight();
			lampSPrite.Position = new CCPoint(350, 100);
			bgSkin2.AddChild(lampSPrite, -1);

			AddChild(new MetalScrew(2, 10, 14, true));
			// The lamp must be created before this line, because lampSPrite.Play is bound to that
			// instance when the delegate is made, and a null lampSPrite would throw here.
			var siren = new LampMig(3, 10, 11, true, lampSPrite.Play);
			AddChild(siren);
			AddChild(new MetallBoom(7, 5, 7, true));
				
		}
		
		/// <summary>
		/// Each call builds a new Level09 and a new scene, so no level state carries over between
		/// calls.
		/// </summary>
		public static CCScene Scene(CCWindow mainWindow)
		{
			CCScene result = new CCScene(mainWindow);
			Level09 layer = new Level09();
			result.AddChild (layer);
			return result;
		}
	}


}
