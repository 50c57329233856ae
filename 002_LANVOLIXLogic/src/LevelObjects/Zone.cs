/*
 * Fills a rectangle with 440 drifting points that move by a fixed step every frame. A point
 * leaving one edge wraps to the opposite edge. Draw renders them as orange points.
 */
using System.Collections.Generic;
using CocosSharp;


namespace LANVOLIX.Logic.LevelObjects
{
    public class Zone: CCNode
    {
        List<LineEnemy> Enemies;

        public bool Active { get; set; }


        public int Radius;
        public int NextLevel;
        public int Xlength;
        public int Ylength;

        /// <summary>
        /// A rectangle from the origin with the zone's lengths.
        /// </summary>
        public CCRect R;


        public Zone(CCPoint position, int Xlength, int Ylength)
        {
            Enemies = new List<LineEnemy>();
            for (int i = 0; i < 440; i++)
            {
                int x = CCRandom.GetRandomInt(-5, 5);
                // Pairs each X step with a Y step so the absolute values sum to 5: x 2 gives y -3,
                // x -2 gives y 3 and x 0 gives y -5.
                int y = x >= 0 ? x - 5 : x + 5;
                Enemies.Add(new LineEnemy(
                   new CCPoint(CCRandom.GetRandomInt((int)Position.X, Xlength), CCRandom.GetRandomInt((int)(Position.Y), Ylength)),
                   new CCPoint(x, y)
                    ));
            }
            this.Xlength = Xlength;
            this.Ylength = Ylength;
            Position = position;
            R = new CCRect(0, 0, Xlength, Ylength);
            // The per-frame update moves each point, then wraps any coordinate below 0 to the far
            // edge and any beyond the length back to 0.
            this.Schedule(item =>
            {
                for (int i = 0; i < Enemies.Count; i++)
                {
                    Enemies[i].Go();
                    if (Enemies[i]._position.X < 0)
                    {
                        Enemies[i]._position.X = Xlength;
                    }
                    if (Enemies[i]._position.Y < 0)
                    {
                        Enemies[i]._position.Y = Ylength;
                    }
                    if (Enemies[i]._position.X > Xlength)
                    {
                        Enemies[i]._position.X = 0;
                    }
                    if (Enemies[i]._position.Y > Ylength)
                    {
                        Enemies[i]._position.Y = 0;
                    }
                }
            });
        }

        protected override void Draw()
        {
            CCDrawingPrimitives.PointSize = 2;
            CCDrawingPrimitives.DrawColor = CCColor4B.Orange;
            CCDrawingPrimitives.Begin();
            for (int i = 0; i < Enemies.Count; i++)
            {
                CCDrawingPrimitives.DrawPoint(Enemies[i]._position);
            }
            CCDrawingPrimitives.End();
            base.Draw();
        }
    }

    /// <summary>
    /// A point with a constant per-step velocity; Go applies one step.
    /// </summary>
    public class LineEnemy
    {
        public CCPoint _position;
        CCPoint _speed;

        public LineEnemy(CCPoint position, CCPoint speed)
        {
            _position = position;
            _speed = speed;
        }
        public void Go()
        {
            _position += _speed;
        }
    }
}
