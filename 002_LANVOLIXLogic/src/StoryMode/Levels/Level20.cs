/*
 * Builds one story-mode level as a Level subclass and wraps it in a scene. The constructor sets
 * the trials, three sprite layers with two tube decorations, statistics, a save zone, one ball,
 * three Lazer objects and a long run of polygon walls. It then calls AddAll() once everything is
 * in place. Scene creates a fresh Level20 for a given window and returns it inside a new CCScene,
 * so every call builds the whole layout again.
 */
using CocosSharp;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Walls;
using System.Collections.Generic;


namespace LANVOLIX.Logic.StoryMode.Levels
{
    /// <summary>
    /// All of the level's layout is hard-coded in the constructor; the class adds no fields of its
    /// own and fills members inherited from Level.
    /// </summary>
    internal class Level20 : Level
    {
        /// <summary>
        /// Each call builds a complete, independent copy of the layout, because every sprite, wall
        /// and level object is created here rather than shared.
        /// </summary>
        public Level20() : base(false)
        {
            // Three trials go into one Trials object assigned to Achive; each trial also receives
            // this level instance as its last argument.
            Achive = new Trials(new LineLengthTrial(150f, 1.0, 3000, this), new TotalLineLengthTrial(900f, 12, 500, this), new TimeTrial(40f, 8.0, 500, this));
            // AnchorLowerLeft makes a sprite's Position refer to its bottom-left corner rather
            // than its centre. The three layer sprites therefore line up with the
            // bottom-left-based coordinates used by the walls below.
            bgSkin1 = new CCSprite("levels/20-1")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft
            };
            bgSkin2 = new CCSprite("levels/20-2")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft
            };
            wallsSprite = new CCSprite("levels/20-3")
            {
                AnchorPoint = CCPoint.AnchorLowerLeft
            };
            // The tubes are children of wallsSprite, so they move, scale and show with it, and are
            // placed in its local coordinates. The z-order of 3 draws them above any sibling child
            // with a lower order.
            wallsSprite.AddChild(new CCSprite("images/LevelObjects/Tube")
            {
                Position = new CCPoint(643f, 275f),
                Rotation = 14f
            }, 3);
            // ScaleY = -1 flips this tube vertically before its rotation of -74 degrees is
            // applied, so it is a mirrored copy of the first tube, not just a rotated one.
            wallsSprite.AddChild(new CCSprite("images/LevelObjects/Tube")
            {
                Position = new CCPoint(358f, 279f),
                ScaleY = -1f,
                Rotation = -74f
            }, 3);
            Statistics = new SMLevelStatistics(new int[]
            {
                2,
                4,
                9
            }, new int[0]);
            // The tag is set to 19 while the class is Level20; anything that looks levels up by
            // tag sees 19.
            LevelTag = 19;
            // The object initializer sets Position after the SaveZone constructor has already
            // received this level.
            SaveZone = new SaveZone(true, 50, 20, this)
            {
                Position = new CCPoint(733f, 405f)
            };
            // This is the level's only ball, and it is built with the inherited _world, so _world
            // must already be set by the base constructor at this point.
            Balls.Add(new Ball(new CCPoint(58f, 365f), new CCPoint(7f, 7f), 25, _world, 1));
            // One local variable is reused for every wall. A new Wall is created before each point
            // list is assigned, so every BorderList entry is a separate object. Reassigning points
            // on the same instance would instead change walls already added.
            Wall wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (92f, 474f),
                new CCPoint (99f, 457f),
				new CCPoint (152f, 406f),
				new CCPoint (170f, 396f),
				new CCPoint (177f, 430f),
				new CCPoint (162f, 480f)
			};
            BorderList.Add(wall);
            // The first two lasers also take a CCRect of 50 by 50; the third at 63 is built with
            // only its two points.
            this.LevelObjects.Add(new Lazer(new CCPoint(211f, 177f), new CCPoint(239f, 482f), new CCRect(62f, 73f, 50f, 50f)));
            this.LevelObjects.Add(new Lazer(new CCPoint(482f, 390f), new CCPoint(413f, 36f), new CCRect(304f, 31f, 50f, 50f)));
            this.LevelObjects.Add(new Lazer(new CCPoint(709f, 80f), new CCPoint(774f, 111f)));
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (687f, 69f),
				new CCPoint (592f, 31f),
				new CCPoint (689f, 24f),
				new CCPoint (727f, 68f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (801f, 153f),
				new CCPoint (782f, 107f),
				new CCPoint (800f, 70f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (591f, 30f),
				new CCPoint (530f, 20f),
				new CCPoint (506f, 2f),
				new CCPoint (678f, 2f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (506f, 233f),
				new CCPoint (522f, 244f),
				new CCPoint (510f, 267f),
				new CCPoint (489f, 261f),
				new CCPoint (487f, 249f),
				new CCPoint (497f, 232f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (618f, 284f),
				new CCPoint (603f, 224f),
				new CCPoint (610f, 206f),
                new CCPoint (638f, 197f),
				new CCPoint (657f, 211f),
				new CCPoint (685f, 328f)
			};
            BorderList.Add(wall);
            wall = new Wall();

            // Each wall is an ordered list of vertices. Several walls share or nearly share
            // vertices with a neighbour, for example (684, 328) here and (685, 328) in the wall
            // before it.
            wall.points = new List<CCPoint>
			{
				new CCPoint (516f, 363f),
				new CCPoint (530f, 347f),
				new CCPoint (590f, 332f),
                new CCPoint (676f, 347f),
				new CCPoint (535f, 382f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (684f, 328f),
				new CCPoint (678f, 346f),
				new CCPoint (589f, 332f),
				new CCPoint (617f, 283f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (750f, 169f),
				new CCPoint (768f, 179f),
				new CCPoint (797f, 301f),
				new CCPoint (780f, 321f),
                new CCPoint (765f, 307f),
				new CCPoint (734f, 191f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (315f, 418f),
				new CCPoint (327f, 403f),
				new CCPoint (447f, 371f),
                new CCPoint (493f, 399f),
				new CCPoint (331f, 437f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (467f, 385f),
				new CCPoint (494f, 351f),
				new CCPoint (536f, 384f),
				new CCPoint (490f, 481f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (406f, 422f),
				new CCPoint (421f, 478f),
				new CCPoint (408f, 480f),
				new CCPoint (395f, 425f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (469f, 2f),
				new CCPoint (394f, 128f),
                new CCPoint (370f, 126f),
				new CCPoint (404f, 31f),
				new CCPoint (416f, 1f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (391f, 39f),
				new CCPoint (340f, 22f),
				new CCPoint (416f, 0f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (340f, 19f),
				new CCPoint (258f, 31f),
				new CCPoint (302f, 3f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (256f, 32f),
				new CCPoint (225f, 76f),
                new CCPoint (220f, 4f),
				new CCPoint (253f, 6f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (194f, 215f),
				new CCPoint (176f, 139f),
				new CCPoint (224f, 134f),
				new CCPoint (215f, 194f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (152f, 140f),
				new CCPoint (140f, 4f),
				new CCPoint (219f, 4f),
				new CCPoint (227f, 133f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (141f, 44f),
				new CCPoint (91f, 17f),
				new CCPoint (139f, 3f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (93f, 19f),
                new CCPoint (31f, 35f),
                new CCPoint (29f, 2f),
                new CCPoint (99f, 2f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            // Vertices at x = -1 and -2 put this wall and the next one slightly past the left
            // edge, so the outline reaches beyond x = 0.
            wall.points = new List<CCPoint>
			{
				new CCPoint (32f, 34f),
				new CCPoint (-1f, 90f),
				new CCPoint (-1f, 2f),
				new CCPoint (28f, 2f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (-1f, 219f),
				new CCPoint (44f, 269f),
				new CCPoint (46f, 303f),
				new CCPoint (-2f, 351f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (268f, 156f),
				new CCPoint (282f, 170f),
				new CCPoint (271f, 192f),
				new CCPoint (249f, 184f),
				new CCPoint (247f, 174f),
				new CCPoint (257f, 158f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (395f, 127f),
                new CCPoint (436f, 275f),
                new CCPoint (379f, 206f),
                new CCPoint (363f, 145f),
				new CCPoint (369f, 129f)
			};
            BorderList.Add(wall);
            // This wall and the next share the vertices (423, 291) and (436, 275), and nearly
            // share (351, 256) and (351, 255). The two polygons meet along a common edge.
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
                new CCPoint (423f, 291f),
                new CCPoint (307f, 324f),
                new CCPoint (287f, 316f),
                new CCPoint (280f, 286f),
                new CCPoint (289f, 273f),
				new CCPoint (351f, 256f)
			};
            BorderList.Add(wall);
            wall = new Wall();
            wall.points = new List<CCPoint>
			{
				new CCPoint (423f, 291f),
				new CCPoint (351f, 255f),
				new CCPoint (379f, 206f),
				new CCPoint (436f, 275f)
			};
            BorderList.Add(wall);
            // Called last, after Balls, BorderList and LevelObjects hold every entry this
            // constructor adds.
            AddAll();
        }

        /// <summary>
        /// Makes a new scene and a new level layer on each call, attaches the layer as a child, and
        /// returns the scene for the caller to run.
        /// </summary>
        public static CCScene Scene(CCWindow mainWindow)
        {
            var scene = new CCScene(mainWindow);
            var layer = new Level20();
            scene.AddChild(layer);
            return scene;
        }

    }
}
