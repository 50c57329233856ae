/*
 * Counts a label's text up from start to end over roughly the given duration, ticking 30 times a
 * second while the label gently pulses in scale. The label's Tag holds the current count.
 */
using System;
using CocosSharp;

namespace LANVOLIX.Logic.Effects
{
	public class LabelAnimator : CCNode
	{

		CCLabelTtf _label;
		int _start;
		int _end;
		float _duration;	
		float dt;
		float _d_value;

		public LabelAnimator (CCLabelTtf label, int start,int end, float duration)
		{
			this._label = label;
			this._start = start;
			this._end = end;
			this._duration = duration;
		}

		public void Run()
		{
			dt = 1.0f / 30;

			int range = _end - _start;

			// Step per tick. Example: 0 to 100 over 1 s is 30 ticks, or 3.33 per tick. Ceiling
			// turns each step into 4, so the count reaches 100 after 25 ticks.
			_d_value = range / (_duration / dt);

			_label.Tag = _start;

			_label.RunAction(new CCRepeatForever(new CCSequence (
				new CCScaleTo (0.2f, _label.ScaleX + 0.01f),
				new CCScaleTo (0.2f, _label.ScaleX - 0.01f))
			));

			Schedule (animLabelScheduler,dt);

		}

		private void animLabelScheduler (float obj)
		{
			if (_label != null)
			{
				// If end is not above start, the first tick goes straight to the final branch and
				// shows end.
				if(	_label.Tag<_end)
				{
					_label.Tag = (int)Math.Ceiling((_label.Tag + _d_value));

					_label.Text = _label.Tag.ToString();
				}
				else
				{
					_label.Tag=_end;
					// Finishing stops the pulse and sets the scale to 0.6, not back to the scale
					// the label had before.
					_label.StopAllActions ();
					_label.Scale = 0.6f;
					_label.Text=_end.ToString();
					Unschedule (animLabelScheduler);
				}
			}
		}

	}
}
