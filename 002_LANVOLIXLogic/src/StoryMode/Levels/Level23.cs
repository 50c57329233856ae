/*
 * Builds one story-mode level entirely in the constructor. It sets the three trials, background
 * and wall sprites, and statistics, then adds polygonal walls to BorderList and lasers, a portal
 * and one ball to their lists, placing a SaveZone before AddAll runs. The static Scene method
 * wraps a freshly constructed level in a CCScene for the given window. No state is shared between
 * instances; every call to Scene builds the whole layout again.
 */
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
using CocosSharp;
using System.Collections.Generic;

namespace LANVOLIX.Logic.StoryMode.Levels
{
	internal class Level23 : Level
	{
		public Level23() : base (false)
		{
			// The three trials each receive this level as their last argument, so they are created
			// with a reference to the level.
			Achive=new Trials(
				new TimeTrial(15,1,500,this),
				new TotalLineLengthTrial(800,1,1000,this),
				new TouchesWithLineTrial(7,1,2500,this)
				);

			// All three sprites use the lower-left anchor, so a sprite's bottom-left corner sits
			// at its position, matching the y-up, bottom-left-origin coordinates used for every
			// wall below.
			bgSkin1 = new CCSprite("levels/23-1"){
				AnchorPoint=CCPoint.AnchorLowerLeft
			};
			bgSkin2 = new CCSprite("levels/23-2"){
				AnchorPoint=CCPoint.AnchorLowerLeft
			};	
			wallsSprite = new CCSprite("levels/23-3")
			{
				AnchorPoint = CCPoint.AnchorLowerLeft
			};
			Statistics=new SMLevelStatistics(
				new int[]{2,4,9},
				new int[]{});
			LevelTag=22;
			//Красное поле справа круглое
			Wall w = new Wall();
			// The first five quads run from (730,407) round to (630,460). Together with the chain
			// added later from (660,337) to (622,463), they outline a ring roughly around
			// (660,400).
			w.points=(new List<CCPoint>() { 
					new CCPoint(720, 404),
					new CCPoint(730, 407),
					new CCPoint(722, 438),
					new CCPoint(716, 433)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(716, 435),
					new CCPoint(720, 440),
					new CCPoint(705, 459),
					new CCPoint(700, 454) 
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(700, 456),
					new CCPoint(701, 461),
					new CCPoint(681, 472),
					new CCPoint(681, 466) 
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() { 
					new CCPoint(676, 466),
					new CCPoint(677, 472),
					new CCPoint(657, 475),
					new CCPoint(658, 469)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(650, 466),
					new CCPoint(647, 472),
					new CCPoint(627, 466),
					new CCPoint(630, 460)
				});
			BorderList.Add(w);
			w = new Wall();
			// This horizontal bar is mirrored vertically by the bar at y 420 to 440. The vertical
			// stubs at x 368 to 392 join each bar to the top edge (y 480) or the bottom edge (y
			// -1).
			w.points=(new List<CCPoint>() {
					new CCPoint(310, 64),
					new CCPoint(310, 45),
					new CCPoint(449, 45),
					new CCPoint(449, 64)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(309, 440),
					new CCPoint(309, 420),
					new CCPoint(449, 420),
					new CCPoint(449, 440)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(368, 480),
					new CCPoint(368, 441),
					new CCPoint(392, 441),
					new CCPoint(392, 480)
				});
			BorderList.Add(w);
			w = new Wall();
			// The y value -1 puts the bar's lower edge one unit below 0, so it reaches past the
			// bottom edge.
			w.points=(new List<CCPoint>() {
					new CCPoint(367, 45),
					new CCPoint(367, -1),
					new CCPoint(392, -1),
					new CCPoint(392, 45)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(472, 351),
					new CCPoint(472, 328),
					new CCPoint(567, 328),
					new CCPoint(567, 351)
				});
			BorderList.Add(w);
			w = new Wall();
			// This vertical bar at x 513 to 527 starts at y 352, directly on top of the horizontal
			// bar whose top edge is 351. It forms a T from the top edge.
			w.points=(new List<CCPoint>() {
					new CCPoint(513, 478),
					new CCPoint(513, 352),
					new CCPoint(527, 352),
					new CCPoint(527, 478)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points= (new List<CCPoint>() {
					new CCPoint(470, 163),
					new CCPoint(470, 142),
					new CCPoint(569, 142),
					new CCPoint(569, 163)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(512, 143),
					new CCPoint(512, 0),
					new CCPoint(527, 0),
					new CCPoint(527, 143),

				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(621, 94),
					new CCPoint(621, 1),
					new CCPoint(636, 1),
					new CCPoint(636, 94)

				});
			BorderList.Add(w);
			w = new Wall();
			// The two bars at x 234 to 247 leave an opening between y 208 and 286. The walls at y
			// 202-217 and 269-287, plus the one added last at 220-267, span that opening from x
			// 191 to 288.
			w.points=(new List<CCPoint>() {
					new CCPoint(234, 479),
					new CCPoint(234, 286),
					new CCPoint(247, 286),
					new CCPoint(247, 479)

				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(234, 208),
					new CCPoint(234, -1),
					new CCPoint(247, -1),
					new CCPoint(247, 208)

				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(191, 217),
					new CCPoint(191, 202),
					new CCPoint(288, 202),
					new CCPoint(288, 217)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(192, 287),
					new CCPoint(192, 269),
					new CCPoint(288, 269),
					new CCPoint(288, 287)

				});
			BorderList.Add(w);
			w = new Wall();
			// The right-edge wall bulges in from x 799 to 763. The next, five-point wall curves
			// further left to x 729 between y 181 and 300.
			w.points=(new List<CCPoint>() {
					new CCPoint(799, 312),
					new CCPoint(763, 301),
					new CCPoint(763, 180),
					new CCPoint(799, 170),
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(761, 300),
					new CCPoint(737, 275),
					new CCPoint(729, 244),
					new CCPoint(735, 212),
					new CCPoint(762, 181)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(660, 337),
					new CCPoint(661, 345),
					new CCPoint(630, 353),
					new CCPoint(629, 345)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(627, 347),
					new CCPoint(629, 353),
					new CCPoint(611, 372),
					new CCPoint(604, 366)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(608, 374),
					new CCPoint(601, 396),
					new CCPoint(593, 396),
					new CCPoint(601, 371)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(601, 400),
					new CCPoint(603, 424),
					new CCPoint(595, 428),
					new CCPoint(593, 402)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(603, 429),
					new CCPoint(626, 457),
					new CCPoint(622, 463),
					new CCPoint(597, 433)
				});
			BorderList.Add(w);
			w = new Wall();
			// This triangle caps the top of the vertical bar at x 621 to 636, whose top edge is at
			// y 94.
			w.points=(new List<CCPoint>() {
					new CCPoint(635, 95),
					new CCPoint(621, 107),
					new CCPoint(621, 94)
				});
			BorderList.Add(w);
			w = new Wall();
			// The nine quads from (146,74) round to (78,145) form an arc in the lower-left corner.
			// The arc bends around the point (79,73), which is the portal's second point.
			w.points=(new List<CCPoint>() {
					new CCPoint(139, 74),
					new CCPoint(131, 42),
					new CCPoint(138, 40),
					new CCPoint(146, 74)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(129, 41),
					new CCPoint(107, 20),
					new CCPoint(113, 16),
					new CCPoint(136, 37)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(107, 19),
					new CCPoint(70, 14),
					new CCPoint(72, 7),
					new CCPoint(111, 15)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(68, 14),
					new CCPoint(39, 28),
					new CCPoint(36, 21),
					new CCPoint(72, 5)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(39, 28),
					new CCPoint(21, 54),
					new CCPoint(14, 52),
					new CCPoint(33, 22)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(20, 55),
					new CCPoint(18, 85),
					new CCPoint(11, 85),
					new CCPoint(13, 54)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(17, 87),
					new CCPoint(30, 115),
					new CCPoint(24, 117),
					new CCPoint(11, 91)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(31, 114),
					new CCPoint(48, 128),
					new CCPoint(46, 134),
					new CCPoint(24, 119)
				});
			BorderList.Add(w);
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(48, 127),
					new CCPoint(78, 136),
					new CCPoint(78, 145),
					new CCPoint(46, 137)
				});
			BorderList.Add(w);
			w = new Wall();
			// This wall's first point, (179,354), is also the first point of the first laser
			// below.
			w.points=(new List<CCPoint>() {
					new CCPoint(179, 354),
					new CCPoint(177, 384),
					new CCPoint(131, 481)
				});
			BorderList.Add(w);
			w = new Wall();
			// This wall uses object-initializer syntax instead of the parenthesised form, but it
			// assigns points the same way. Its corner (12,339) lies next to the second laser's
			// start point, (14,338).
			w.points = new List<CCPoint>(){
					new CCPoint(12,339),
					new CCPoint(37,480),
					new CCPoint(7,370)
				};
			BorderList.Add(w);
			// Only the first two lasers get a CCRect argument; the two added after the SaveZone
			// use the two-point form.
			LevelObjects.Add(new Lazer(new CCPoint(179,354),new CCPoint(-1,210),new CCRect(364,351,50,50)));
			LevelObjects.Add(new Lazer(new CCPoint(14,338),new CCPoint(232,88),new CCRect(368,82,50,50)));
			Balls.Add(new Ball(new CCPoint(733,52),new CCPoint(-6,0),25,_world,1));
			// The first point, (661,406), lies inside the ring of walls on the right; the second,
			// (79,73), lies inside the lower-left arc.
			LevelObjects.Add(new Portal(new CCPoint(661,406),new CCPoint(79,73),25));
			SaveZone=new SaveZone(true,50,23,this)
				{
					Position = new CCPoint(88, 406)
				};
			// These two lasers run just beside the horizontal walls at x 470 to 569. One is at y
			// 315, below the wall starting at 328; the other is at y 172, above the wall ending at
			// 163.
			LevelObjects.Add(new Lazer(new CCPoint(475,315),new CCPoint(563,315)));
			LevelObjects.Add(new Lazer(new CCPoint(475,172),new CCPoint(564,172)));
			// This is the last wall added, after the lasers, ball, portal and SaveZone; it spans
			// the opening described for the x 234 to 247 bars.
			w = new Wall();
			w.points=(new List<CCPoint>() {
					new CCPoint(193, 267),
					new CCPoint(193, 220),
					new CCPoint(284, 220),
					new CCPoint(284, 267)
				});
			BorderList.Add(w);
			// AddAll is called after the wall, object and ball lists are complete.
			AddAll();
			Color=CCColor3B.White;
		}
		/// <summary>
		/// Each call constructs a new Level23, so no layout or trial state carries over between
		/// scenes. The level is added as the scene's child before the scene is returned.
		/// </summary>
		public static CCScene Scene (CCWindow mainWindow)
		{
			CCScene scene = new CCScene(mainWindow);
			Level23 layer = new Level23 ();
			scene.AddChild(layer);
			return scene;
		}
	}
}
