/*
 * Builds story level 28 entirely inside its constructor. It attaches three trials, three
 * background sprites, statistics, a tag, a save zone, one ball, two portals and a series of
 * polygonal walls, and then calls AddAll. Scene wraps a newly constructed instance in a CCScene
 * for a given window. The class keeps no state beyond what the constructor writes into inherited
 * fields, so each Scene call yields an independent level.
 */
namespace LANVOLIX.Logic.StoryMode.Levels
{
	using System.Collections.Generic;
	using CocosSharp;
	using LANVOLIX.Logic.LevelObjects;
	using LANVOLIX.Logic.Walls;

	class Level28 : Level
	{
		public Level28() :
			base (false)
		{
			// Groups three trials into Achive. Each trial receives this level as its last
			// argument, and the numeric arguments go to the TimeTrial, LineLengthTrial and
			// TotalLineLengthTrial constructors as written.
			this.Achive = new Trials(new TimeTrial(15, 1, 500, this),
				new LineLengthTrial(150, 1, 1000, this), new TotalLineLengthTrial(800, 1, 2500, this));

			// The three sprites load from the levels/28-1, 28-2 and 28-3 asset paths and use a
			// lower-left anchor, so each sprite's position refers to its bottom-left corner rather
			// than its centre.
			this.bgSkin1 = new CCSprite(@"levels/28-1") { AnchorPoint = CCPoint.AnchorLowerLeft, };
			this.bgSkin2 = new CCSprite(@"levels/28-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
			this.wallsSprite = new CCSprite(@"levels/28-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
			this.Statistics = new SMLevelStatistics(new int[3] { 2, 4, 9 });
			// Evaluates to 27, one less than the number in the class name.
			this.LevelTag = 30 - 3;
			// The save zone is constructed with 50, 28 and this level, and the object initializer
			// then sets its position to (101, 382).
			this.SaveZone = new SaveZone(true, 50, 28, this) { Position = new CCPoint(101, 382) };

			// The only ball in this level starts at (736, 88). Along with its other arguments, it
			// takes the inherited _world.
			this.Balls.Add(new Ball(new CCPoint(736, 88), new CCPoint(0, -8), 25, 
				_world, 2));
			// Each portal is built from two fixed points and the value 25. No other code in this
			// level refers to either portal after it is added.
			this.LevelObjects.Add(new Portal(new CCPoint(83, 222), new CCPoint(192, 99), 25));
			this.LevelObjects.Add(new Portal(new CCPoint(590, 410), new CCPoint(296, 414), 25));

			// Each Wall is a polygon whose vertices are given as an ordered list of CCPoint values
			// and added to BorderList.
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(240, 146),
					new CCPoint(244, 152),
					new CCPoint(217, 169),
					new CCPoint(219, 159),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(120, 152),
					new CCPoint(221, 159),
					new CCPoint(218, 169),
					new CCPoint(119, 158),
				}
			});
			// A triangle with corners (215,1), (0,138) and (-1,0). Several walls use coordinates
			// such as -1, 801 or 482, so their shapes reach slightly past the 0 to 800 and 0 to
			// 480 range.
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(215, 1),
					new CCPoint(0, 138),
					new CCPoint(-1, 0),
				}
			});
			// Its vertices (122,151) and (119,159) lie within a few units of (120,152) and
			// (119,158) in the wall above, which keeps the two polygons adjacent.
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(39, 147),
					new CCPoint(69, 140),
					new CCPoint(122, 151),
					new CCPoint(119, 159),
					new CCPoint(41, 162),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(13, 131),
					new CCPoint(42, 147),
					new CCPoint(42, 162),
					new CCPoint(0, 182),
					new CCPoint(0, 138),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(15, 178),
					new CCPoint(-1, 258),
					new CCPoint(-1, 182),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(449, 137),
					new CCPoint(798, 159),
					new CCPoint(799, 243),
					new CCPoint(639, 231),
					new CCPoint(426, 213),
					new CCPoint(429, 153),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(640, 232),
					new CCPoint(801, 243),
					new CCPoint(801, 334),
					new CCPoint(693, 306),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(692, 307),
					new CCPoint(800, 337),
					new CCPoint(800, 422),
					new CCPoint(713, 397),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(711, 397),
					new CCPoint(798, 424),
					new CCPoint(799, 480),
					new CCPoint(701, 480),
				}
			});			
			// From this wall to the end of the list, nearly every polygon has y values above 280,
			// so these walls cover the higher part of the layout.
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(419, 300),
					new CCPoint(432, 301),
					new CCPoint(487, 408),
					new CCPoint(363, 351),
					new CCPoint(401, 312),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(364, 352),
					new CCPoint(526, 429),
					new CCPoint(547, 458),
					new CCPoint(412, 416),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(412, 417),
					new CCPoint(640, 481),
					new CCPoint(402, 480),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(397, 316),
					new CCPoint(363, 351),
					new CCPoint(322, 332),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(337, 340),
					new CCPoint(240, 344),
					new CCPoint(255, 330),
					new CCPoint(321, 333),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(209, 308),
					new CCPoint(228, 304),
					new CCPoint(255, 330),
					new CCPoint(240, 345),
					new CCPoint(215, 335),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(225, 304),
					new CCPoint(208, 309),
					new CCPoint(119, 295),
					new CCPoint(119, 288),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(119, 287),
					new CCPoint(117, 295),
					new CCPoint(20, 304),
					new CCPoint(19, 281),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(71, 299),
					new CCPoint(47, 339),
					new CCPoint(21, 306),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(48, 340),
					new CCPoint(42, 407),
					new CCPoint(8, 403),
					new CCPoint(19, 307),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(42, 407),
					new CCPoint(91, 478),
					new CCPoint(45, 474),
					new CCPoint(10, 406),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(91, 476),
					new CCPoint(161, 447),
					new CCPoint(259, 482),
				}
			});
			BorderList.Add(new Wall()
			{
				points = new List<CCPoint>()
				{
					new CCPoint(0, 260),
					new CCPoint(22, 281),
					new CCPoint(2, 308),
				}
			});

			// Called last, after the ball, level object and wall lists above have all been filled.
			AddAll();
		}

		/// <summary>
		/// Creates a new CCScene for mainWindow and adds a newly constructed Level28 to it as a
		/// child, so every call builds a separate level instance.
		/// </summary>
		public static CCScene Scene(CCWindow mainWindow)
		{
			CCScene result = new CCScene(mainWindow);

			Level28 layer = new Level28();
			result.AddChild(layer);

			return result;
		}
	}
}
