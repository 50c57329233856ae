/*
 * Draws a horizontal bar whose filled width is Value/MaxValue of LineWidth, with a pulsing shine
 * sprite at the fill edge, and animates Value over time. Redraw is scheduled every frame, so any
 * change to Value shows on the next frame. Each animation method computes a fixed per-tick step
 * from distance and duration and schedules a callback every 1/30 s; the callback adds that step
 * until a target is reached. AddValueWithAnimation can wrap past MaxValue: it splits the change
 * into queued segments and bumps an optional label's counter for each wrap.
 */
using System.Collections.Generic;
using System.Timers;
using CocosSharp;
using Microsoft.Xna.Framework;

namespace LANVOLIX.Logic.Layers
{
    class ProgressLine : CCNode
    {
        CCNode toUpdateNode;
        CCLabelTtf labelTtfToUpdate;

        public int LineHeight { get; set; }
        public int LineWidth { get; set; }
        public int MaxValue { get; set; }
        public int MinValue { get; set; }
        public float Value { get; set; }
        CCDrawNode backLine = new CCDrawNode();
        CCDrawNode frontLine = new CCDrawNode();
        /// <summary>
        /// Pending animation segments, each stored with X as the start value and Y as the end
        /// value.
        /// </summary>
        private Queue<CCPoint> positionsQueue = new Queue<CCPoint>();
        private CCPoint currentPoint = new CCPoint();
        CCSprite shine = new CCSprite(ResourseManager.Images.LevelResult.Shine_xnb);

        public ProgressLine(int width, int height, int maxvalue, int value)
        {
            MaxValue = maxvalue;
            Value = value;
            LineHeight = height;
            LineWidth = width;
            Redraw(0);

            AddChild(backLine);
            AddChild(frontLine);
            AddChild(shine);

            shine.Scale = 0.05f;

            shine.RunAction(new
                                CCRepeatForever(new CCSequence(new CCScaleTo(0.1f, 0.06f), new CCScaleTo(0.1f, 0.08f))));

            Schedule(Redraw);
        }

        /// <summary>
        /// Both rectangles are drawn into backLine, black at full size first and the white fill on
        /// top. Example: LineWidth 200, Value 30 and MaxValue 100 give a 60-wide fill and put the
        /// shine at x 60, y LineHeight/2.
        /// </summary>
        public void Redraw(float dt)
        {
            backLine.Clear();
            backLine.DrawRect(new CCRect(0, 0, LineWidth, LineHeight), CCColor4B.Black);

            frontLine.Clear();

            backLine.DrawRect(new CCRect(0, 0, ((LineWidth*Value)/MaxValue), LineHeight), CCColor4B.White);
            shine.Position = new CCPoint(((LineWidth*Value)/MaxValue), (LineHeight/2));
        }

        /// <summary>
        /// Value is compared to the segment end before the step is added, so it can pass the end by
        /// up to one step.
        /// </summary>
        private void OnStepAnim(float dt)
        {
            if (Value < currentPoint.Y)
            {
                Value += _dvalueToEndAnim;
            }
            else
            {
                if (positionsQueue.Count > 0)
                {
                    // A new segment makes Value jump to its start, which is 0 after a wrap, and
                    // then flashes the shine and pulses the optional node.
                    currentPoint = positionsQueue.Dequeue();
                    Value = currentPoint.X;
                    shine.RunAction(new CCSequence(new CCFadeOut(0.1f), new CCFadeIn(0.2f)));
                    if (toUpdateNode != null)
                    {
                        toUpdateNode.StopAllActions();
                        toUpdateNode.Scale = 1.0f;
                        toUpdateNode.RunAction(
                            new CCSequence(new CCEaseBackOut(new CCScaleTo(0.1f, 1.3f)), new CCScaleTo(0.1f, 1.0f)));
                    }

                    if (labelTtfToUpdate != null)
                    {
                        // The label's Tag serves as the counter it displays; it rises once per
                        // segment dequeued here, which is once per wrap.
                        labelTtfToUpdate.Tag += 1;
                        labelTtfToUpdate.RunAction(
                            new CCSequence(new CCEaseBackOut(new CCScaleTo(0.5f, 1.2f)), new CCScaleTo(0.1f, 1.0f)));
                        labelTtfToUpdate.Text = labelTtfToUpdate.Tag.ToString();
                    }
                }
                else
                {
                    // When all segments are done, the shine is hidden and the step stops until the
                    // next animation.
                    shine.Opacity = 0;
                    Unschedule(OnStepAnim);
                }
            }
        }


        /// <summary>
        /// Example with MaxValue 100, Value 30 and newValue 250: total is 280, y is 80 and x is 2.
        /// The queue becomes (30,100), (0,100), (0,80). The first segment is taken at once, so the
        /// label counter rises twice before Value ramps to 80.
        /// </summary>
        public void AddValueWithAnimation(int newValue, CCNode toUpdate = null, CCLabelTtf label = null, float duration = 1.0f)
        {

            float oneTickTime = (1.0f/30.0f);

            int totalValue = (int) Value + newValue;

            // y is the fill left for the last segment, and x is how many times MaxValue is
            // crossed.
            var y = totalValue%MaxValue;
            var x = totalValue/MaxValue;


            toUpdateNode = toUpdate;
            labelTtfToUpdate = label;


            if (x == 0)
            { // no need for circles
                positionsQueue.Enqueue(new CCPoint(Value, y));
            }
            else
            {
                positionsQueue.Enqueue(new CCPoint(Value, MaxValue));
                for (int element = 0; element < x - 1; element++)
                {
                    positionsQueue.Enqueue(new CCPoint(0, MaxValue));
                }
                positionsQueue.Enqueue(new CCPoint(0, y));
            }

            currentPoint = positionsQueue.Dequeue();

            shine.RunAction(new CCFadeTo(0.2f, 255));

            // Step per tick is newValue divided by the number of ticks in duration; for example,
            // 250 over 1 s gives 250/30 ≈ 8.33.
            _dvalueToEndAnim = newValue/(duration/oneTickTime);
            Schedule(OnStepAnim, oneTickTime);
        }

        /// <summary>
        /// This step is shared by every animation in this class, so starting one animation changes
        /// the speed of any that is still running.
        /// </summary>
        private float _dvalueToEndAnim;

        /// <summary>
        /// Fills from the current Value to MaxValue; for example, MaxValue 100 and Value 40 over 1
        /// s gives a step of 2 per tick. The literal equals 1/30.
        /// </summary>
        public void RunAnimToEnd(float duration = 1.0f)
        {
            float oneTickTime = 0.033333335f;

            float delvalue = (MaxValue - Value);
            _dvalueToEndAnim = delvalue/(duration/oneTickTime);

            Schedule(_runAnimToEndSheduler, oneTickTime);
        }

        private void _runAnimToEndSheduler(float dt)
        {
            if (Value < MaxValue)
            {
                Value += _dvalueToEndAnim;
            }
            else
            {
                // After filling, Value snaps back to 0, leaving the bar empty.
                Value = 0;

                Unschedule(_runAnimToEndSheduler);
            }
        }

        public void RunAnimFromZeroToValue(int value, float duration = 1.0f)
        {
            // A zero target sets the bar empty and schedules nothing.
            if (value == 0)
            {
                Value = 0;
                return;
            }

            float oneTickTime = 0.033333335f;

            _dvalueToEndAnim = value / (duration / oneTickTime);

            Value = 0;

            _animTargetValue = value;

            Schedule(_runAnimFromZeroToValueScheduler, oneTickTime);
        }

        /// <summary>
        /// This target is shared by RunAnimFromZeroToValue and RunAnimFromValueToValue, which use
        /// the same scheduler.
        /// </summary>
        private int _animTargetValue;

        private void _runAnimFromZeroToValueScheduler(float dt)
        {
            if (Value < _animTargetValue)
            {
                Value += _dvalueToEndAnim;
            }
            else
            {
                Unschedule(_runAnimFromZeroToValueScheduler);
            }
        }

        private int _subValueForAmin2;
        /// <summary>
        /// If valueTo is not above valueFrom, the first tick unschedules at once and leaves Value
        /// at valueFrom.
        /// </summary>
        public void RunAnimFromValueToValue(int valueFrom, int valueTo, float duration = 1.0f)
        {
            float oneTickTime = 0.033333335f;

            float delvalue = (valueTo - valueFrom);

            _dvalueToEndAnim = delvalue / (duration / oneTickTime);

            Value = valueFrom;

            _animTargetValue = valueTo;

            Schedule(_runAnimFromZeroToValueScheduler, oneTickTime);
        }        
    }
}
