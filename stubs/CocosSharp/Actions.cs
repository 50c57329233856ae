// Stand-in for the CocosSharp engine (nothing is drawn): actions that change their node frame by
// frame. An action is a reusable description; running it on a node makes a state that is stepped
// each frame and reports, once done, the part of the frame's time it did not use.
using System;

namespace CocosSharp
{
	public abstract class CCActionState
	{
		// Returns the unused time (>= 0) when the action has ended, else -1.
		public abstract float Step(float dt);
	}

	public abstract class CCAction
	{
		internal abstract CCActionState Start(CCNode target);
	}

	public abstract class CCFiniteTimeAction : CCAction { }

	#region Interval actions

	public abstract class CCActionInterval : CCFiniteTimeAction
	{
		internal readonly float Duration;

		protected CCActionInterval(float duration) { Duration = duration; }

		// Takes the start values from the node and returns the update for a fraction 0..1.
		internal abstract Action<float> Begin(CCNode target);

		internal override CCActionState Start(CCNode target) => new State(Duration, Begin(target));

		sealed class State : CCActionState
		{
			readonly float duration;
			readonly Action<float> update;
			float elapsed;

			public State(float duration, Action<float> update) { this.duration = duration; this.update = update; }

			public override float Step(float dt)
			{
				elapsed += dt;
				update(duration <= 0 ? 1 : Math.Min(1, elapsed / duration));
				return elapsed >= duration ? elapsed - duration : -1;
			}
		}

		internal static float Lerp(float from, float to, float f) => from + (to - from) * f;
	}

	public class CCMoveTo : CCActionInterval
	{
		readonly CCPoint to;

		public CCMoveTo(float duration, CCPoint position) : base(duration) { to = position; }

		internal override Action<float> Begin(CCNode t)
		{
			var from = t.Position;
			return f => t.Position = from + (to - from) * f;
		}
	}

	public class CCMoveBy : CCActionInterval
	{
		readonly CCPoint delta;

		public CCMoveBy(float duration, CCPoint position) : base(duration) { delta = position; }

		internal override Action<float> Begin(CCNode t)
		{
			// Relative: whatever moved the node since the last frame is carried into the start point.
			var from = t.Position;
			var last = from;
			return f => { from += t.Position - last; t.Position = last = from + delta * f; };
		}
	}

	public class CCScaleTo : CCActionInterval
	{
		readonly float toX, toY;

		public CCScaleTo(float duration, float scale) : this(duration, scale, scale) { }

		public CCScaleTo(float duration, float scaleX, float scaleY) : base(duration) { toX = scaleX; toY = scaleY; }

		internal override Action<float> Begin(CCNode t)
		{
			float x = t.ScaleX, y = t.ScaleY;
			return f => { t.ScaleX = Lerp(x, toX, f); t.ScaleY = Lerp(y, toY, f); };
		}
	}

	public class CCRotateBy : CCActionInterval
	{
		readonly float byX, byY;

		public CCRotateBy(float duration, float deltaAngle) : this(duration, deltaAngle, deltaAngle) { }

		public CCRotateBy(float duration, float deltaAngleX, float deltaAngleY) : base(duration) { byX = deltaAngleX; byY = deltaAngleY; }

		internal override Action<float> Begin(CCNode t)
		{
			float x = t.RotationX, y = t.RotationY;
			return f => { t.RotationX = x + byX * f; t.RotationY = y + byY * f; };
		}
	}

	public class CCRotateTo : CCActionInterval
	{
		readonly float to;

		public CCRotateTo(float duration, float angle) : base(duration) { to = angle; }

		internal override Action<float> Begin(CCNode t)
		{
			float x = t.RotationX, y = t.RotationY;
			// The rotation goes straight from the start angle to the target. From 350 to 10 it
			// turns back 340 degrees here, while CocosSharp's CCRotateTo takes the shorter way
			// round, within 180 degrees (20 degrees).
			return f => { t.RotationX = Lerp(x, to, f); t.RotationY = Lerp(y, to, f); };
		}
	}

	public class CCFadeTo : CCActionInterval
	{
		readonly byte to;

		public CCFadeTo(float duration, byte opacity) : base(duration) { to = opacity; }

		internal override Action<float> Begin(CCNode t)
		{
			byte from = t.Opacity;
			return f => t.Opacity = (byte)Lerp(from, to, f);
		}
	}

	public class CCFadeIn : CCActionInterval
	{
		public CCFadeIn(float duration) : base(duration) { }

		internal override Action<float> Begin(CCNode t) => f => t.Opacity = (byte)(255 * f);
	}

	public class CCFadeOut : CCActionInterval
	{
		public CCFadeOut(float duration) : base(duration) { }

		internal override Action<float> Begin(CCNode t) => f => t.Opacity = (byte)(255 * (1 - f));
	}

	public class CCTintTo : CCActionInterval
	{
		readonly CCColor3B to;

		public CCTintTo(float duration, byte red, byte green, byte blue) : base(duration) { to = new CCColor3B(red, green, blue); }

		internal override Action<float> Begin(CCNode t)
		{
			var from = t.Color;
			return f => t.Color = new CCColor3B((byte)Lerp(from.R, to.R, f), (byte)Lerp(from.G, to.G, f), (byte)Lerp(from.B, to.B, f));
		}
	}

	#endregion

	#region Eases: the inner action runs over the same time along a curve

	public abstract class CCActionEase : CCActionInterval
	{
		readonly CCActionInterval inner;
		readonly Func<float, float> curve;

		protected CCActionEase(CCActionInterval action, Func<float, float> curve) : base(action.Duration)
		{
			inner = action;
			this.curve = curve;
		}

		internal override Action<float> Begin(CCNode target)
		{
			var update = inner.Begin(target);
			return f => update(f >= 1 ? 1 : curve(f));
		}

		internal static float BounceOut(float t)
		{
			if (t < 1 / 2.75f)
				return 7.5625f * t * t;
			if (t < 2 / 2.75f)
				return 7.5625f * (t -= 1.5f / 2.75f) * t + 0.75f;
			if (t < 2.5f / 2.75f)
				return 7.5625f * (t -= 2.25f / 2.75f) * t + 0.9375f;
			return 7.5625f * (t -= 2.625f / 2.75f) * t + 0.984375f;
		}

		internal static float ElasticOut(float t) =>
			t <= 0 ? 0 : (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075) * 2 * Math.PI / 0.3) + 1);
	}

	public class CCEaseBackOut : CCActionEase
	{
		public CCEaseBackOut(CCActionInterval action) : base(action, t => { t -= 1; return t * t * (2.70158f * t + 1.70158f) + 1; }) { }
	}

	public class CCEaseBounceOut : CCActionEase
	{
		public CCEaseBounceOut(CCActionInterval action) : base(action, BounceOut) { }
	}

	public class CCEaseBounceIn : CCActionEase
	{
		public CCEaseBounceIn(CCActionInterval action) : base(action, t => 1 - BounceOut(1 - t)) { }
	}

	public class CCEaseBounceInOut : CCActionEase
	{
		public CCEaseBounceInOut(CCActionInterval action)
			: base(action, t => t < 0.5f ? (1 - BounceOut(1 - 2 * t)) / 2 : BounceOut(2 * t - 1) / 2 + 0.5f) { }
	}

	public class CCEaseElastic : CCActionEase
	{
		public CCEaseElastic(CCActionInterval action) : base(action, ElasticOut) { }
	}

	public class CCEaseElasticOut : CCActionEase
	{
		public CCEaseElasticOut(CCActionInterval action) : base(action, ElasticOut) { }
	}

	public class CCEaseExponentialIn : CCActionEase
	{
		public CCEaseExponentialIn(CCActionInterval action) : base(action, t => t <= 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1))) { }
	}

	public class CCEaseExponentialOut : CCActionEase
	{
		public CCEaseExponentialOut(CCActionInterval action) : base(action, t => 1 - (float)Math.Pow(2, -10 * t)) { }
	}

	#endregion

	#region Call, sequence, spawn, repeat

	public class CCCallFunc : CCFiniteTimeAction
	{
		readonly Action selector;

		public CCCallFunc(Action selector) { this.selector = selector; }

		internal override CCActionState Start(CCNode target) => new State { Call = selector };

		sealed class State : CCActionState
		{
			public Action Call;

			public override float Step(float dt)
			{
				var call = Call;
				Call = null;
				call?.Invoke();
				return dt;
			}
		}
	}

	// Runs its actions one after another; each starts when reached, with the time the one before left over.
	public class CCSequence : CCFiniteTimeAction
	{
		readonly CCFiniteTimeAction[] actions;

		public CCSequence(params CCFiniteTimeAction[] actions) { this.actions = actions; }

		internal override CCActionState Start(CCNode target) => new State { Target = target, Actions = actions };

		sealed class State : CCActionState
		{
			public CCNode Target;
			public CCFiniteTimeAction[] Actions;
			int index;
			CCActionState current;

			public override float Step(float dt)
			{
				while (index < Actions.Length)
				{
					current ??= Actions[index].Start(Target);
					float left = current.Step(dt);
					if (left < 0)
						return -1;
					dt = left;
					current = null;
					index++;
				}
				return dt;
			}
		}
	}

	// Runs its actions together and ends when the last of them that can end has ended; a
	// repeat-forever among them is stopped then.
	public class CCSpawn : CCFiniteTimeAction
	{
		readonly CCFiniteTimeAction[] actions;

		public CCSpawn(params CCFiniteTimeAction[] actions) { this.actions = actions; }

		internal override CCActionState Start(CCNode target) => new State(Array.ConvertAll(actions, a => a.Start(target)), actions);

		sealed class State : CCActionState
		{
			readonly CCActionState[] states;
			readonly CCFiniteTimeAction[] actions;

			public State(CCActionState[] states, CCFiniteTimeAction[] actions) { this.states = states; this.actions = actions; }

			public override float Step(float dt)
			{
				bool running = false;
				float left = dt;
				for (int i = 0; i < states.Length; i++)
				{
					if (states[i] == null)
						continue;
					float r = states[i].Step(dt);
					if (r >= 0)
					{
						states[i] = null;
						left = Math.Min(left, r);
					}
					else if (!(actions[i] is CCRepeatForever))
						running = true;
				}
				return running ? -1 : left;
			}
		}
	}

	public class CCParallel : CCSpawn
	{
		public CCParallel(params CCFiniteTimeAction[] actions) : base(actions) { }
	}

	public class CCRepeat : CCFiniteTimeAction
	{
		readonly CCFiniteTimeAction action;
		readonly int times;

		public CCRepeat(CCFiniteTimeAction action, int times) { this.action = action; this.times = times; }

		internal override CCActionState Start(CCNode target) => new RepeatState(action, times, target);
	}

	public class CCRepeatForever : CCFiniteTimeAction
	{
		readonly CCFiniteTimeAction action;

		public CCRepeatForever(params CCFiniteTimeAction[] actions)
		{
			action = actions.Length == 1 ? actions[0] : new CCSequence(actions);
		}

		internal override CCActionState Start(CCNode target) => new RepeatState(action, 0, target);
	}

	// Restarts the action each time it ends, `times` times (0: for ever); an action that ends
	// without using any time restarts at most once a frame.
	sealed class RepeatState : CCActionState
	{
		readonly CCFiniteTimeAction action;
		readonly int times;
		readonly CCNode target;
		CCActionState current;
		int done;

		public RepeatState(CCFiniteTimeAction action, int times, CCNode target)
		{
			this.action = action;
			this.times = times;
			this.target = target;
			current = action.Start(target);
		}

		public override float Step(float dt)
		{
			float left;
			while ((left = current.Step(dt)) >= 0)
			{
				if (times > 0 && ++done == times)
					return left;
				current = action.Start(target);
				if (left >= dt)
					return -1;
				dt = left;
			}
			return -1;
		}
	}

	#endregion
}
