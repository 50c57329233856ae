/*
 * Draws drifting dust points along a laser segment. The constructor spreads one LeukItem for every
 * 20 units of length, each moving from start toward end at a random speed. Go runs every 0.03 s
 * and moves each item along the beam. While active, an item that passes end goes back to start;
 * after Deactivate it is removed. Each LeukItem also wobbles within a small box around its point,
 * and Draw plots the sum as 2-pixel points.
 */
using System;
using System.Collections.Generic;
using CocosSharp;

namespace LANVOLIX.Logic.LevelObjects
{
    public class LazerDust : CCNode
    {
        #region Private Data
        /// <summary>
        /// The shared index i is also read after the loop in Go to see whether the list was empty.
        /// </summary>
        int i;
        CCPoint _start,
                _end;
        bool _active = true;
        public CCColor4B particleColor = CCColor4B.White;
        #endregion

        #region Public Data
        public List<LeukItem> _leuks;
        #endregion

        public LazerDust(CCPoint start, CCPoint end)
        {
            _start = start;
            _end = end;
            _leuks = new List<LeukItem>();
            float angle = (float)Math.Atan2(end.Y - start.Y, end.X - start.X);
            // Count is length/20 rounded up: 100 gives 5 items, 101 gives 6.
            for (i = 0; i < CCPoint.Distance(start, end) / 20; i++)
            {
                // Next(50) gives 0–49, so speeds run from 3.0 to 7.9 units per tick.
                float speed = CCRandom.Next(50) / 10.0f + 3;
                _leuks.Add(new LeukItem());
                _leuks[i].Position = start;
                _leuks[i].Velocity = new CCPoint(CCMathHelper.Cos(angle) * (speed), CCMathHelper.Sin(angle) * (speed));
                // Pushes each item 0–99 steps ahead. One that lands past end goes back to start on
                // its first Go.
                _leuks[i].Position += _leuks[i].Velocity * CCRandom.Next(100);
            }
            Activate();
        }

        public void Go()
        {
            for (i = 0; i < _leuks.Count; i++)
            {
                _leuks[i].Go();
                _leuks[i].Position += _leuks[i].Velocity;
                // An item counts as past end on either axis when it is beyond end's coordinate and
                // still moving toward it.
                if ((_leuks[i].Position.X > _end.X && _leuks[i].Velocity.X > 0) || (_leuks[i].Position.Y > _end.Y && _leuks[i].Velocity.Y > 0)
                   || (_leuks[i].Position.X < _end.X && _leuks[i].Velocity.X < 0) || (_leuks[i].Position.Y < _end.Y && _leuks[i].Velocity.Y < 0))
                {
                    if (_active)
                    {
                        _leuks[i].Position = _start;
                        _leuks[i].curPosition = new CCPoint(0, 0);
                    }
                    else
                    {
                        _leuks.Remove(_leuks[i]);
                    }

                }
            }
            // After the loop i equals the count, so updates stop at the first tick that finds the
            // list empty.
            if (i == 0)
                UnscheduleAll();
        }

        public void Activate()
        {
            Schedule(item => Go(), 0.03f);
        }

        /// <summary>
        /// The 1.5× speed-up drains the stream faster; Go now removes items instead of sending them
        /// back.
        /// </summary>
        public void Deactivate()
        {
            _active = false;
            for (i = 0; i < _leuks.Count; i++)
            {
                _leuks[i].Velocity *= 1.5f;
            }
        }

        protected override void Draw()
        {
            CCDrawingPrimitives.PointSize = 2;
            CCDrawingPrimitives.DrawColor = particleColor;

            CCDrawingPrimitives.Begin();

            for (i = 0; i < _leuks.Count; i++)
                CCDrawingPrimitives.DrawPoint(_leuks[i].Position + _leuks[i].curPosition);

            CCDrawingPrimitives.End();
        }
    }

    /// <summary>
    /// One dust point. Position and Velocity move it along the beam, and curPosition and
    /// curVelocity give it a jitter offset.
    /// </summary>
    public class LeukItem
    {
        #region Public Data
        public CCPoint curPosition, curVelocity, Position, Velocity;
        #endregion

        #region Private Data
        int maxSpeed = 3, Size = 5;
        #endregion

        public LeukItem()
        {
            // The starting offset is −5..5 on each axis, and the starting jitter speed is −3..2
            // since Next(6) gives 0–5.
            curPosition = new CCPoint(CCRandom.Next(11) - 5, CCRandom.Next(11) - 5);
            curVelocity = new CCPoint(CCRandom.Next(2 * maxSpeed) - maxSpeed, CCRandom.Next(2 * maxSpeed) - maxSpeed);
        }

        public void Go()
        {
            // Each tick pulls the jitter velocity toward the centre by a random 0–0.3.
            curVelocity.X -= curPosition.X >= 0 ? CCRandom.Next(10) / 30.0f : -CCRandom.Next(10) / 30.0f;
            curVelocity.Y -= curPosition.Y >= 0 ? CCRandom.Next(10) / 30.0f : -CCRandom.Next(10) / 30.0f;
            // Past ±Size and still moving outward, the velocity reverses at half speed; it is then
            // held to ±maxSpeed (3).
            if ((curPosition.Y > Size && curVelocity.Y > 0) || (curPosition.X > Size && curVelocity.X > 0))
                curVelocity = -curVelocity / 2;
            if ((curPosition.Y < -Size && curVelocity.Y < 0) || (curPosition.X < -Size && curVelocity.X < 0))
                curVelocity = -curVelocity / 2;
            if (curVelocity.X > maxSpeed)
                curVelocity.X = maxSpeed;
            if (curVelocity.Y > maxSpeed)
                curVelocity.Y = maxSpeed;
            if (curVelocity.X < -maxSpeed)
                curVelocity.X = -maxSpeed;
            if (curVelocity.Y < -maxSpeed)
                curVelocity.Y = -maxSpeed;
            curPosition += curVelocity;
        }
    }
}
