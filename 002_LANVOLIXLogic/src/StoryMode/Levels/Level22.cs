/*
 * Builds one story-mode level as a CocosSharp layer whose whole setup happens in the constructor.
 * The constructor picks the level's trials and statistics, then loads three sprites anchored at
 * their lower-left corners and gives two of them dust effects. It then fills BorderList with
 * polygon walls, adds one ball, a save zone, a turret and a laser, and only after all of that
 * calls AddAll and sets the colour. The static Scene method wraps a fresh instance in a CCScene,
 * so each call builds a new, independent copy of the level.
 */
using System.Collections.Generic;
using CocosSharp;

namespace LANVOLIX.Logic.StoryMode.Levels
{
	/// <summary>
	/// Carries no fields or overrides of its own; every setting is written into members of Level
	/// from the constructor.
	/// </summary>
	class Level22 : Level
	{
		/// <summary>
		/// The steps run in a set order: the trials, sprites and statistics come first, then the
		/// walls, ball and level objects, and AddAll is called only once every collection has been
		/// filled.
		/// </summary>
		public Level22() : base(false)
		{
			// Three trials go into one Trials object, and each gets this level as its last
			// argument.
			Achive = new Trials(new TimeTrial(20, 1, 500, this), new TouchesWithWallTrial(15, 2, 1000, this), new TotalLineLengthTrial(800, 1, 2500, this));

			// With AnchorLowerLeft, a sprite's Position refers to its bottom-left corner rather
			// than its centre, so each texture lines up from the corner when it is placed.
			bgSkin1 = new CCSprite("levels/22-1")
					  {
						  AnchorPoint = CCPoint.AnchorLowerLeft
					  };
			bgSkin2 = new CCSprite("levels/22-2")
					  {
						  AnchorPoint = CCPoint.AnchorLowerLeft
					  };
			// The walls texture is separate from the collision data below: the polygons in
			// BorderList are typed in by hand and are not derived from this sprite.
			wallsSprite = new CCSprite("levels/22-3")
						  {
							  AnchorPoint = CCPoint.AnchorLowerLeft
						  };

			// In CocosSharp, a child with a positive z-order is drawn after its parent and a
			// negative one before it. So this dust draws over bgSkin2, while the dust added to
			// bgSkin1 draws behind that sprite.
			bgSkin2.AddChild(new Effects.Dust(2), 1);
			bgSkin1.AddChild(new Effects.Dust(1), -1);

			// The second argument is an empty array rather than null.
			Statistics = new SMLevelStatistics(new[] { 2, 4, 9 }, new int[0]);
			LevelTag = 21;
			// Each wall is one polygon given as a list of points in level coordinates. Most walls
			// here have three or four points, and one has five.
			var border = new Walls.Wall
						 {
							 points =
								 new List<CCPoint>
								 {
									 new CCPoint(686, 479),
									 new CCPoint(686, 470),
									 new CCPoint(774, 470),
									 new CCPoint(774, 479)
								 }
						 };
			// Every wall is added to BorderList as soon as it is built, so the border variable can
			// be reused for the next polygon without affecting the earlier ones.
			BorderList.Add(border);
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(692, 351),
								 new CCPoint(692, 329),
								 new CCPoint(799, 329),
								 new CCPoint(799, 351)
							 }
					 };
			BorderList.Add(border);
			// This wall ends at (627, 172), and the next one starts at that same point.
			// Consecutive pieces like these meet exactly, so moving a shared point means editing
			// both walls.
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(666, 162),
								 new CCPoint(666, 169),
								 new CCPoint(632, 178),
								 new CCPoint(627, 172)
							 }
					 };
			BorderList.Add(border);

			// This piece shares (627, 172) with the previous wall and (595, 199) with the next, so
			// the three form one unbroken strip.
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(627, 172),
								 new CCPoint(628, 179),
								 new CCPoint(603, 201),
								 new CCPoint(595, 199)
							 }
					 };
			BorderList.Add(border);
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(595, 199),
								 new CCPoint(601, 205),
								 new CCPoint(582, 251),
								 new CCPoint(583, 230)
							 }
					 };
			BorderList.Add(border);
			// This is the only five-point wall. It starts at (580, 243), which is not the last
			// point of the previous wall, (583, 230).
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(580, 243),
								 new CCPoint(661, 333),
								 new CCPoint(625, 324),
								 new CCPoint(594, 298),
								 new CCPoint(584, 273)
							 }
					 };
			BorderList.Add(border);
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(606, 358),
								 new CCPoint(667, 346),
								 new CCPoint(668, 354),
								 new CCPoint(608, 364)
							 }
					 };
			BorderList.Add(border);
			// This is a three-point wall, a single triangle placed near the middle-right of the
			// level.
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(745, 250),
								 new CCPoint(792, 252),
								 new CCPoint(735, 290)
							 }
					 };
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(677, 369),
						 new CCPoint(665, 355),
						 new CCPoint(691, 343),
						 new CCPoint(693, 355)
					 }
			};
			BorderList.Add(border);
			// From here to the wall ending at (759, 466), consecutive triangles along x ≈ 760–802
			// mostly start within a few units of where the previous one ended. For example, one
			// ends at (789, 392) and the next starts at (789, 396).
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(759, 355),
								 new CCPoint(800, 353),
								 new CCPoint(774, 365)
							 }
					 };
			BorderList.Add(border);
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(776, 370),
								 new CCPoint(798, 375),
								 new CCPoint(789, 392)
							 }
					 };
			BorderList.Add(border);
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(789, 396),
								 new CCPoint(801, 409),
								 new CCPoint(788, 426)
							 }
					 };
			BorderList.Add(border);
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(788, 429),
								 new CCPoint(802, 463),
								 new CCPoint(777, 449)
							 }
					 };
			BorderList.Add(border);
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(778, 452),
								 new CCPoint(792, 477),
								 new CCPoint(759, 466)
							 }
					 };
			BorderList.Add(border);
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(683, 458),
								 new CCPoint(698, 470),
								 new CCPoint(687, 475),
								 new CCPoint(681, 466)
							 }
					 };
			BorderList.Add(border);
			// This run of triangles goes downward and to the left, from (766, 247) to about (568,
			// 6), with each triangle starting near the previous one's end point.
			border = new Walls.Wall
					 {
						 points =
							 new List<CCPoint>
							 {
								 new CCPoint(766, 247),
								 new CCPoint(782, 164),
								 new CCPoint(782, 224)
							 }
					 };
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(776, 177),
						 new CCPoint(757, 94),
						 new CCPoint(779, 141)
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(759, 111),
						 new CCPoint(712, 49),
						 new CCPoint(744, 75)
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(712, 56),
						 new CCPoint(653, 22),
						 new CCPoint(697, 32)
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(655, 21),
						 new CCPoint(592, 18),
						 new CCPoint(638, 7)
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(593, 19),
						 new CCPoint(524, 34),
						 new CCPoint(568, 6)
					 }
			};
			BorderList.Add(border);
			// These four-point strips continue the outline from (528, 26) up to (473, 302).
			// Several share an exact corner with their neighbour, such as (454, 100) and (448,
			// 248).
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(528, 26),
						 new CCPoint(531, 35),
						 new CCPoint(497, 59),
						 new CCPoint(493, 51),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(489, 55),
						 new CCPoint(493, 61),
						 new CCPoint(459, 102),
						 new CCPoint(454, 100),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(454, 100),
						 new CCPoint(459, 103),
						 new CCPoint(441, 149),
						 new CCPoint(435, 148),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(435, 149),
						 new CCPoint(442, 150),
						 new CCPoint(438, 205),
						 new CCPoint(432, 205),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(439, 207),
						 new CCPoint(448, 248),
						 new CCPoint(440, 248),
						 new CCPoint(432, 208),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(448, 248),
						 new CCPoint(477, 297),
						 new CCPoint(473, 302),
						 new CCPoint(442, 251),
					 }
			};
			BorderList.Add(border);
			// A separate chain begins here at (260, 347) and runs through the upper-left area to
			// (154, 241), so it is not connected to the walls before it.
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(260, 347),
						 new CCPoint(268, 347),
						 new CCPoint(256, 398),
						 new CCPoint(250, 392),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(255, 398),
						 new CCPoint(233, 428),
						 new CCPoint(228, 424),
						 new CCPoint(250, 395),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(232, 430),
						 new CCPoint(200, 452),
						 new CCPoint(197, 444),
						 new CCPoint(228, 425),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(198, 450),
						 new CCPoint(165, 461),
						 new CCPoint(165, 454),
						 new CCPoint(196, 443),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(164, 460),
						 new CCPoint(120, 456),
						 new CCPoint(120, 449),
						 new CCPoint(163, 454),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(119, 448),
						 new CCPoint(117, 455),
						 new CCPoint(76, 431),
						 new CCPoint(81, 424),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(80, 425),
						 new CCPoint(75, 427),
						 new CCPoint(48, 389),
						 new CCPoint(56, 385),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(55, 383),
						 new CCPoint(48, 384),
						 new CCPoint(42, 334),
						 new CCPoint(49, 333),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(50, 331),
						 new CCPoint(42, 328),
						 new CCPoint(60, 283),
						 new CCPoint(65, 287),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(69, 288),
						 new CCPoint(62, 283),
						 new CCPoint(96, 249),
						 new CCPoint(100, 257),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(103, 256),
						 new CCPoint(100, 248),
						 new CCPoint(153, 233),
						 new CCPoint(154, 241),
					 }
			};
			BorderList.Add(border);
			// Another separate chain starts at (188, 106) and runs down and left, then back up to
			// (106, 187).
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(188, 106),
						 new CCPoint(183, 69),
						 new CCPoint(190, 68),
						 new CCPoint(195, 105),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(182, 69),
						 new CCPoint(157, 37),
						 new CCPoint(161, 34),
						 new CCPoint(188, 67),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(154, 36),
						 new CCPoint(112, 21),
						 new CCPoint(119, 14),
						 new CCPoint(160, 31),
					 }
			};
			BorderList.Add(border);
			// These three-point walls fill the lower-left corner between (111, 22) and (31, 108).
			// The next wall picks up again at (31, 108).
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(111, 22),
						 new CCPoint(68, 34),
						 new CCPoint(88, 18),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(68, 34),
						 new CCPoint(42, 62),
						 new CCPoint(50, 39),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(41, 61),
						 new CCPoint(31, 108),
						 new CCPoint(26, 82)
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(31, 108),
						 new CCPoint(40, 141),
						 new CCPoint(33, 141),
						 new CCPoint(23, 111),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(41, 143),
						 new CCPoint(61, 162),
						 new CCPoint(54, 167),
						 new CCPoint(34, 145),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(61, 164),
						 new CCPoint(83, 176),
						 new CCPoint(81, 182),
						 new CCPoint(57, 169),
					 }
			};
			BorderList.Add(border);
			border = new Walls.Wall
			{
				points =
					new List<CCPoint>
					 {
						 new CCPoint(85, 176),
						 new CCPoint(106, 182),
						 new CCPoint(106, 187),
						 new CCPoint(83, 184),
					 }
			};
			BorderList.Add(border);


			// This is the only ball the level adds. It uses _world, the same object shared with
			// the rest of the level, and is placed at (726, 411).
			Balls.Add(new Ball(new CCPoint(726, 411), new CCPoint(0, 7), 25, _world, 1));

			// The save zone is assigned to the SaveZone property, not added to LevelObjects. Its
			// Position is set through the object initializer, which runs after its constructor has
			// already received this level.
			SaveZone = new LANVOLIX.Logic.LevelObjects.SaveZone(true, 50, 22, this)
					   {
						   Position = new CCPoint(664, 249)
					   };

			// SelectedZonePointer is read once, here, when the level is constructed, and the
			// turret receives whatever value it holds at that moment.
			LevelObjects.Add(new LANVOLIX.Logic.LevelObjects.Turel(new CCPoint(155, 348), 286, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));

			// The CCRect arguments are x, y, width and height, so this rectangle starts at (90,
			// 69) and is 50 by 50.
			LevelObjects.Add(new LANVOLIX.Logic.LevelObjects.Lazer(new CCPoint(494, 56), new CCPoint(607, 185), new CCRect(90, 69, 50, 50)));

			// This call comes after every wall, the ball and both level objects have been added,
			// so all of them are already in their collections when AddAll runs.
			AddAll();

			// The colour is set last, after AddAll.
			Color = CCColor3B.White;
		}

		/// <summary>
		/// The new modifier hides the Scene method inherited from Level. Only a call made through
		/// Level22 reaches this version; Level.Scene still runs the base method.
		/// </summary>
		public static new CCScene Scene(CCWindow mainWindow)
		{
			var scene = new CCScene(mainWindow);
			// A new layer is built on every call, which reruns the whole constructor: trials,
			// sprites, walls and objects are all created fresh rather than reused.
			var layer = new Level22();
			scene.AddChild(layer);
			return scene;
		}
	}
}
