/*
 * Drives a turret: a foot sprite plus a rotating head holding two muzzle-flash sprites. Each
 * frame, step looks for balls within the detection radius. With none, the head idles, turning by
 * random angles after random pauses. With some, the turret becomes active, keeps one target and
 * keeps turning the head toward it. Every 0.15 s MakeShot fires a bullet along the head's rotation
 * while the target lives. OnEnter starts both schedules and OnExit cancels them.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using Microsoft.Xna.Framework.Audio;
using LANVOLIX.Logic.AudioManager;
using LANVOLIX.Logic.Walls;

namespace LANVOLIX.Logic.LevelObjects
{
    public class Turel : LevelObject
    {
        private Level _level;
        int detectionRadius;

        private Ball TargetBall;
        public float Speed { get; set; }

        private bool isActive;
        private bool shooting = true;

        /// <summary>
        /// Refreshed each active frame from the target's isDead; MakeShot holds fire while it is
        /// set.
        /// </summary>
        public bool _isTargetDead;
        private float _length = 45f;
        private float _shootDelay = 0.5f;

        /// <summary>
        /// Both actions double as flags that a turn is pending or running; their completion
        /// callbacks set them back to null.
        /// </summary>
        private CCRotateBy freeAction;
        private CCRotateTo shootAction;

        CCSprite ShootOreol1;
        CCSprite ShootOreol2;

        /// <summary>
        /// The head, which turns while the foot stays still.
        /// </summary>
        private CCNode movePart;
        private bool isHittingBall;

        public Turel(CCPoint position, int DetectionRadius, Level level, int skinID = 1)
        {
            ShootOreol1 = new CCSprite("images/Shot1") {Visible = false};
            ShootOreol2 = new CCSprite("images/Shot2") {Visible = false};

            Position = position;
            detectionRadius = DetectionRadius;
            isActive = false;
            _level = level;
            TargetBall = level.Balls[0];
            movePart = new CCNode();
            movePart.AddChild(new CCSprite("images/TurelHead"));
            Speed = 4f;
            this.AddChild(new CCSprite("images/TurelFoot"));
            movePart.AddChild(ShootOreol1);
            movePart.AddChild(ShootOreol2);

            this.AddChild(movePart);
        }

        /// <summary>
        /// Clears only the dead-target flag.
        /// </summary>
        public override void Reset()
        {
            _isTargetDead = false;
        }

        void step(float obj)
        {
            if (shooting)
            {
                if (!isActive)
                {
                    if (freeAction == null)
                    {
                        // A random turn of up to 180 degrees either way. Its time scales with
                        // size: 90 degrees at Speed 4 takes 1 s.
                        int angle = CCRandom.GetRandomInt(-180, 180);
                        float time = Math.Abs(angle) * Speed / 360;
                        freeAction = new CCRotateBy(time, angle);

                        this.ScheduleOnce((dt) =>
                            {
                                
                                // Activation may have cleared the planned turn during the 1 to 2.5
                                // s wait, so it runs only if it still exists.
                                if (freeAction != null)
                                {
                                    // The callback stops the turning sound started just below.
                                    movePart.RunAction(new CCSequence(freeAction, new CCCallFunc(() => { RutzAudio.turret_turn_process.Stop(); freeAction = null; })));
                                    RutzAudio.turret_turn_process.Play(true, 0, (PositionX - 400) / 8000.0f);
                                }
                            }, CCRandom.GetRandomFloat(1f, 2.5f));   
                    }
                }
                else
                    if (TargetBall != null)
                    {
                        if (TargetBall.isDead)
                        {
                            _isTargetDead = true;
                        }
                        else
                        {
                            _isTargetDead = false;
                        }

                        RutzAudio.turret_turn_process.Stop();
                        if (shootAction == null)
                        {
                            // Both branches reduce to 180 minus the value, giving the same
                            // clockwise-from-+Y heading that Bullet.Run uses. For a target to the
                            // left, Atan2 gives 0, minus 90 is -90, and the result is 270.
                            float angle =
                                    CCMathHelper.ToDegrees((float)Math.Atan2(Position.Y - TargetBall.PositionY, PositionX - TargetBall.PositionX)) - 90;
                            if (angle < 90)
                            {
                                angle = Math.Abs(90 - angle) + 90;
                            }
                            else if (angle > 90)
                            {
                                angle = 90 - Math.Abs(90 - angle);
                            }

                            // Each aim turn lasts 0.5 s. When it completes, its callback nulls
                            // shootAction, so the aim is recomputed about twice a second.
                            shootAction = new CCRotateTo(_shootDelay, angle);
                                this.ScheduleOnce((dt) =>
                                {
                                    if (shootAction != null)
                                    {
                                        movePart.RunAction(new CCSequence(shootAction, new CCCallFunc(() => { RutzAudio.turret_turn_process.Stop(); shootAction = null; })));
                                        RutzAudio.turret_turn_process.Play(false, 0, (PositionX - 400) / 8000.0f);
                                    }
                                }, 0f);
                        }
                    }

            }


            // The in-range list is rebuilt every frame.
            List<Ball> targets = new List<Ball>();

            foreach (Ball ball in _level.Balls)
            {
                if (CCPoint.Distance(ball.Position, this.Position) < detectionRadius)
                {
                    targets.Add(ball);
                }
            }

            // Losing all targets, or the ending animation starting, makes the turret idle. The
            // switch sound plays only on the active-to-idle change.
            if (targets.Count == 0 || _level.isEndingAnimationRunning)
            {
                if (isActive)
                {
                    this.StopAllActions();
                    freeAction = null;
                    RutzAudio.turret_switch.Play(false, 0, (PositionX - 400) / 8000.0f);
                }
                isActive = false;
                // Clearing the target makes the next activation pick again.
                TargetBall = null;
                return;
            }

            // The switch from idle to active drops pending idle and aim turns so aiming starts
            // fresh.
            if (!isActive)
            {
                // The idle turn runs on the head, so it is stopped there and not planned again.
                movePart.StopAllActions();
                freeAction = null;
                shootAction = null;
                RutzAudio.turret_switch.Play(false, 0, (PositionX - 400) / 8000.0f);
            }
            isActive = true;

            // The chosen ball is kept while any ball is in range, even after it leaves range
            // itself.
            if (TargetBall == null)
            {
                TargetBall = targets[0];
            }

            
        }

        private void MakeShot(float dt)
        {
            if (shooting)
            {
                if (isActive)
                {
                    //SHOT SOUND
                    if (!_isTargetDead)
                    {
                        RutzAudio.turret_shot.Play(false, 0, (PositionX - 400) / 8000.0f);
                        // The bullet leaves from the turret's position along the head's current X
                        // rotation.
                        _level.bulletFactory.MakeShot(Position, movePart.RotationX);

                        // Starts the flash flicker, which Shotting ends after 0.3 s.
                        this.Schedule(Shotting, 0.01f);
                          
                    }
                }
            }
        }

        private void Shotting(float dt)
        {
            // An r of 0 shows the first flash sprite; any other value shows the second.
            int r = CCRandom.GetRandomInt(0, 2);
            if (r == 0)
            {
                ShootOreol1.Visible = true;
                ShootOreol2.Visible = false;
            }
            else
            {
                ShootOreol2.Visible = true;
                ShootOreol1.Visible = false;
            }


            // Each flicker call schedules a 0.3 s timer that cancels the flicker and hides both
            // flashes.
            this.ScheduleOnce((item) =>
            {
                this.Unschedule(Shotting);
                ShootOreol1.Visible = false;
                ShootOreol2.Visible = false;
            }, 0.3f);
        }

        public override void OnEnter()
        {
            base.OnEnter();
            this.Schedule(step);
            this.Schedule(MakeShot, 0.15f);
        }

        public override void OnExit()
        {
            base.OnExit();
            this.StopAllActions();
            this.UnscheduleAll();
            // Stops the turning sound, which is otherwise stopped only when a turn ends.
            RutzAudio.turret_turn_process.Stop();
        }

       
    }
}
