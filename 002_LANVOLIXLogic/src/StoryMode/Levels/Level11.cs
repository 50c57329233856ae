/*
 * Builds story level 11 in its constructor. The base Level is created with false, then the
 * constructor fills inherited state: three trials, two background sprites and a wall sprite,
 * statistics, one ball, a save zone, three lasers and twenty-two wall polygons. AddAll is called
 * only after all of these are set, and two audio nodes are attached as children last. The static
 * Scene helper wraps a newly constructed instance in a CCScene, so each call starts from freshly
 * built state.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.LevelObjects;

namespace LANVOLIX.Logic.StoryMode.Levels
{
	class Level11 : Level
	{

		public Level11 () : base (false)
		{
			// The three trial objects are built first, before any ball, level object or wall is
			// added here, and each one receives a reference to this level.
			Achive = new Trials (new TimeTrial (15, 3.0, 500, this), new TouchesWithLineTrial (7, 4.0, 500, this), new LineLengthTrial (150, 1.0, 1000, this));
			// All three sprites use the lower-left anchor, so a sprite's position places the
			// image's lower-left corner rather than its centre.
			bgSkin1 = new CCSprite ("levels/11-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
			bgSkin2 = new CCSprite ("levels/11-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
			wallsSprite = new CCSprite ("levels/11-3") { AnchorPoint = CCPoint.AnchorLowerLeft };
			Statistics = new SMLevelStatistics (new int[] { 2, 4, 9 }, new int[] { });
			LevelTag = 10;
			// The single ball starts at (169, 89) with the second point (-4, 4). _world is the
			// field inherited from Level and is passed through as is.
			Balls.Add (new Ball (new CCPoint (169.0f, 89.0f), new CCPoint (-4.0f, 4.0f), 25, _world, 1));
			SaveZone = new SaveZone (11, this) { Position = new CCPoint (711.0f, 367.0f) };
			// Each laser is defined by two end points. The third one runs from (542, 451) leftward
			// to (455, 476).
			LevelObjects.Add (new Lazer (new CCPoint (428, 42), new CCPoint (655, 40)));
			LevelObjects.Add (new Lazer (new CCPoint (176.0f, 453.0f), new CCPoint (411.0f, 460.0f)));
			LevelObjects.Add (new Lazer (new CCPoint (542.0f, 451.0f), new CCPoint (455.0f, 476)));
			// One variable is reused for every wall. Reassigning it does not affect walls already
			// added, because BorderList.Add has stored each one before the next assignment.
			Wall wall;

			// Each wall is a polygon given by its vertices in order. This one and the next meet
			// along the edge near (586, 340) to (642, 360), with matching vertices one or two
			// units apart.
			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(604.0f, 289.0f), 
					new CCPoint(660.0f, 311.0f), 
					new CCPoint(642.0f, 360.0f), 
					new CCPoint(586.0f, 340.0f)
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(586.0f, 342.0f), 
					new CCPoint(642.0f, 361.0f), 
					new CCPoint(660.0f, 445.0f), 
					new CCPoint(583.0f, 380.0f)
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(572.0f, 402.0f), 
					new CCPoint(602.0f, 395.0f), 
					new CCPoint(619.0f, 446.0f), 
					new CCPoint(586.0f, 454.0f)
				} };
			BorderList.Add (wall);

			// The trailing comma after the last point is legal in a collection initializer and
			// adds no element, so this wall still has four vertices.
			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(799.0f, 289.0f), 
					new CCPoint(798.0f, 358.0f), 
					new CCPoint(783.0f, 358.0f), 
					new CCPoint(784.0f, 304.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(701.0f, 119.0f), 
					new CCPoint(710.0f, 86.0f), 
					new CCPoint(798.0f, 137.0f), 
					new CCPoint(773.0f, 160.0f),
				} };
			BorderList.Add (wall);

			// Three-point walls are triangles. Every wall in this level has either three or four
			// vertices.
			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(695.0f, 48.0f), 
					new CCPoint(724.0f, 40.0f), 
					new CCPoint(707.0f, 93.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(668.0f, 45.0f), 
					new CCPoint(682.0f, 16.0f), 
					new CCPoint(694.0f, 49.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(317.0f, 156.0f), 
					new CCPoint(382.0f, 120.0f), 
					new CCPoint(416.0f, 185.0f), 
					new CCPoint(347.0f, 219.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(349.0f, 221.0f), 
					new CCPoint(413.0f, 187.0f), 
					new CCPoint(432.0f, 257.0f), 
					new CCPoint(362.0f, 266.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(307.0f, 82.0f), 
					new CCPoint(393.0f, 52.0f), 
					new CCPoint(378.0f, 97.0f), 
					new CCPoint(323.0f, 131.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(173.0f, 34.0f), 
					new CCPoint(194.0f, 4.0f), 
					new CCPoint(257.0f, 64.0f), 
					new CCPoint(226.0f, 90.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(431.0f, 2.0f), 
					new CCPoint(430.0f, 28.0f), 
					new CCPoint(401.0f, 51.0f), 
					new CCPoint(367.0f, 53.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(328.0f, 58.0f), 
					new CCPoint(293.0f, 55.0f), 
					new CCPoint(347.0f, 31.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(291.0f, 58.0f), 
					new CCPoint(258.0f, 84.0f), 
					new CCPoint(239.0f, 82.0f), 
					new CCPoint(285.0f, 40.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(124.0f, 3.0f), 
					new CCPoint(54.0f, 48.0f), 
					new CCPoint(23.0f, 6.0f),
				} };
			BorderList.Add (wall);

			// A few vertices lie at x = -2, just left of x = 0. Otherwise the coordinates in this
			// level span roughly 2 to 800 horizontally and 2 to 482 vertically.
			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(42.0f, 57.0f), 
					new CCPoint(18.0f, 141.0f), 
					new CCPoint(-2.0f, 80.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(21.0f, 158.0f), 
					new CCPoint(111.0f, 245.0f), 
					new CCPoint(112.0f, 294.0f), 
					new CCPoint(-2.0f, 188.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(112.0f, 295.0f), 
					new CCPoint(76.0f, 361.0f), 
					new CCPoint(7.0f, 316.0f), 
					new CCPoint(58.0f, 248.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(77.0f, 360.0f), 
					new CCPoint(72.0f, 404.0f), 
					new CCPoint(39.0f, 390.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(72.0f, 406.0f), 
					new CCPoint(99.0f, 432.0f), 
					new CCPoint(46.0f, 439.0f), 
					new CCPoint(38.0f, 391.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(117.0f, 427.0f), 
					new CCPoint(132.0f, 478.0f), 
					new CCPoint(59.0f, 478.0f), 
					new CCPoint(48.0f, 439.0f),
				} };
			BorderList.Add (wall);

			wall = new Wall () { points = new List<CCPoint> {
					new CCPoint(125.0f, 447.0f), 
					new CCPoint(172.0f, 482.0f), 
					new CCPoint(131.0f, 481.0f),
				} };
			BorderList.Add (wall);

			// AddAll runs after the ball, save zone, lasers and every wall have been set, so it is
			// called with the complete layout in place.
			AddAll ();

			// ShakeTube is passed as a method-group delegate to the MetalScrew node.
			AddChild (new AudioManager.MetalScrew(2f, 10f, 14f, true, ShakeTube));
			// The steam node is held in a local only until it is added as a child. It receives
			// null where the screw receives ShakeTube.
			var steam = new AudioManager.Steam(7f, 5f, 7f, true, null);
			AddChild (steam);

		}

		public void ShakeTube()
		{
		}
		/// <summary>
		/// Creates a new scene for the window and adds a freshly constructed Level11 layer to it.
		/// Nothing is cached, so every call rebuilds the whole level through the constructor.
		/// </summary>
		public static CCScene Scene (CCWindow mainWindow)
		{
			var scene = new CCScene (mainWindow);
			var layer = new Level11 ();	
			scene.AddChild (layer);
			return scene;
		}


	
	}
}
