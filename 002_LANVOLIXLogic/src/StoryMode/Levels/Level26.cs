/*
 * Level26 builds one fixed story-mode level entirely in its constructor: it sets the trials,
 * background and wall sprites, statistics, a save zone, one ball and one laser object, then adds
 * polygon walls to BorderList. AddAll is called only after the last wall is added. The static
 * Scene method creates a new Level26 and places it in a fresh CCScene for the given window.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic;
using LANVOLIX;
using CocosSharp;
namespace LANVOLIX.Logic.StoryMode.Levels
{
    /// <summary>
    /// Has no state of its own; all content is assigned to members inherited from Level.
    /// </summary>
    class Level26 : Level
    {
        public Level26()
            : base(false)
        {
			// Achive gets three trials, each built with a reference to this level; TakeStuff also
			// gets the point (745, 260) in level coordinates.
			Achive = new Trials(
				new TakeStuff(this,new CCPoint(745,260)),
				new LineLengthTrial(150,1d,500,this),
				new TotalLineLengthTrial (800,1,2500, this)			);
			
			// AnchorLowerLeft makes a sprite's position refer to its bottom-left corner, so with
			// the default position the images line up with the level coordinates used by the wall
			// points below.
			bgSkin1 = new CCSprite("levels/26-1") {AnchorPoint = CCPoint.AnchorLowerLeft};bgSkin2 = new CCSprite("levels/26-2") {AnchorPoint = CCPoint.AnchorLowerLeft};
			wallsSprite = new CCSprite("levels/26-3") {AnchorPoint = CCPoint.AnchorLowerLeft};
			// Statistics is built from a three-entry int array and an empty int array.
			Statistics = new SMLevelStatistics(new int[]{2,4,9},new int[]{});
			LevelTag = 25;
			// The position is set in an object initializer, so it is applied after the SaveZone
			// constructor has run.
			SaveZone = new SaveZone(true,50,26,this) { Position = new CCPoint(565f, 398f)};
			
			// The ball is given _world, a member inherited from Level. The Lazer receives two
			// points and a 50 by 50 rectangle whose corner is at (154, 49).
			Balls.Add(new Ball(new CCPoint(71f, 408f),new CCPoint(9f, 0f),25,_world,2));LevelObjects.Add(
 new Lazer(new CCPoint(525f, 297f),new CCPoint(800f, 289f),new CCRect(154f, 49f, 50f, 50f)));

// One variable is reused for every wall. Each block must start with new Wall(), because assigning
// points to the same object again would replace the outline of a wall already in BorderList.
Wall wall = new Wall();
wall.points = new List<CCPoint>()
				{
					new CCPoint(696f, 319f),
					new CCPoint(718f, 244f),
					new CCPoint(729f, 323f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(679f, 317f),
					new CCPoint(758f, 329f),
					new CCPoint(742f, 479f),
					new CCPoint(663f, 474f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(485f, 270f),
					new CCPoint(563f, 276f),
					new CCPoint(563f, 280f),
					new CCPoint(489f, 302f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(220f, 275f),
					new CCPoint(334f, 258f),
					new CCPoint(467f, 252f),
					new CCPoint(488f, 270f),
					new CCPoint(488f, 329f)
				};
				BorderList.Add(wall);
// Starts at (488, 329), the last point of the previous wall, so the two outlines meet at that
// corner.
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(488f, 329f),
					new CCPoint(223f, 346f),
					new CCPoint(213f, 287f),
					new CCPoint(223f, 275f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(298f, 342f),
					new CCPoint(297f, 358f),
					new CCPoint(244f, 369f),
					new CCPoint(235f, 347f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(276f, 361f),
					new CCPoint(301f, 482f),
					new CCPoint(288f, 483f),
					new CCPoint(266f, 363f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(66f, 460f),
					new CCPoint(91f, 449f),
					new CCPoint(196f, 461f),
					new CCPoint(70f, 467f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(257f, 461f),
					new CCPoint(256f, 475f),
					new CCPoint(136f, 468f),
					new CCPoint(183f, 459f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				// Points such as (-2, 465) lie slightly below x = 0, so this outline reaches past
				// the left edge of the coordinate space.
				wall.points = new List<CCPoint>()
				{
					new CCPoint(43f, 376f),
					new CCPoint(43f, 442f),
					new CCPoint(-2f, 465f),
					new CCPoint(0f, 364f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(31f, 222f),
					new CCPoint(22f, 368f),
					new CCPoint(-1f, 363f),
					new CCPoint(0f, 214f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(87f, 46f),
					new CCPoint(130f, 125f),
					new CCPoint(11f, 187f),
					new CCPoint(8f, 90f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(31f, 210f),
					new CCPoint(118f, 171f),
					new CCPoint(116f, 182f),
					new CCPoint(25f, 218f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(116f, 172f),
					new CCPoint(265f, 159f),
					new CCPoint(264f, 166f),
					new CCPoint(117f, 180f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(253f, 150f),
					new CCPoint(419f, 148f),
					new CCPoint(420f, 157f),
					new CCPoint(253f, 157f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(421f, 149f),
					new CCPoint(441f, 138f),
					new CCPoint(444f, 147f),
					new CCPoint(421f, 157f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				wall.points = new List<CCPoint>()
				{
					new CCPoint(13f, 38f),
					new CCPoint(85f, 5f),
					new CCPoint(84f, 14f),
					new CCPoint(17f, 45f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				// The point (161, -4) lies below y = 0.
				wall.points = new List<CCPoint>()
				{
					new CCPoint(83f, 6f),
					new CCPoint(161f, -4f),
					new CCPoint(159f, 2f),
					new CCPoint(84f, 13f)
				};
				BorderList.Add(wall);
wall = new Wall(); 
				// This outline runs from just below y = 0 near x = 700 up to (802, 110).
				wall.points = new List<CCPoint>()
				{
					new CCPoint(720f, -1f),
					new CCPoint(802f, 82f),
					new CCPoint(802f, 110f),
					new CCPoint(685f, -5f)
				};
				// AddAll runs only after every wall above has been added to BorderList.
				BorderList.Add(wall);AddAll();
        }

        /// <summary>
        /// Each call creates a new Level26, so nothing carries over from an earlier scene; the
        /// level is added as the scene's only child.
        /// </summary>
        public  static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            var layer = new Level26();
            scene.AddChild(layer);
            return scene;
        }
    }
}
