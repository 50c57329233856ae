/*
 * Builds an animated mine that kills the ball on contact and moves it every frame along one of
 * three paths. It can bounce horizontally or vertically between MinPosition and MaxPosition, or
 * circle a centre point. The three constructors chain: the circle constructor works out the start
 * point on the circle and the bounded constructor overrides the default limits. Nothing moves
 * until Run schedules OnStep. Reset puts back the position, speed and angle saved at construction.
 * CheckCollision measures centre distance against the ball and hands a hit to CollisionReaction,
 * which plays the mine sound and calls the ball's Dead.
 */
using CocosSharp;
using LANVOLIX.Logic.AudioManager;

namespace LANVOLIX.Logic.LevelObjects
{
    public class HeavyMine : LevelObject
    {
        #region Private Data
        /// <summary>
        /// _startPoint is saved with _startTotalVelocity and _startAngleOfCircle so Reset can
        /// restore them; _centerOfCircle is set only by the circle constructor.
        /// </summary>
        CCPoint _startPoint,
            _centerOfCircle;
        int RadiusOfCircle; //Радиус кружка (для CCPoints.cs)
        /// <summary>
        /// AngleOfCircle is the current angle in radians on the circle path, changed on every step
        /// in RightCircle mode.
        /// </summary>
        float _startTotalVelocity,
            _startAngleOfCircle,
            AngleOfCircle;
        #endregion
        #region Public data
        // Velocity of mine
        public float TotalVelocity;

        /// <summary>
        /// Direction picks the branch OnStep runs; the circle constructor forces RightCircle, and a
        /// value with no matching case leaves the mine still.
        /// </summary>
        public Aligment Direction;
        // Position limits
        public float MaxPosition,
            MinPosition;
        Level level;
        //Size of mine
        public CCSize Size;
        public CCNode Skin;
        /// <summary>
        /// Axis-aligned box centred on the position and built from Size, not the scaled sprite: at
        /// (100, 200) with Size 40×40 it is (80, 180, 40, 40).
        /// </summary>
        public CCRect Bounds
        {
            get
            {
                return new CCRect(PositionX - Size.Width / 2, PositionY - Size.Height / 2, Size.Width, Size.Height);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Sets up position and speed, builds the look chosen by skinID, scales the node to size
        /// and sets default limits. The mine stays still until Run is called.
        /// </summary>
        public HeavyMine(CCPoint StartPoint, float totalVelocity, Aligment direction, CCSize size, int skinID, Level level)
        {
            #region Start initializations

            _startPoint = StartPoint;
            _startTotalVelocity = totalVelocity;
            Position = StartPoint;

            TotalVelocity = totalVelocity;
            Skin = new CCNode();
            this.level = level;
            #endregion

            CCSprite skin;
            // 0 is the light mine, 1 a plain sprite with no animation, and any other value the
            // dark mine with black gears.
            switch (skinID)
            {
                case 0:
                    skin = new CCSprite("images/Mine");
                    // The four gears sit above, below, right and left of the sprite's centre area
                    // at 0.16 scale, and are children of the mine sprite, so they turn with it.
                    CCSprite gear = new CCSprite("images/MainMenu/Gear")
                    {
                        Position = new CCPoint(28, 44),
                        Scale = 0.16f,
                        Color = new CCColor3B(58, 58, 60)
                    };
                    // Each gear sequence adds up to zero degrees (+20−20 here, −12+20−8 and
                    // −4+20−16 below), so a gear wobbles and comes back to its first angle on
                    // every cycle.
                    gear.RepeatForever(
                        new CCSequence(
                            new CCEaseBackOut(new CCRotateBy(0.2f, 20)),
                            new CCEaseBackOut(new CCRotateBy(0.5f, -20))
                            ));
                    skin.AddChild(gear);

                    gear = new CCSprite("images/MainMenu/Gear")
                    {
                        Position = new CCPoint(28, 12),
                        Scale = 0.16f,
                        Color = new CCColor3B(58, 58, 60)
                    };
                    gear.RepeatForever(
                        new CCSequence(
                           new CCEaseBackOut(new CCRotateBy(0.5f, -20)),
                            new CCEaseBackOut(new CCRotateBy(0.2f, 20))
                            ));
                    skin.AddChild(gear);

                    gear = new CCSprite("images/MainMenu/Gear")
                    {
                        Position = new CCPoint(44, 28),
                        Scale = 0.16f,
                        Color = new CCColor3B(58, 58, 60)
                    };
                    gear.RepeatForever(
                        new CCSequence(
                            new CCEaseBackOut(new CCRotateBy(0.3f, -12)),
                            new CCEaseBackOut(new CCRotateBy(0.2f, 20)),
                            new CCEaseBackOut(new CCRotateBy(0.2f, -8))
                        ));
                    skin.AddChild(gear);

                    gear = new CCSprite("images/MainMenu/Gear")
                    {
                        Position = new CCPoint(12, 28),
                        Scale = 0.16f,
                        Color = new CCColor3B(58, 58, 60)
                    };
                    gear.RepeatForever(
                        new CCSequence(
                            new CCEaseBackOut(new CCRotateBy(0.1f, -4)),
                            new CCEaseBackOut(new CCRotateBy(0.2f, 20)),
                            new CCEaseBackOut(new CCRotateBy(0.4f, -16))
                        ));
                    skin.AddChild(gear);

                    // Shine cycle of 1 s: fade out in 0.2 s, hold 0.5 s through a zero move, then
                    // fade in over 0.3 s.
                    gear = new CCSprite("images/Shine");
                    gear.RepeatForever(
                        new CCFadeOut(0.2f),
                        new CCMoveBy(0.5f, CCPoint.Zero),
                        new CCFadeIn(0.3f)
                        );
                    // Shine and head are added to the mine node, not to Skin, so the slow Skin
                    // turn started by Run does not spin them, and z 1 draws them above it.
                    AddChild(gear, 1);

                    gear = new CCSprite("images/MineHead");
                    // The head turns −180° every 2 s, one full turn every 4 s.
                    gear.RepeatForever(new CCRotateBy(2, -180));
                    AddChild(gear, 1);

                    // This wobble runs on the mine node itself, so every child shakes with it.
                    RepeatForever(
                        new CCSequence(
                            new CCEaseBackOut(new CCRotateBy(0.2f, 20)),
                            new CCEaseBackOut(new CCRotateBy(0.5f, -20))
                            ));

                    break;

                case 1:
                    skin = new CCSprite("images/Mine-2-Dark");
                    break;

                // Same structure as case 0, but with dark textures and black gears.
                default:
                    skin = new CCSprite("images/LevelObjects/MineDark");
                    gear = new CCSprite("images/MainMenu/Gear")
                    {
                        Position = new CCPoint(28, 44),
                        Scale = 0.16f,
                        Color = CCColor3B.Black
                    };
                    gear.RepeatForever(
                        new CCSequence(
                            new CCEaseBackOut(new CCRotateBy(0.2f, 20)),
                            new CCEaseBackOut(new CCRotateBy(0.5f, -20))
                            ));
                    skin.AddChild(gear);

                    gear = new CCSprite("images/MainMenu/Gear")
                    {
                        Position = new CCPoint(28, 12),
                        Scale = 0.16f,
                        Color = CCColor3B.Black
                    };
                    gear.RepeatForever(
                        new CCSequence(
                            new CCEaseBackOut(new CCRotateBy(0.5f, -20)),
                            new CCEaseBackOut(new CCRotateBy(0.2f, 20))
                            ));
                    skin.AddChild(gear);

                    gear = new CCSprite("images/MainMenu/Gear")
                    {
                        Position = new CCPoint(44, 28),
                        Scale = 0.16f,
                        Color = CCColor3B.Black
                    };
                    gear.RepeatForever(
                        new CCSequence(
                            new CCEaseBackOut(new CCRotateBy(0.3f, -12)),
                            new CCEaseBackOut(new CCRotateBy(0.2f, 20)),
                            new CCEaseBackOut(new CCRotateBy(0.2f, -8))
                        ));
                    skin.AddChild(gear);

                    gear = new CCSprite("images/MainMenu/Gear")
                    {
                        Position = new CCPoint(12, 28),
                        Scale = 0.16f,
                        Color = CCColor3B.Black
                    };
                    gear.RepeatForever(
                        new CCSequence(
                            new CCEaseBackOut(new CCRotateBy(0.1f, -4)),
                            new CCEaseBackOut(new CCRotateBy(0.2f, 20)),
                            new CCEaseBackOut(new CCRotateBy(0.4f, -16))
                        ));
                    skin.AddChild(gear);
                    
                    gear = new CCSprite("images/Shine");
                    gear.RepeatForever(
                        new CCFadeOut(0.2f),
                        new CCMoveBy(0.5f, CCPoint.Zero),
                        new CCFadeIn(0.3f)
                        );
                    AddChild(gear, 1);

                    gear = new CCSprite("images/LevelObjects/MineHeadDark");
                    gear.RepeatForever(new CCRotateBy(2, -180));
                    AddChild(gear, 1);

                    RepeatForever(
                        new CCSequence(
                            new CCEaseBackOut(new CCRotateBy(0.2f, 20)),
                            new CCEaseBackOut(new CCRotateBy(0.5f, -20))
                            ));
                    break;
            }

            Size = size;
            // The +0.2 makes the picture larger than the requested size: width 60 on a 50-wide
            // texture gives ScaleX 1.4. Bounds and collisions still use the unscaled Size.
            ScaleX = size.Width / skin.ContentSize.Width + 0.2f;
            ScaleY = size.Height / skin.ContentSize.Height + 0.2f;
            // Skin wraps the sprite so Run and Reset can start and stop its turn apart from the
            // wobble on the mine node.
            Skin.AddChild(skin);
            AddChild(Skin);

            #region Continue Initializations
            Direction = direction;
            //Set min/max position by aligment
            MinPosition = 0;
            // Default limits are 0–800 along x for Horizonal and 0–480 along y otherwise; the
            // bounded constructor replaces them.
            MaxPosition = (Direction == Aligment.Horizonal) ? 800 : 480;
            #endregion
        }

        /// <summary>
        /// Runs the main constructor first, then overwrites the default limits with Min and Max.
        /// </summary>
        public HeavyMine(CCPoint StartPoint, float totalVelocity, Aligment direction, CCSize size, float Min, float Max, int skinID, Level level)
            : this(StartPoint, totalVelocity, direction, size, skinID, level)
        {
            MaxPosition = Max;
            MinPosition = Min;
        }

        /// <summary>
        /// Places the start point on the circle at Angle radians and divides the speed by 100 so it
        /// becomes the angle step per frame: totalVelocity 5 gives 0.05 rad per step.
        /// </summary>
        public HeavyMine(CCPoint Center, float totalVelocity, CCSize size, int radius, float Angle, int skinID, Level level)
            : this(new CCPoint(Center.X + radius * CCMathHelper.Cos(Angle), Center.Y + radius * CCMathHelper.Sin(Angle)), totalVelocity / 100, Aligment.RightCircle, size, skinID, level)
        {
            #region Continue
            _centerOfCircle = Center;
            RadiusOfCircle = radius;
            AngleOfCircle = Angle;
            _startAngleOfCircle = Angle;
            #endregion
        }
        #endregion

        #region OnStep
        /// <summary>
        /// Starts an endless 360° turn of Skin every 20 s and schedules OnStep every frame.
        /// </summary>
        public void Run()
        {
            Skin.RunAction(new CCRepeatForever(new CCRotateBy(20f, 360)));
            Schedule(OnStep);
        }

        public override void Reset()
        {
            // The skin's old turn is stopped so Run does not add a second one.
            Skin.StopAllActions();
            Run();
            Schedule(OnStep);

            Position = _startPoint;
            TotalVelocity = _startTotalVelocity;
            AngleOfCircle = _startAngleOfCircle;
            Visible = true;
        }

        /// <summary>
        /// Moves by TotalVelocity on each call whatever dt is, so the distance per second follows
        /// the frame rate.
        /// </summary>
        void OnStep(float dt)
        {
            switch (Direction)
            {
                case Aligment.Horizonal:
                    // The edge is tested before moving. Once an edge of the Size box reaches a
                    // limit, the velocity flips, so the mine can go up to one step past the limit
                    // before it turns back.
                    if (Position.X - Size.Width / 2 <= MinPosition
                        || Position.X + Size.Width / 2 >= MaxPosition)
                        TotalVelocity *= -1;

                    Position += new CCPoint(TotalVelocity, 0);
                    break;

                case Aligment.Vertival:
                    if (Position.Y - Size.Height / 2 <= MinPosition
                        || Position.Y + Size.Height / 2 >= MaxPosition)
                        TotalVelocity *= -1;

                    Position += new CCPoint(0, TotalVelocity);
                    break;

                case Aligment.RightCircle:
                    // Subtracting makes a positive speed run the angle down, which is clockwise.
                    // The remainder keeps its sign, so the angle stays between −2π and 2π.
                    AngleOfCircle = (AngleOfCircle - TotalVelocity) % 6.28318f;
                    Position = new CCPoint(_centerOfCircle.X + CCMathHelper.Cos(AngleOfCircle) * RadiusOfCircle,
                        _centerOfCircle.Y + RadiusOfCircle * CCMathHelper.Sin(AngleOfCircle));
                    break;
            }
        }
        #endregion

        #region Collision
        public override bool CheckCollision(Ball ball, Level level)
        {
            // Uses half of Size.Height as the mine's radius: a ball of radius 10 and a mine 40
            // high touch when their centres are less than 30 apart. Dead balls and hidden mines
            // are skipped.
            if (ball != null && CCPoint.Distance(ball.Position, Position) < ball.Radius + (Size.Height / 2) && !ball.isDead && Visible)
            {
                CollisionReaction(ball, level);
                return true;
            }
            return false;
        }
        public override void CollisionReaction(LevelObject ball, Level level)
        {
            if (ball is Ball)
            {
                // The sound position comes from the ball's x: 800 gives 0.05, 400 gives 0, and 0
                // gives −0.05.
                RutzAudio.Mine.Play(
                    position: (ball.PositionX - 400f) / 8000f
                    );
                (ball as Ball).Dead(this);
            }
        }
        #endregion
    }
}
