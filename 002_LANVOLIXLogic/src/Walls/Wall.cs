/*
 * Describes a polygonal obstacle by its vertex list in level coordinates, with geometry tests on
 * the segments between consecutive vertices and a Box2D body built from the same vertices scaled
 * by 1/32. The base Wall makes a static body at the world origin. DinamicWall shifts its vertices
 * so the first lies at zero, makes a dynamic body there and keeps snapping it back while it spins.
 * ToggleWall creates or destroys its static body whenever Active changes, reusing the world kept
 * in _world, and redraws itself every frame.
 */
using System.Collections.Generic;
using Box2D.Common;
using Box2D.Dynamics;
using CocosSharp;
using Box2D.Collision.Shapes;
namespace LANVOLIX.Logic.Walls
{
    public class Wall : CCNode
    {
        protected b2World _world;
        protected b2Body _body;
        protected b2Fixture _fixture;

        public List<CCPoint> points;

        /// <summary>
        /// Tests segment a–b against each segment points[i]–points[i+1], so n points give n−1
        /// segments; v1 and v2 are cross products placing a and b relative to line c–d, and v3 and
        /// v4 place c and d relative to a–b. Example: a=(0,0), b=(2,2), c=(0,2), d=(2,0) give
        /// v1=−4, v2=4, v3=4, v4=−4, so both products are −16 and the result is true.
        /// </summary>
        public bool isLineCross(CCPoint a, CCPoint b)
        {
            float ax, ay, bx, by, cx, cy, dx, dy;

            for (int i = 0; i < points.Count - 1; i++)
            {
                ax = a.X;
                bx = b.X;
                ay = a.Y;
                by = b.Y;
                cx = points[i].X;
                dx = points[i + 1].X;
                cy = points[i].Y;
                dy = points[i + 1].Y;

                float v1, v2, v3, v4;

                v1 = (dx - cx) * (ay - cy) - (dy - cy) * (ax - cx);
                v2 = (dx - cx) * (by - cy) - (dy - cy) * (bx - cx);
                v3 = (bx - ax) * (cy - ay) - (by - ay) * (cx - ax);
                v4 = (bx - ax) * (dy - ay) - (by - ay) * (dx - ax);

                // A zero product means an endpoint lies on the other line, so touching counts as
                // crossing.
                if ((v1 * v2 <= 0) && (v3 * v4 <= 0)) return true;
            }
            return false;
        }

        public Wall(List<CCPoint> p)
        {
            points = p;
        }

        public Wall()
        {
            points = new List<CCPoint>();
        }

        /// <summary>
        /// Returns true once the circle overlaps any segment between consecutive points; with fewer
        /// than two points the loop never runs and the result is false.
        /// </summary>
        public bool isCross(CCPoint center, int radius)
        {
            for (int i = 1; i < points.Count; i++)
                if (CircleAndLine(points[i - 1], points[i], center, radius))
                    return true;
            
            return false;
        }

        //Находит границы стены.
        private void ToBorder()
        {
            CCPoint a = points[0];
            CCPoint b = points[0];
            foreach (CCPoint v in points)
            {
                if (v.X < a.X)
                    a.X = v.X;
                if (v.Y < a.Y)
                    a.Y = v.Y;
                if (v.X > b.X)
                    b.X = v.X;
                if (v.Y > b.Y)
                    b.Y = v.Y;
            }
        }

        /// <summary>
        /// Writes the segment as A + t(B−A) for t in 0..1, so squared distance to C minus R² is
        /// dAB·t² + k1·t + k0, lowest at t = −k1/(2·dAB); the branches take that minimum at t=0,
        /// inside the segment, or at t=1, and the strict comparisons make a circle that only
        /// touches the segment give false. Example: A=(0,0), B=(10,0), C=(5,3), R=4 give dAB=100,
        /// k1=−100, k0=18; 100 &lt; 200 and 4·100·18 − 10000 = −2800, so the result is true.
        /// </summary>
        public static bool CircleAndLine(CCPoint A, CCPoint B, CCPoint C, int R)
        {
            float dAB = (B.X - A.X) * (B.X - A.X) + (B.Y - A.Y) * (B.Y - A.Y);
            float k1 = 2f * ((B.X - A.X) * (A.X - C.X) + (B.Y - A.Y) * (A.Y - C.Y));
            float k0 = C.X * C.X + C.Y * C.Y + A.X * A.X + A.Y * A.Y - 2f * (C.X * A.X + C.Y * A.Y) - R * R;

            if (-k1 < 0)
                return (k0 < 0);

            if (-k1 < 2 * dAB)
                return (4f * dAB * k0 - k1 * k1 < 0);

            // A zero-length segment has dAB and k1 equal to 0 and lands here, so the result
            // reduces to k0 < 0, whether A lies inside the circle.
            return (dAB + k1 + k0 < 0);
        }

        public static bool isCross(CCPoint A, CCPoint B, Ball ball)
        {
            return CircleAndLine(A, B, ball.Position, ball.Radius);
        }

        /// <summary>
        /// The static body sits at the origin, so vertices keep their absolute positions once
        /// divided by 32, e.g. (640, 20) becomes (20, 0.625); userData lets code holding the body
        /// get back to this Wall.
        /// </summary>
        public virtual void CreatePhisBody(b2World world)
        {
            _world = world;

            var bodyDef = new b2BodyDef();
            bodyDef.type = b2BodyType.b2_staticBody;
            bodyDef.position.Set(0.0f, 0.0f);
            bodyDef.userData = this;
            _body = world.CreateBody(bodyDef);

            var shape = new b2PolygonShape();
            var vertices = new List<b2Vec2>();
            int vertexCount = 0;
            for (int i = 0; i < points.Count; i++)
            {
                vertices.Add(new b2Vec2(points[i].X / 32, points[i].Y / 32));
                vertexCount++;
            }

            shape.Set(vertices.ToArray(), vertexCount);
            var fixtureDef = new b2FixtureDef();
            fixtureDef.shape = shape;
            fixtureDef.density = 10;
            fixtureDef.friction = 0.4f;
            fixtureDef.restitution = 0.1f;
            _fixture = _body.CreateFixture(fixtureDef);
        }
    }

    class DinamicWall : Wall
    {
        CCPoint diff = CCPoint.Zero;
        b2BodyDef bodyDef;

        public override void CreatePhisBody(b2World world)
        {
            _world = world;
            this.AnchorPoint = CCPoint.Zero;
            bodyDef = new b2BodyDef();
            bodyDef.type = b2BodyType.b2_dynamicBody;
            bodyDef.position.Set(points[0].X / 32, points[0].Y / 32);
            
            Position = points[0];
            bodyDef.userData = this;
            _body = world.CreateBody(bodyDef);

            var shape = new b2PolygonShape();
            // Shifts the shared points list in place so points[0] becomes (0,0), with body and
            // node at the old points[0]: corners (100,50), (140,50), (140,60), (100,60) become
            // (0,0), (40,0), (40,10), (0,10), and the body starts at (3.125, 1.5625).
            diff = points[0];

            for (int i = 0; i < points.Count; i++)
            {
                points[i] = new CCPoint(points[i].X - diff.X, points[i].Y - diff.Y);
            }
            var vertices = new List<b2Vec2>();
            int vertexCount = 0;
            for (int i = 0; i < points.Count; i++)
            {
                vertices.Add(new b2Vec2(points[i].X / 32, points[i].Y / 32));
                vertexCount++;
            }
            shape.Set(vertices.ToArray(), vertexCount);
            var fixtureDef = new b2FixtureDef();
            fixtureDef.shape = shape;
            fixtureDef.density = 0.5f;
            fixtureDef.friction = 3;
            fixtureDef.restitution = 0.1f;
            _fixture = _body.CreateFixture(fixtureDef);
            _body.AngularVelocity = 4;
            _body.Mass = 100;

            var node = new CCDrawNode();
            node.DrawPolygon(points.ToArray(), points.Count, CCColor4B.Blue, 1, CCColor4B.Green);
            AddChild(node);
        }

        /// <summary>
        /// Each call resets the spin to 4 and moves the body back to diff while keeping its angle,
        /// so the wall turns on the spot instead of drifting.
        /// </summary>
        public void Update()
        {
            _body.AngularVelocity = 4;
            _body.SetTransform(new b2Vec2(diff.X / 32, diff.Y / 32), _body.Angle);
        }
    }

    /// <summary>
    /// Draws itself and holds a physics body only while _active is true; the constructor never
    /// creates the body.
    /// </summary>
    class ToggleWall : Wall, ISwitcheble
    {
        bool _active;
        CCColor4B _color;
        CCDrawNode node = new CCDrawNode();
        CCColor4B defcolor = new CCColor4B(133, 136, 176);

        public ToggleWall(List<CCPoint> points, b2World world, bool active, CCColor4B Color)
            : base(points)
        {
            _world = world;
            _active = active;
            _color = Color;
            if (!_active) RunAction(new CCFadeTo(0, 170));
            AddChild(node);
            Schedule(Step);
        }

        /// <summary>
        /// Runs each scheduled frame: the node is cleared and, while active, the polygon is filled
        /// using this wall's current Opacity as alpha, so fade actions show in the fill.
        /// </summary>
        void Step(float dt)
        {
            node.Clear();
            if (_active)
                node.DrawPolygon(points.ToArray(), points.Count, new CCColor4B(_color.R, _color.G, _color.B, Opacity), 1.5f, new CCColor4B(0,0,0,0));
        }

        public override void CreatePhisBody(b2World world)
        {
            if (_active)
                base.CreatePhisBody(world);
        }

        public bool Active
        {
            // Setting the same value does nothing; a change to true rebuilds the body through
            // CreatePhisBody, which now passes its _active check, and a change to false destroys
            // the current body.
            set
            {
                if (_active != value)
                {
                    _active = value;
                    
                    if (_active)
                    {
                        CreatePhisBody(_world);
                    }
                    else
                    {
                        _body.World.DestroyBody(_body);
                    }
                }
            }
            get
            {
                return _active;
            }
        }

        public void Activate()
        {
            Opacity = 0;
            Active = false;
        }

        /// <summary>
        /// Acts only on an inactive wall: fades it in over half a second and creates its body.
        /// </summary>
        public void Deactivate()
        {
            if (!_active)
            {
                RunAction(new CCFadeIn(0.5f));
                Active = true;
            }
        }
    }
}
