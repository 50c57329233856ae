/*
 * Builds the eighth story level: a layer with two stacked background sprites, a wall sprite, dust
 * and a dimmed lamp, a set of polygon walls, one ball, a save zone and three lazers. All setup
 * happens in the constructor, which relies on the base Level created with false having already
 * supplied _world, BorderList, Balls, LevelObjects and the other inherited members it fills.
 * AddAll is called once the level's walls, ball, save zone and lazers exist. The two decorations
 * added afterwards go straight onto the layer with AddChild. ShakeTube animates only the first
 * background sprite, and Scene wraps a new instance in a CCScene for the window.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using CocosSharp;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.LevelObjects;
using static LANVOLIX.Logic.Effects.DinamicBackground;
using LANVOLIX.Logic.Effects;
using LANVOLIX.Logic.AudioManager;

namespace LANVOLIX.Logic.StoryMode.Levels
{
    class Level08: Level
    {
        /// <summary>
        /// Keeps the LampMig made at the end of the constructor, which is handed the lamp's Play
        /// method as a callback so it can trigger the lamp.
        /// </summary>
        LampMig mig;

        public Level08() : base(false)
        {
            // Three trials are bundled, each built with three numbers and this level; their
            // meanings live in the trial classes.
            Achive = new Trials(new TimeTrial(20, 10, 500, this), new LineLengthTrial(150, 1, 3000, this), new TouchesWithLineTrial(12, 25, 500, this));
           bgSkin1 = new CCSprite("levels/8-1"){AnchorPoint = CCPoint.AnchorLowerLeft };

            LevelLampLight lamp = new LevelLampLight() { Position = new CCPoint(376, 401), Scale = 1.5f};
            // Halves whatever opacity the lamp starts with, so repeated construction never
            // compounds it because each level builds a fresh lamp.
            lamp.Opacity /= 2;

            bgSkin2 = new CCSprite("levels/8-2"){AnchorPoint = CCPoint.AnchorLowerLeft };
            // Dust(2) sits at z-order 1, above bgSkin2's own texture, while Dust(1) at -1 draws
            // behind bgSkin1's texture under the usual cocos rule for negative z-orders.
            bgSkin2.AddChild(new Dust(2),1);
            bgSkin1.AddChild(new Dust(1), -1);

            wallsSprite = new CCSprite("levels/8-3"){AnchorPoint = CCPoint.AnchorLowerLeft };


            // At z-order -1 the lamp glow is drawn before bgSkin2 itself, so the second background
            // covers it where opaque.
            bgSkin2.AddChild(lamp, -1);

            Statistics = new SMLevelStatistics(new int[]{2,4,9});
            LevelTag = 7;

            // Each Wall is a closed outline given as a list of points in level coordinates; most
            // are quadrilaterals, a few have three, five or seven points.
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(34, 323), new CCPoint(72, 310), new CCPoint(83, 347), new CCPoint(47, 360) }
            });

            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(75, 318), new CCPoint(194, 333), new CCPoint(134, 347), new CCPoint(77, 346) }
            });
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(113, 322), new CCPoint(129, 314), new CCPoint(161, 309), new CCPoint(220, 303), new CCPoint(258, 310), new CCPoint(237, 320), new CCPoint(186, 335) }
            });

            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(214, 304), new CCPoint(249, 288), new CCPoint(259, 311), new CCPoint(232, 314) }
            });

            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(502, 337), new CCPoint(551, 327), new CCPoint(560, 376), new CCPoint(511, 385) }
            });

            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(543, 390), new CCPoint(542, 420), new CCPoint(512, 418), new CCPoint(513, 390) }
            });

            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(510, 421), new CCPoint(549, 434), new CCPoint(536, 471), new CCPoint(498, 459) }
            });

            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(595, 480), new CCPoint(606, 469), new CCPoint(643, 466), new CCPoint(649, 480) }
            });
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(786, 183), new CCPoint(808, 196), new CCPoint(801, 268), new CCPoint(756, 241) }
            });
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(742, 264), new CCPoint(782, 249), new CCPoint(813, 332), new CCPoint(777, 346) }
            });
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(450, 167), new CCPoint(504, 155), new CCPoint(516, 207), new CCPoint(463, 218) }
            });
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(604, 203), new CCPoint(623, 236), new CCPoint(591, 255), new CCPoint(571, 224) }
            });
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(558, 174), new CCPoint(591, 193), new CCPoint(571, 225), new CCPoint(540, 206) }
            });
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(505, 164), new CCPoint(555, 177), new CCPoint(539, 206), new CCPoint(514, 205) }
            });

            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(212, 10), new CCPoint(283, 37), new CCPoint(262, 91), new CCPoint(125, 37) }
            });

            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(279, 44), new CCPoint(289, 151), new CCPoint(177, 174), new CCPoint(118, 173) }
            });
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(287, 149), new CCPoint(294, 152), new CCPoint(286, 186), new CCPoint(234, 174) }
            });
            // This wall and the next have only three points, filling small triangular gaps between
            // the larger pieces around them.
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(278, 152), new CCPoint(253, 178), new CCPoint(164, 174) }
            });

            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(203, 174), new CCPoint(200, 181), new CCPoint(170, 170) }
            });
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(78, 176), new CCPoint(66, 82), new CCPoint(211, 97), new CCPoint(116, 175) }
            });
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(53, 124), new CCPoint(79, 177), new CCPoint(43, 207), new CCPoint(6, 159) }
            });

            // Several left-edge walls reuse each other's corners, such as (43, 207) and (31, 227),
            // and dip to x values of -5 to 0 so the chain runs flush along the border without
            // gaps.
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(43, 207), new CCPoint(31, 227), new CCPoint(1, 230), new CCPoint(-0, 153) }
            });

            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(31, 227), new CCPoint(38, 265), new CCPoint(29, 297), new CCPoint(12, 301), new CCPoint(-5, 259) }
            });
            BorderList.Add(new Wall()
            {
                points = new List<CCPoint>() { new CCPoint(11, 303), new CCPoint(20, 330), new CCPoint(0, 345), new CCPoint(-2, 269) }
            });

            // The single ball uses _world from the base class, which is already set because the
            // base constructor runs before this body.
            Balls.Add(new Ball(new CCPoint(114, 406), new CCPoint(0, -6), 25, _world, 1));

            SaveZone = new SaveZone(true, 50, 8, this) { Position = new CCPoint(411, 69) };

            // Each Lazer takes two points and its own 50 by 50 rectangle; all three are stored in
            // LevelObjects before AddAll runs.
            LevelObjects.Add(new Lazer(new CCPoint(23, 92), new CCPoint(800, 181), new CCRect(697, 242, 50, 50)));
            LevelObjects.Add(new Lazer(new CCPoint(104, 4), new CCPoint(802, 481), new CCRect(93, 190, 50, 50)));
            LevelObjects.Add(new Lazer(new CCPoint(9, 313), new CCPoint(460, 197), new CCRect(464, 376, 50, 50)));
            // Called only after all walls, the ball, the save zone and the lazers above are set;
            // the screw and LampMig come later and bypass it.
            AddAll();
            
            Color = CCColor3B.White;

            AddChild(new MetalScrew(2, 10, 14));
            mig = new LampMig(3, 10, 11, true, lamp.Play);
            AddChild(mig);
        }

        public override void OnEnter()
        {
            base.OnEnter();
        }

        public override void OnExit()
        {
            base.OnExit();
        }


        public void ShakeTube()
        {
            // Moves bgSkin1 to absolute y 2 then y -2, 0.03 s each, repeated 90 times, which is 90
            // × 0.06 = 5.4 s of shaking; because CCMoveTo targets fixed points, the final callback
            // puts the sprite back at the origin instead of leaving it at (0, -2).
            bgSkin1.RunAction(new CCSequence(new CCRepeat(new CCSequence(new CCMoveTo(0.03f, new CCPoint(0, 2)), new CCMoveTo(0.03f, new CCPoint(0, -2))), 90), new CCCallFunc(()=>bgSkin1.Position = CCPoint.Zero)));
        }


        public static CCScene Scene(CCWindow mainWindow)
        {
            // Wraps a fresh Level08 layer in its own scene, so each call starts the level from
            // scratch.
            CCScene scene = new CCScene(mainWindow);
            Level08 layer = new Level08();
            scene.AddChild(layer);
            return scene;
        }
    }
}
