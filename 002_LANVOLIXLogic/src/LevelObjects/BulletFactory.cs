/*
 * Pools bullets as a node. Idle ones wait on a stack and flying ones sit in a list. MakeShot moves
 * a bullet from the stack to the list, and Conserve moves it back. A per-frame schedule steps each
 * flying bullet, and Draw paints each one as a red point.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.Walls;

namespace LANVOLIX.Logic.LevelObjects
{
    public class BulletFactory : CCNode
    {
        Stack<Bullet> bullets = new Stack<Bullet>();
        List<Bullet> bulletsOnRun = new List<Bullet>();
        Level _level;

        public BulletFactory(int count, Level level)
        {
            // The pool starts with 50 bullets whatever count is passed in.
            for (int i = 0; i < 50; i++)
            {
                bullets.Push(new Bullet(level));
            }

            _level = level;
            // Stepping runs every frame once the node is scheduled.
            this.Schedule(OnStep);
        }

        public void OnStep(float dt)
        {
            // Bullets remove themselves through Conserve while being stepped, so a copy is walked;
            // one that a killing hit has sent back to the pool is skipped.
            foreach (var bullet in bulletsOnRun.ToArray())
            {
                if (bulletsOnRun.Contains(bullet))
                    bullet.OnStep();
            }
        }

        /// <summary>
        /// Returns all flying bullets at once and starts an empty flight list.
        /// </summary>
        public void RemooveBullets()
        {
            foreach (var bullet in bulletsOnRun)
            {
                bullets.Push(bullet);
            }
            bulletsOnRun = new List<Bullet>();
        }

        protected override void Draw()
        {
            base.Draw();
            CCDrawingPrimitives.PointSize = 3;
            CCDrawingPrimitives.Begin();

            for (int i = 0; i < bulletsOnRun.Count; i++)
            {
                CCDrawingPrimitives.DrawPoint(bulletsOnRun[i].Position, 3, CCColor4B.Red);
            }

            CCDrawingPrimitives.End();
        }

        public void MakeShot(CCPoint fromWhere, float angle)
        {
            // An empty pool grows by one instead of refusing the shot.
            if (bullets.Count == 0)
            {
                bullets.Push(new Bullet(_level));
            }
            var bullet = bullets.Pop();
            bullet.Run(angle, fromWhere);

            bulletsOnRun.Add(bullet);
        }

        public void Conserve(Bullet bullet)
        {
            // Removing a bullet from the flight list takes it out of the next OnStep and Draw.
            bulletsOnRun.Remove(bullet);
            bullets.Push(bullet);
        }
    }
}
