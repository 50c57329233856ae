/*
 * Builds story level 12 in its constructor, following the same order as level 11. After
 * base(false), it assigns three trials, the sprites and statistics, one ball, a save zone, a heavy
 * mine, one laser and fifteen wall polygons, then calls AddAll once everything is in place. Scene
 * wraps a newly constructed instance in a CCScene, so each call starts from scratch.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.LevelObjects;

namespace LANVOLIX.Logic.StoryMode.Levels
{
	class Level12 : Level
	{
		

		public Level12 ():base(false)
		{
			// Here the trial set pairs TimeTrial and LineLengthTrial with a TotalLineLengthTrial,
			// and each trial again receives this level.
			Achive = new Trials(new TimeTrial(45, 5, 500, this), new LineLengthTrial(150, 1, 3000, this), new TotalLineLengthTrial(1000, 7, 500, this));
			bgSkin1 = new CCSprite ("levels/12-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
			bgSkin2 = new CCSprite ("levels/12-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
			wallsSprite = new CCSprite ("levels/12-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
			Statistics = new SMLevelStatistics (new int[] { 2, 4, 9 }, new int[] { });
			LevelTag = 11;
			Balls.Add(new Ball(new CCPoint(82f, 289f), new CCPoint(7f, -7f), 25, _world, 1));
			// This SaveZone uses the overload with a bool and 50 placed before the 12 and the
			// level.
			SaveZone = new SaveZone(true, 50, 12, this) { Position = new CCPoint(443f, 256f) };

			// The mine at (685, 350) sits within the area covered by the second and third walls
			// below, which together span x 654 to 714 and y 320 to 380.
			LevelObjects.Add(new HeavyMine(new CCPoint(685, 350), 1f, new CCSize(50, 50), 80, 1.5f, 2, this));
			// This laser takes a CCRect as a third argument, which the level 11 lasers do not.
			LevelObjects.Add(new Lazer(new CCPoint(228f, 321f), new CCPoint(243f, 480f), new CCRect(470, 400, 50, 50)));

			Wall wall;

			// Walls here have three to six vertices. This five-point wall runs along x = 800 from
			// (800, 177) down to (800, 1).
			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(800, 177),
				new CCPoint(735, 134),
				new CCPoint(617, 16),
				new CCPoint(610, 2),
				new CCPoint(800, 1)
				} };
			BorderList.Add(wall);

			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(687, 321),
				new CCPoint(713, 336),
				new CCPoint(714, 363),
				new CCPoint(691, 380),
				new CCPoint(669, 376)
				} };
			BorderList.Add(wall);

			// This wall reuses the vertex (669, 376) from the previous one and ends at (688, 320),
			// one unit from that wall's start at (687, 321). Together the two enclose the mine's
			// area.
			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(669, 376),
				new CCPoint(656, 365),
				new CCPoint(654, 332),
				new CCPoint(688, 320)
				} };
			BorderList.Add(wall);

			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(88, 2),
				new CCPoint(0, 88),
				new CCPoint(0, 1)
				} };
			BorderList.Add(wall);

			// Starts at (0, 88), the same vertex as the preceding triangle, and reaches x = -2,
			// just beyond x = 0.
			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(0, 88),
				new CCPoint(21, 286),
				new CCPoint(-2, 286)
				} };
			BorderList.Add(wall);

			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(20, 281),
				new CCPoint(40, 286),
				new CCPoint(86, 334),
				new CCPoint(83, 367),
				new CCPoint(51, 405),
				new CCPoint(3, 404)
				} };
			BorderList.Add(wall);

			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(53, 405),
				new CCPoint(126, 481),
				new CCPoint(0, 479),
				new CCPoint(2, 404)
				} };
			BorderList.Add(wall);

			// The next several walls share vertices, such as (211, 244) with (211, 243), (303,
			// 238) with (304, 238), and (315, 190) with (316, 190). The shared points are often
			// off by one unit.
			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(147, 178),
				new CCPoint(183, 141),
				new CCPoint(209, 141),
				new CCPoint(246, 149),
				new CCPoint(212, 245)
				} };
			BorderList.Add(wall);

			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(233, 340),
				new CCPoint(226, 340),
				new CCPoint(218, 316),
				new CCPoint(211, 244),
				new CCPoint(239, 308)
				} };
			BorderList.Add(wall);

			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(241, 308),
				new CCPoint(211, 243),
				new CCPoint(304, 238),
				new CCPoint(280, 279)
				} };
			BorderList.Add(wall);

			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(245, 149),
				new CCPoint(277, 134),
				new CCPoint(315, 190),
				new CCPoint(303, 238),
				new CCPoint(216, 243)
				} };
			BorderList.Add(wall);

			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(316, 190),
				new CCPoint(279, 136),
				new CCPoint(294, 118),
				new CCPoint(566, 118),
				new CCPoint(578, 188)
				} };
			BorderList.Add(wall);

			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(579, 189),
				new CCPoint(582, 232),
				new CCPoint(571, 283),
				new CCPoint(458, 320),
				new CCPoint(535, 189)
				} };
			BorderList.Add(wall);

			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(567, 286),
				new CCPoint(472, 370),
				new CCPoint(425, 396),
				new CCPoint(371, 394),
				new CCPoint(427, 325)
				} };
			BorderList.Add(wall);

			wall = new Wall() { points = new List<CCPoint> {
				new CCPoint(426, 397),
				new CCPoint(425, 481),
				new CCPoint(356, 481),
				new CCPoint(355, 409),
				new CCPoint(372, 395)
				} };
			BorderList.Add(wall);

			// AddAll is called once, after the last wall has been added.
			AddAll();
		}

		/// <summary>
		/// Builds a new scene for the window with a fresh Level12 layer, so every call runs the
		/// constructor again and no state carries over between scenes.
		/// </summary>
		public static CCScene Scene (CCWindow mainWindow)
		{
			var scene = new CCScene (mainWindow);
			var layer = new Level12 ();	
			scene.AddChild (layer);
			return scene;
		}
	}
}
