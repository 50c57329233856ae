/*
 * Moves one projectile by a fixed per-tick velocity and ends its flight on the first thing it
 * meets: the screen bounds, a wall, a visible mine or a live ball. The level's bullet factory
 * steps it once per frame. Every stop goes back to that factory's pool through Stop, so the same
 * instance is reused by a later Run.
 */
using System;
using CocosSharp;
using LANVOLIX.Logic.AudioManager;
using LANVOLIX.Logic.Walls;
using Microsoft.Xna.Framework;

namespace LANVOLIX.Logic.LevelObjects
{
    public class Bullet
    {
        private Level _level;
        /// <summary>
        /// Displacement added on each OnStep, set by Run.
        /// </summary>
        CCPoint _velocity;
        /// <summary>
        /// Public so the factory can draw the bullet as a point.
        /// </summary>
        public CCPoint Position;
        BulletFactory factory;
        /// <summary>
        /// Four steps of velocity, so the bullet starts ahead of the shooter's centre.
        /// </summary>
        CCPoint startOffset;

        public Bullet(Level level, bool shotNow = false)
        {
            _level = level;
            factory = _level.bulletFactory;
        }

        /// <summary>
        /// X takes the sine and Y the cosine, so 0 degrees points along +Y and 90 along +X. For
        /// example, 90 gives a velocity of (3, 0) and a start at position + (12, 0).
        /// </summary>
        public void Run(float angle, CCPoint position)
        {
            float speed = 3;
            double radiansAngle = Microsoft.Xna.Framework.MathHelper.ToRadians(angle);
            float velocityX = (float)Math.Cos(radiansAngle);
            float velocityY = (float)Math.Sin(radiansAngle);
            _velocity = new CCPoint(speed * velocityY, speed * velocityX);
            startOffset = new CCPoint(4 * _velocity.X, 4 * _velocity.Y);
            this.Position = position + startOffset;
        }

        public void Stop()
        {
            _level.bulletFactory.Conserve(this);
        }

        public void OnStep()
        {
            Position += _velocity;
            // The bounds are a fixed 800 by 480 area; leaving it returns the bullet to the pool.
            if (Position.X < 0 || Position.Y < 0 || Position.X > 800 || Position.Y > 480)
            {
                this.Stop();
                return;
            }

            for (int i = 0; i < _level.BorderList.Count; i++)
            {
                Wall edge = _level.BorderList[i];
                // Tests the segment from the previous position to one step ahead, so a thin wall
                // between two samples is still caught.
                if (edge.isLineCross(Position - _velocity, Position + _velocity))
                {
                    this.Stop();
                    // The last argument is the X offset from 400 divided by 8000, so X 800 gives
                    // 0.05 and X 0 gives -0.05.
                    RutzAudio.BulletWallsPlay(false, 0, (Position.X - 400) / 8000.0f);
                    return;
                }
            }

            for (int i = 0; i < _level.Mines.Count; i++)
            {
                var mine = _level.Mines[i];

                // Mines hidden by an earlier hit are skipped, so each mine explodes once.
                if (!mine.Visible) continue;

                if (CCPoint.Distance(mine.Position, Position) < mine.Size.Height / 2)
                {
                    Stop();
                    mine.Visible = false;
                    RutzAudio.bulletMineImpact.Play(false, 0, (mine.PositionX - 400) / 8000.0f);
                    CCSprite blow = new CCSprite("Blow.png");

                    // The blast grows from scale 0 to 2 in 0.2 s while fading in and out over 0.4
                    // s, then removes itself from its parent.
                    blow.RunAction(
                        new CCSpawn (
                    new CCScaleTo(0.2f, 2f),

                    new CCSequence (
                    new CCFadeIn(0.2f),
                    new CCFadeOut(0.2f),
                    new CCCallFunc (() => 
                    { 
                        blow.RemoveFromParent(true); 
                        blow = null; 
                    }))));
                    blow.Scale = 0;
                    blow.Tag = (int) LevelNodTags.MineParticle;
                    blow.Position = mine.Position;
                    _level.mineParticleNode.AddChild(blow);
                    return;
                }
            }

            for (int i = 0; i < _level.Balls.Count; i++)
            {
                var ball = _level.Balls[i];
                float distance = CCPoint.Distance(this.Position, ball.Position);
                // Dead balls and the level's ending animation ignore hits.
                if (distance <= ball.Radius && !ball.isDead && !_level.isEndingAnimationRunning)
                {
                    RutzAudio.bulletImpact.Play(false, 0, (Position.X - 400)/8000.0f);

                    // Clears any running squash so the new one starts from a known state.
                    ball.StopAllActions();

                    ball.RunAction(new CCSequence(
                                        new CCEaseElasticOut(new CCScaleTo(0.2f, 0.9f)),
                                        new CCEaseElasticOut(new CCScaleTo(0.2f, 1f))));

                    ball.Children[0].RunAction(new CCSequence(new CCTintTo(0.2f, 50, 50, 50), new CCTintTo(0.2f, 255, 255, 255)));
                    ball.lives--;
                    this.Stop();

                    if (ball.lives <= 0)
                    {
                        // After a killing hit, every bullet still in flight is returned to the
                        // pool as well.
                        ball.Dead(_level.bulletFactory);
                        RutzAudio.bulletDeath.Play(false, 0, (Position.X - 400) / 8000.0f);
                        _level.bulletFactory.RemooveBullets();
                    }
                    else
                    {
                        // The ball takes the bullet's velocity truncated to whole numbers, so
                        // (2.9, 0.7) becomes (2, 0).
                        ball.SetNewVelocity((int)_velocity.X, (int)_velocity.Y);
                    }
                    // The bullet is spent on this ball.
                    return;
                }
            }
        }



    }
}
