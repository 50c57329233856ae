/*
 * A floor switch that turns off its ISwitcheble targets when the ball touches it and turns them on
 * again on Reset. While the ball overlaps, every frame calls Deactivate on all targets. The sound,
 * the stick's swing to -90 degrees and the light fade happen only on the first touch after a
 * Reset.
 */
using Box2D.Dynamics;
using Box2D.Collision.Shapes;
using Box2D.Common;
using CocosSharp;
using LANVOLIX.Logic.AudioManager;
using Box2D;
using Microsoft.Xna.Framework;

namespace LANVOLIX.Logic.LevelObjects
{
    class Toggle : LevelObject
    {
        /// <summary>
        /// The single-target constructor wraps its target in a one-element array, so both
        /// constructors leave the same shape here.
        /// </summary>
        private ISwitcheble[] _toSwitch;
        private CCSprite togle, stick, Light;
        private bool active = true;

        /// <summary>
        /// ZoneNumber is not used.
        /// </summary>
        public Toggle(CCPoint Position, int radius, ISwitcheble ToSwitch, int ZoneNumber = 0)
        {
            active = true;
            this.Position = Position;
            this.Radius = radius;
			this._toSwitch = new ISwitcheble[] { ToSwitch };

            stick = new CCSprite("images/Switch2-1");
            togle = new CCSprite("images/Switch2-2");
            // Reset and CheckCollision use Light, so both constructors create it.
            Light = new CCSprite("images/SwitchShineOn2-1.xnb");
            AddChild(Light);            
            this.AddChild(stick,1);
            var a = this.togle.ContentSize.Width;
            var b = this.togle.ContentSize.Height;
            togle.Scale = 0.75f;
            stick.Scale = 0.7f;
            this.AddChild(togle,1);           
            
        }

        

		/// <summary>
		/// Builds from different image assets than the first constructor and adds togle at z-order
		/// 0 rather than 1.
		/// </summary>
		public Toggle(CCPoint Position, int radius, ISwitcheble[] ToSwitch)
        {
            active = true;
            this.Position = Position;
            this.Radius = radius;
            this._toSwitch = ToSwitch;

			stick = new CCSprite("Switch2.png");
            stick.AnchorPoint = new CCPoint(0.5f, 0.5f);            
			togle = new CCSprite("Switch.png");
            Light = new CCSprite("images/SwitchShineOn2-1.xnb");
            AddChild(Light);
			var a = this.togle.ContentSize.Width;            
			var b = this.togle.ContentSize.Height;
            
			AddChild(stick,1);
            togle.Scale = 0.7f;
            stick.Scale = 0.7f;
			AddChild(togle);
            
        }

        public override void Reset()
        {
            // The switch is ready for its next hit, whether or not it had been hit.
            active = true;
            // Removing with cleanup stops togle's actions; it comes back with the default z-order,
            // last among its siblings.
            this.RemoveChild(togle, true);
            foreach(var s in this._toSwitch) s.Activate();
            stick.RunAction(new CCEaseBounceIn(new CCRotateTo(0.5f, 0)));
            this.AddChild(togle);
            Light.Opacity = 255;
        }

        public override bool CheckCollision(Ball ball, Level level)
        {
            // Strict comparison: a ball exactly at radius plus ball radius does not touch.
            if (CCPoint.Distance(ball.Position, this.Position) < Radius + ball.Radius)
            {
				foreach (var s in this._toSwitch)
				{
					s.Deactivate();
				}
                if (this.active)
                {
                    AudioManager.RutzAudio.LazerOff.Play();
                    this.active = false;
                    stick.RunAction(new CCEaseBounceIn(new CCRotateTo(0.5f, -90)));
                    Light.RunAction(new CCEaseBounceIn(new CCFadeOut(0.5f)));
                }
                this.active = false;
                // True on every frame of overlap, not only the first.
                return true;
            }
            return false;
        }

        public override void CollisionReaction(LevelObject ball, Level level)
        {
            base.CollisionReaction(ball, level);
        }
    }
}
