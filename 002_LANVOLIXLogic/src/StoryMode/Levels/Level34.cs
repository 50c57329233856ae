/*
 * Builds story level 34 as a drawing layer. The constructor sets the backdrop sprites and
 * statistics, then fills the level's lists: wall polygons, lasers, two balls and a save zone. Only
 * after every list is filled does it call AddAll and set the colour. The static Scene method wraps
 * a fresh instance in a CCScene for a given window.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using LANVOLIX.Logic;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.StoryMode;
using CocosSharp;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    internal class Level34 : Level
    {
        public Level34()
            : base(false)
        {
            // bgSkin1, bgSkin2 and wallsSprite all anchor at their lower-left corner, so each
            // image's origin lines up with the (0, 0) that the wall and object coordinates below
            // are measured from.
            bgSkin1 = new CCSprite("levels/34-1") { AnchorPoint = CCPoint.AnchorLowerLeft };
            bgSkin2 = new CCSprite("levels/34-2") { AnchorPoint = CCPoint.AnchorLowerLeft };
            var mech = new CCSprite("images/Mech5") { Position = new CCPoint(400, 240) };
            // CCRotateBy(1, 360) turns the sprite one full circle per second, and CCRepeatForever
            // keeps it turning for as long as the sprite lives.
            mech.RunAction(new CCRepeatForever(new CCRotateBy(1, 360)));
            wallsSprite = new CCSprite("levels/34-3") 
            {
                AnchorPoint = CCPoint.AnchorLowerLeft
            };
            // A z-order of -1 draws the spinning mech behind the walls image. (400, 240) is the
            // middle of the roughly 800 by 480 range the wall points cover.
            wallsSprite.AddChild(mech, -1);
            // This static overlay shares the spinning sprite's position and z-order. Because it is
            // added later, it draws on top of the spinning one.
            wallsSprite.AddChild(new CCSprite("images/Mech4") { Position = new CCPoint(400, 240) }, -1);

            Statistics = new SMLevelStatistics(starsDeathes: new int[] { 2, 4, 9 },
                                               timeDeathes: new int[] { });
            // LevelTag is one less than the class number here, and the same holds in Level35 (34)
            // and Level36 (35).
            LevelTag = 33;

            Wall wall = new Wall();
            //Т1
            wall.points = new List<CCPoint> { new CCPoint(471, 268), new CCPoint(802, 467) , 
                                              new CCPoint(789, 486), new CCPoint(459, 289)};
            // Each Wall is a closed outline given by its points list. Every outline in this level
            // has four corners except Л2.
            BorderList.Add(wall);
            //Т2
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(538, 405), new CCPoint(616, 286) ,
                                              new CCPoint(633, 297), new CCPoint(554, 417)};
            BorderList.Add(wall);
            //Л1
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(21, 2), new CCPoint(78, 32), 
                                              new CCPoint(66, 54), new CCPoint(-3, 12)};
            // The corner at (-3, 12) lies just past the left edge at x = 0.
            BorderList.Add(wall);
            //Л2
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(145, 8), new CCPoint(180, 43) , 
                                              new CCPoint(183, 91)};
            // Л2 has only three points, so this wall is a triangle.
            BorderList.Add(wall);
            //Л3
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(174, 89), new CCPoint(341, 189) ,
                                              new CCPoint(329, 213), new CCPoint(160, 109)};
            BorderList.Add(wall);
            //Л4
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(447, 107), new CCPoint(490, 212),
                                              new CCPoint(473, 219), new CCPoint(430, 115)};
            BorderList.Add(wall);
            //Л5
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(324, 262), new CCPoint(368, 367),
                                              new CCPoint(352, 373), new CCPoint(307, 270)};
            BorderList.Add(wall);
            //Л6
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(452, 165), new CCPoint(468, 272),
                                              new CCPoint(458, 290), new CCPoint(356, 204)};
            BorderList.Add(wall);
            //Л7
            wall = new Wall();
            wall.points = new List<CCPoint> { new CCPoint(340, 191), new CCPoint(444, 279),
                                              new CCPoint(350, 318), new CCPoint(332, 207)};
            BorderList.Add(wall);

            // Only the first two lasers get a third argument, a 50 by 50 rectangle. The other four
            // take just two endpoints.
            LevelObjects.Add(new Lazer(new CCPoint(487, 230), new CCPoint(799, 97), new CCRect(244, 317, 50, 50)));
            // The endpoint x of -1 puts this beam's far end one unit beyond the left edge.
            LevelObjects.Add(new Lazer(new CCPoint(311, 256), new CCPoint(-1, 388), new CCRect(519, 105, 50, 50)));
            LevelObjects.Add(new Lazer(new CCPoint(499, 203), new CCPoint(460, 108)));
            LevelObjects.Add(new Lazer(new CCPoint(327, 162), new CCPoint(240, 110)));
            LevelObjects.Add(new Lazer(new CCPoint(302, 211), new CCPoint(215, 158)));
            LevelObjects.Add(new Lazer(new CCPoint(340, 374), new CCPoint(299, 279)));

            // The two balls start with opposite vectors, (5, 3) and (-5, -3). Both get 25 and the
            // same _world.
            Balls.Add(new Ball(new CCPoint(680, 339), new CCPoint(5, 3), 25, _world));
            Balls.Add(new Ball(new CCPoint(595, 427), new CCPoint(-5, -3), 25, _world));
            // The SaveZone's third argument equals the level number in each of these classes (34,
            // 35, 36).
            SaveZone = new SaveZone(true, 50, 34, this) { Position = new CCPoint(119, 74)};
            // AddAll runs only after the borders, objects, balls and save zone are all assigned.
            AddAll();
            Color = CCColor3B.White;
        }

        public static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            // Every call builds a new Level34, so each scene gets its own walls, balls and
            // objects.
            Level34 layer = new Level34();

            scene.AddChild(layer);
            return scene;
        }
    }
}
