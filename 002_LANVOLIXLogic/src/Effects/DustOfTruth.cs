/*
 * Draws drifting dust. A Dust layer owns a set of Mote points, moves each one every 0.01 seconds,
 * and draws them all as black points in Draw. A larger size gives fewer motes that are bigger and
 * slower.
 */
using System.Collections.Generic;
using CocosSharp;

namespace LANVOLIX.Logic.Effects
{
    class Dust: CCLayerColor
    {
        private int _size;
        private List<Mote> _motes;

        private CCColor4B color = CCColor4B.Black;

		public Dust(int size):base()
        {
            _size = size;
            _motes = new List<Mote>();
			
            // Integer division: size 1 makes 40 motes and size 2 makes 20.
            for (int i = 0; i < 40/_size; i++)
            {
                _motes.Add(new Mote(size));
            }
            CreateShedule();
        }

        public void CreateShedule()
        {
			// Called from both the constructor and OnEnter. Clearing first keeps a single mover
			// schedule.
			UnscheduleAll ();
			Schedule ((dt=>{for (int i = 0; i < _motes.Count; i++)
				{
					_motes [i].Go ();
				}
			}),0.01f);
        }

        public override void OnEnter()
        {
            
            CreateShedule();
            base.OnEnter();
        }
			
        protected override void Draw()
        {
            // The point size is one more than the mote size.
            CCDrawingPrimitives.PointSize = _size + 1;
            CCDrawingPrimitives.DrawColor = color;
            CCDrawingPrimitives.Begin();
            for (int i = 0; i < _motes.Count; i++ )
            {
                CCDrawingPrimitives.DrawPoint(_motes[i].Position);
            }
            CCDrawingPrimitives.End();
        }
    }

    class Mote
    {

        public CCPoint Position, Velocity;

        private int _size;
        public Mote(int size)
        {
            _size = size;
            Position = new CCPoint(CCRandom.Next(800), CCRandom.Next(480));
            // Integer division: Next(7) - 3 spans -3..3, so size 1 starts at up to 3 units per
            // step, while size 2 truncates to -1, 0 or 1.
            Velocity = new CCPoint((CCRandom.Next(7) - 3) / _size, (CCRandom.Next(7) - 3) / _size);
        }


		public void Go()
		{
			Position += Velocity;

			// X gains 0 or 0.25/size each step, so motes speed up to the right. Y gains -1, 0 or 1
			// times 0.25/size.
			Velocity += new CCPoint(CCRandom.Next(2) / (4f * _size), (CCRandom.Next(3) - 1) / (4f * _size));


			// Once a mote is outside -400..800 by -50..530, it restarts at an x in -400..399 with
			// a fresh velocity, so the layer never empties.
			if (Position.X > 800 || Position.Y > 530 || Position.X < -400 || Position.Y < -50)

			{
				Position = new CCPoint(CCRandom.Next(800) - 400, CCRandom.Next(480) );
				Velocity = new CCPoint((CCRandom.Next(7) - 3) / _size, (CCRandom.Next(7) - 3) / _size);
			}
		}

    }
}
