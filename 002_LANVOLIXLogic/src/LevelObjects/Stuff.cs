/*
 * A collectible star that spins and pulses in place. When the ball comes within its radius plus
 * 20, the star is marked taken, flies to the level's save zone and then fades out. Reset puts it
 * back at the point given at creation and shows it again.
 */
using Box2D.Dynamics;
using Box2D;
using Box2D.Common;
using Box2D.Collision.Shapes;
using Box2D.Collision;
using Microsoft.Xna.Framework;
using CocosSharp;
using LANVOLIX.Logic.AudioManager;

namespace LANVOLIX.Logic.LevelObjects
{
    class Stuff : LevelObject
    {
        /// <summary>
        /// Creation point, kept for Reset; the constructor does not place the node itself.
        /// </summary>
        CCPoint position;
        public bool isTaked;
        CCSprite Sprite;
        CCActionState flight;

        public Stuff(CCPoint position)
        {
            this.position = position;
			Sprite = new CCSprite("images/Star");
			// These endless rotation and pulse actions run on the node, not on Sprite, so stopping
			// Sprite's actions leaves them going.
			RunAction(new CCRepeatForever(new CCRotateBy(10, 360)));
			RunAction(new CCRepeatForever(
                new CCSequence(
                    new CCEaseBounceInOut(
                        new CCScaleTo(1,1.2f))
                    ,
                    new CCEaseBounceInOut(
                        new CCScaleTo(1.5f,1
                        )
                    )
                )
            ));

			AddChild(new CCSprite("images/LevelSelector/FirstZone/Light")
            {
                Scale = 1.2f,
                Color = new CCColor3B(20, 192, 243)                
            });
            AddChild(Sprite);
        }

        public override bool CheckCollision(Ball ball, Level level)
        {
            // A hidden star does not react but still counts as touched in the return value.
            if (CCPoint.Distance(ball.Position, this.Position) <= ball.Radius + 20 && this.Visible)
            {
                this.CollisionReaction(ball, level);
            }
            return CCPoint.Distance(ball.Position, this.Position) <= ball.Radius + 20;
        }

        public override void CollisionReaction(LevelObject ball, Level level)
        {
            isTaked = true;
            Sprite.StopAllActions();
            AudioManager.RutzAudio.ModSoundPlay();
            // A touch on the following frames starts the flight anew, so only one runs.
            StopAction(flight);
            // Needs the node's parent to be a Level with a SaveZone; the star eases out toward it
            // over one second, then Sprite fades over one more.
            flight = this.RunAction(
                new CCSequence(
                    new CCEaseExponentialOut(new CCMoveTo(1, (Parent as Level).SaveZone.Position)),
                    new CCCallFunc(() =>
                    { Sprite.RunAction(new CCFadeOut(1f));  })
                ));
        }

        public override void Reset()
        { 
            isTaked = false;
            // Stops the flight to the goal and the fade-out, returns to the position given at
            // creation and shows the sprite fully again.
            StopAction(flight);
            Sprite.StopAllActions();
            Position = position;
            Visible = true;            
            Sprite.Opacity = 255;
        }
    }
}
