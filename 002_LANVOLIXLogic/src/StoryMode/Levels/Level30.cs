/*
 * Builds the story level tagged 29. The constructor loads three sprites, defines solid polygons in
 * BorderList, and places one ball, a save zone, two Turel objects and two Portal objects. It calls
 * AddAll only once every list is filled. Scene wraps a fresh instance in a new CCScene.
 */
using Microsoft.Xna.Framework;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.StoryMode.Levels;
using CocosSharp;
using System.Collections.Generic;
using LANVOLIX.Logic.Walls;

namespace LANVOLIX.Logic.StoryMode.Levels
{
	internal class Level30: Level
	{
		public Level30():base(false)
		{
			// Each sprite is anchored at its lower-left corner instead of CocosSharp's default
			// center anchor.
			bgSkin1 = new CCSprite("levels/30-1");
			bgSkin1.AnchorPoint = CCPoint.AnchorLowerLeft;
			bgSkin2 = new CCSprite("levels/30-2");
			bgSkin2.AnchorPoint = CCPoint.AnchorLowerLeft;
			wallsSprite = new CCSprite("levels/30-3");
			wallsSprite.AnchorPoint = CCPoint.AnchorLowerLeft;
			// The first array holds three ascending values, 2, 4 and 9, and the second is empty;
			// Level31 passes the same values.
			Statistics = new SMLevelStatistics(new int[3]{ 2, 4, 9}, new int[0] { });
			// LevelTag is one less than the class number, while the SaveZone below receives 30.
			LevelTag = 29;

			// Each Wall is a polygon listed vertex by vertex; this eight-point one outlines a
			// block spanning x 386 to 501 and y 193 to 306.
			Wall w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(398, 193),
				new CCPoint(495, 199),
				new CCPoint(501, 206),
				new CCPoint(495, 300),
				new CCPoint(491, 306),
				new CCPoint(390, 300),
				new CCPoint(386, 295),
				new CCPoint(391, 199),
			};
			BorderList.Add(w);

			// This wall and the next two stack into a thin column near x 140 to 210 that runs from
			// y 0 up to y 480, with a wider piece between y 289 and 352.
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(186, 0),
				new CCPoint(210, 1),
				new CCPoint(200,295),
				new CCPoint(178,292),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(144,289),
				new CCPoint(207,294),
				new CCPoint(202,352),
				new CCPoint(140,349),
			};
			BorderList.Add(w);
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(182,352),
				new CCPoint(175,480),
				new CCPoint(149,480),
				new CCPoint(149,350),
			};
			BorderList.Add(w);
			// A horizontal bar from x 202 to 346 juts right from that column at about y 314 to
			// 341.
			w = new Wall();
			w.points = new List<CCPoint>
			{ 
				new CCPoint(206,314),
				new CCPoint(346,318),
				new CCPoint(345,341),
				new CCPoint(202,332),
			};
			BorderList.Add(w);
			Balls.Add(new Ball(new CCPoint(61, 404), new CCPoint(6, 0), 25, _world, 2));


			SaveZone = new SaveZone(true, 50, 30,this);
			SaveZone.Position = new CCPoint(745, 122);
			LevelObjects.Add(new Turel(new CCPoint(249, 238), 249, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
			LevelObjects.Add(new Turel(new CCPoint(636, 260), 248, this, GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer));
			LevelObjects.Add(new Portal(new CCPoint(114, 88), new CCPoint(266, 389), 25));
			LevelObjects.Add(new Portal(new CCPoint(284, 91), new CCPoint(732, 416), 25));




			// Runs after all walls, the ball and the level objects have been added.
			AddAll();
			Color = CCColor3B.White;
		}
		/// <summary>
		/// Each call constructs a new Level30 and makes it the scene's only child, so no level
		/// state is shared between scenes.
		/// </summary>
		public static CCScene Scene(CCWindow mainWindow)
		{
			CCScene scene = new CCScene(mainWindow);
			Level30 layer = new Level30();
			scene.AddChild(layer);
			return scene;
		}
	}
}
