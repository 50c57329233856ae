/*
 * Draws a laser beam between Start and End that kills the ball when it crosses the beam. The beam
 * has a switch area, Togle, that turns it off. When CheckCollision first finds the ball's box
 * overlapping the switch, it plays the switch-off animations and sound, hides the ray, drains the
 * LazerDust particles and removes the end glow. While active, a crossing found by Wall.isCross
 * kills the ball, with a sound picked by isDraw. Reset turns the beam back on and rebuilds the
 * particles.
 */
using System;
using CocosSharp;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.AudioManager;

namespace LANVOLIX.Logic.LevelObjects
{
    public class Lazer : LevelObject
    {
        #region Private Data
        LazerDust Dots;
        CCColor4B lineColor = CCColor4B.White;
        #endregion

        #region Public Data
        public float radius;
        public CCPoint Start;
        public CCPoint End;
        /// <summary>
        /// Togle is the switch area; the two-point constructor leaves it as the default rectangle.
        /// </summary>
        public CCRect Togle;

        public CCSprite stick;
        public CCSprite Light,
                Light2,
                start,
                end,
                Ray;
        CCRenderTexture _texture = new CCRenderTexture();
        /// <summary>
        /// isDraw is false only through the two-point constructor, which builds no sprites; it
        /// picks the death sound and stops Reset from touching visuals.
        /// </summary>
        public bool isDraw = true, Active = true;
        #endregion


        /// <summary>
        /// Bare beam: only the segment is stored, so it has no sprites, particles or switch
        /// graphics.
        /// </summary>
        public Lazer(CCPoint center, CCPoint ray)
        {
            Start = center;
            End = ray;
            isDraw = false;
        }

        public Lazer(CCPoint center, CCPoint ray, CCRect ToggleLocation)
            : this(center, ray, ToggleLocation, 1)
        { }
        public Lazer(CCPoint center, CCPoint ray, CCRect ToggleLocation, int skinID)
        {
            Start = center;
            End = ray;
            Togle = ToggleLocation;



            start = new CCSprite() { Position = Start };
            end = new CCSprite("images/LevelObjects/LaserShine2")
            {
                AnchorPoint = new CCPoint(0.5f, 0.5f),
                Position = ray,
                Scale = 0.75f
            };
            // The dust is placed in the same coordinates as the sprites, along the whole beam.
            Dots = new LazerDust(center, ray);
            start.AddChild(new CCSprite("images/LevelObjects/LaserShine") { Scale = 0.85f });
            start.AddChild(new CCSprite("images/LevelObjects/Laser"));

            stick = new CCSprite("images/LevelObjects/Switch")
            {
                Position = Togle.Center,
                AnchorPoint = new CCPoint(0.5f, 0.5f)
            };

            Light = new CCSprite("images/LevelObjects/BigBallShine")
            {
                Position = new CCPoint(Togle.Center),
                Scale = 0.8f
            };
            Light2 = new CCSprite("images/LevelObjects/BigBallShine")
            {
                Position = Togle.Center,
                AnchorPoint = new CCPoint(0.5f, 0.5f),
                Scale = 0.7f,
                Opacity = 150
            };

            // Anchored at its left middle so the ray grows from Start, and stretched by length/16:
            // a beam 160 long gets ScaleX 10.
            Ray = new CCSprite("images/LevelObjects/LaserRay")
            {
                Position = Start,
                AnchorPoint = CCPoint.AnchorMiddleLeft,
                ScaleX = CCPoint.Distance(Start, End) / 16f
            };
            Ray.AddAction(new CCRepeatForever(new CCFadeTo(.2f, 100),
                new CCFadeTo(.2f, 255)));
            AddChild(Light, -1);
            AddChild(Light2, 1);
            AddChild(Dots);
            AddChild(stick);
            // Atan2 of Start−End gives the direction back toward Start, in degrees.
            float angle = CCMathHelper.ToDegrees((float)Math.Atan2(Start.Y - End.Y, Start.X - End.X));
            // Both branches equal 180 − angle, the clockwise rotation that points the sprites from
            // Start to End: End straight right gives atan2 180 and rotation 0.
            angle = angle < 90 ? Math.Abs(90 - angle) + 90 : 90 - Math.Abs(90 - angle);
            start.Rotation = angle;
            Ray.Rotation = angle;
            AddChild(start);
            AddChild(end, -1);
            AddChild(Ray, -1);
        }

        public override bool CheckCollision(Ball ball, Level level)
        {
            // The box is built from this object's own radius field, not from the ball.
            CCRect ballRect = new CCRect(ball.PositionX - radius, ball.PositionY - radius, 2 * radius, 2 * radius);
            // The switch test comes before the kill test, so in the step that turns the beam off
            // Active is already false and the crossing check is skipped.
            if (ballRect.IntersectsRect(Togle) && Active)
            {
                stick.RunAction(new CCEaseBounceIn(new CCRotateTo(0.5f, -90f)));
                if (Light != null)
                    Light.RunAction(new CCEaseBounceIn(new CCFadeOut(0.5f)));
                if (Light2 != null)
                    Light2.RunAction(new CCEaseBounceIn(new CCFadeOut(0.5f)));
                RutzAudio.LazerOff.Play(position: (ball.PositionX - 400f) / 8000f);
                Active = false;
                Ray.Visible = false;

                if (start.ChildrenCount > 0)
                    start.Children[0].RunAction(new CCFadeOut(1.5f));
                if (start.ChildrenCount > 1)
                    start.Children[1].RunAction(new CCTintTo(1.5f,0,0,0));
                
                if (Dots != null)
                    Dots.Deactivate();
                // The end glow is detached, not hidden; Reset adds it back.
                if (end != null)
                    end.RemoveFromParent();
            }

            if (Active && Wall.isCross(Start, End, ball))
            {
                if (isDraw)
                {
                    RutzAudio.DeathByLazer.Play(position: (ball.PositionX - 400f) / 8000f);
                }
                else
                {//если “о лазер пила
                    RutzAudio.Spikes.Play(position: (ball.PositionX - 400f) / 8000f);
                }
                ball.Dead(this);
            }

            // Returns true on every call, whether or not anything happened.
            return true;
        }

        public override void Reset()
        {
            Active = true;
            if (isDraw)
            {
                if (Light2 != null)
                    Light2.Opacity = 150;
                if (Light != null)
                    Light.Opacity = 255;
                stick.RunAction(new CCEaseBounceIn(new CCRotateTo(0.5f, 0)));
                // The old dust was drained and stops its updates once empty, so a new LazerDust in
                // lineColor takes its place.
                if (Dots != null)
                {
                    Dots.RemoveFromParent();
                    Dots = new LazerDust(Start, End)
                    {
                        particleColor = lineColor
                    };
                    AddChild(Dots);
                }

                Ray.Visible = true;
                
            }

            // Undoes the switch-off fade and the black tint on the start sprites.
            if (start != null)
            {
                if (start.ChildrenCount > 0)
                    start.Children[0].Opacity = 255;
                if (start.ChildrenCount > 1)
                    start.Children[1].Color = CCColor3B.White;
            }
            // The switch took the end glow off.
            if (end != null && end.Parent == null)
                AddChild(end, -1);
        }
    }




}
