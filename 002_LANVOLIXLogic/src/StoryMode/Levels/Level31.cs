/*
 * Sets up the story level tagged 30 in the same steps as Level30. It loads sprites and statistics,
 * adds one ball and twenty-one wall polygons to BorderList, then adds two Portal objects, two
 * Lazer objects and a save zone, and finally calls AddAll. Unlike Level30, the ball is added
 * before the walls and there are no Turel objects. Scene wraps a new instance in a CCScene.
 */
using Microsoft.Xna.Framework;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.StoryMode.Levels;
using CocosSharp;
using System.Collections.Generic;
using LANVOLIX.Logic.Walls;

namespace LANVOLIX.Logic.StoryMode.Levels
{
	internal class Level31: Level
	{
		public Level31():base(false)
		{
			bgSkin1 = new CCSprite("levels/31-1");
			bgSkin1.AnchorPoint = CCPoint.AnchorLowerLeft;
			bgSkin2 = new CCSprite("levels/31-2");
			bgSkin2.AnchorPoint = CCPoint.AnchorLowerLeft;
			wallsSprite = new CCSprite("levels/31-3");
			wallsSprite.AnchorPoint = CCPoint.AnchorLowerLeft;
			// Same statistics arrays as Level30, and LevelTag again trails the class number by
			// one.
			Statistics = new SMLevelStatistics(new int[3]{ 2, 4, 9}, new int[0] { });
			LevelTag = 30;

			// The ball gets (-3, -3) as its second point where Level30 passes (6, 0); the
			// remaining arguments match.
			Balls.Add(new Ball(new CCPoint(81, 387), new CCPoint(-3, -3), 25, _world, 2));

			// This diamond around (278, 340) is the first of a cluster of small blocks between x
			// 238 and 303.
			Wall w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(279, 314),
				new CCPoint(303, 340),
				new CCPoint(277, 366),
				new CCPoint(253, 339),
			};
			BorderList.Add(w);
			// A thin diagonal strip running from that cluster toward the upper left, ending at y
			// 479 to 482.
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(269,359),
				new CCPoint(148,482),
				new CCPoint(129,479),
				new CCPoint(265,344),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(251, 377),
				new CCPoint(266, 392),
				new CCPoint(256, 405),
				new CCPoint(238, 387),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(249, 295),
				new CCPoint(274, 319),
				new CCPoint(259, 333),
				new CCPoint(238, 313),
			};
			BorderList.Add(w);
			// A second cluster of similar blocks sits near (136, 200), with a diagonal strip
			// running from it to the left edge.
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(135,175),
				new CCPoint(161,202),
				new CCPoint(138,228),
				new CCPoint(112,200),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(158,206),
				new CCPoint(183,230),
				new CCPoint(167,242),
				new CCPoint(146,219),
			};
			BorderList.Add(w);
			// Vertices at x -1 put this strip's end just past x 0.
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(128,217),
				new CCPoint(-1,346),
				new CCPoint(-1,326),
				new CCPoint(119,207),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(0,288),
				new CCPoint(19,307),
				new CCPoint(5,322),
				new CCPoint(-1,316),
			};
			BorderList.Add(w);
			// Starts below zero at y -2 and -3 and climbs to about (294, 148), where the next
			// block caps it.
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(112,-2),
				new CCPoint(294,148),
				new CCPoint(281,157),
				new CCPoint(88,-3),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(280,150),
				new CCPoint(325,140),
				new CCPoint(335,187),
				new CCPoint(289,196),
			};
			BorderList.Add(w);
			// A long diagonal from about (315, 188) to (445, 349); the three tiny quads after it
			// sit along this line between x 352 and 395.
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(330,188),
				new CCPoint(445,345),
				new CCPoint(432,349),
				new CCPoint(315,191),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(352,218),
				new CCPoint(361,212),
				new CCPoint(367,220),
				new CCPoint(360,228),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(376,252),
				new CCPoint(388,241),
				new CCPoint(395,249),
				new CCPoint(383,256),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(390,258),
				new CCPoint(395,266),
				new CCPoint(391,271),
				new CCPoint(385,261),
			};
			BorderList.Add(w);
			// A joint block where the diagonal meets the vertical wall rising to y 483 and the
			// strip heading right to x 630.
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(432,349),
				new CCPoint(457,344),
				new CCPoint(465,366),
				new CCPoint(440,374),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(455,370),
				new CCPoint(455,483),
				new CCPoint(441,480),
				new CCPoint(442,372),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(458,345),
				new CCPoint(627,242),
				new CCPoint(630,255),
				new CCPoint(465,357),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(625,229),
				new CCPoint(657,221),
				new CCPoint(662,253),
				new CCPoint(631,259),
			};
			BorderList.Add(w);
			// A block of roughly 45 by 47 at x 557 to 602, with one strip rising to x 641 and
			// another dropping to y 0 at x 628 to 644.
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(557,110),
				new CCPoint(602,110),
				new CCPoint(602,157),
				new CCPoint(557,156),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(602,157),
				new CCPoint(641,225),
				new CCPoint(627,227),
				new CCPoint(584,158),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(582,109),
				new CCPoint(628,0),
				new CCPoint(644,-1),
				new CCPoint(597,110),
			};
			BorderList.Add(w);

			LevelObjects.Add(new Portal(new CCPoint(413, 74), new CCPoint(353, 405), 25));
			LevelObjects.Add(new Portal(new CCPoint(75, 113), new CCPoint(731, 321), 25));
			// This Lazer also takes a 50 by 50 CCRect at (512, 379), while the second Lazer is
			// built from two points only.
			LevelObjects.Add(new Lazer(new CCPoint(547, 132), new CCPoint(329, 153), new CCRect(512, 379,50,50)));
			// The third argument is 31 here and 30 in Level30, matching the class numbers rather
			// than LevelTag.
			SaveZone = new SaveZone(true, 50, 31, this);
			SaveZone.Position = new CCPoint(474, 236);

			LevelObjects.Add(new Lazer(new CCPoint(462, 428), new CCPoint(531, 486)));



			// Called last, after every wall, the ball and all objects above have been added.
			AddAll();
			Color = CCColor3B.White;
		}
		/// <summary>
		/// Each call builds a fresh Level31 and makes it the scene's only child.
		/// </summary>
		public static CCScene Scene(CCWindow mainWindow)
		{
			CCScene scene = new CCScene(mainWindow);
			Level31 layer = new Level31();
			scene.AddChild(layer);
			return scene;
		}
	}
}
