// Stand-in for the CocosSharp engine (nothing is drawn): the node tree with its transform, actions,
// scheduler, event listeners and lifecycle calls, and the scene and layer nodes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace CocosSharp
{
	public class CCRawList<T> : IEnumerable<T>
	{
		internal readonly List<T> Items = new List<T>();

		public int Count => Items.Count;
		public T this[int index] => Items[index];

		// By index, so a loop may remove children as it goes.
		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < Items.Count; i++)
				yield return Items[i];
		}

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public class CCNode : IDisposable
	{
		class Timer
		{
			public Action<float> Callback;
			public float Interval, Elapsed;
			public bool Once;
		}

		readonly CCRawList<CCNode> children = new CCRawList<CCNode>();
		readonly List<Timer> timers = new List<Timer>();
		readonly List<CCActionState> actions = new List<CCActionState>();
		internal readonly List<CCEventListener> Listeners = new List<CCEventListener>();
		internal CCScene scene;
		int zOrder;

		public CCNode Parent { get; private set; }
		public CCRawList<CCNode> Children => children;
		public int ChildrenCount => children.Count;
		public int Tag { get; set; }
		public bool Visible { get; set; } = true;
		public CCPoint Position { get; set; }
		public CCPoint AnchorPoint { get; set; }
		public CCSize ContentSize { get; internal set; }
		public float ScaleX { get; set; } = 1;
		public float ScaleY { get; set; } = 1;
		public float RotationX { get; set; }
		public float RotationY { get; set; }
		public byte Opacity { get; set; } = 255;
		public CCColor3B Color { get; set; } = CCColor3B.White;
		internal bool IsRunning { get; private set; }

		public float PositionX { get => Position.X; set => Position = new CCPoint(value, Position.Y); }
		public float PositionY { get => Position.Y; set => Position = new CCPoint(Position.X, value); }
		public float Scale { get => ScaleX; set => ScaleX = ScaleY = value; }
		public float Rotation { get => RotationX; set => RotationX = RotationY = value; }

		public CCScene Scene => scene;
		public CCWindow Window => scene?.window;
		public CCLayer Layer => this as CCLayer ?? Parent?.Layer;
		public CCRect VisibleBoundsWorldspace => new CCRect(0, 0, CCWindow.DesignSize.Width, CCWindow.DesignSize.Height);
		public int NumberOfRunningActions => actions.Count;

		#region Tree

		public CCNode AddChild(CCNode child, int zOrder, int tag)
		{
			child.Tag = tag;
			return AddChild(child, zOrder);
		}

		// Children stay ordered by z, and by insertion within one z.
		public CCNode AddChild(CCNode child, int zOrder = 0)
		{
			child.zOrder = zOrder;
			child.Parent = this;
			children.Items.Insert(children.Items.FindLastIndex(c => c.zOrder <= zOrder) + 1, child);
			if (scene != null)
				child.SetScene(scene);
			if (IsRunning)
				child.OnEnter();
			return child;
		}

		public CCNode GetChildByTag(int tag) => children.Items.Find(c => c.Tag == tag);

		public void RemoveChild(CCNode child, bool cleanup = true)
		{
			if (!children.Items.Remove(child))
				return;
			if (child.IsRunning)
				child.OnExit();
			if (cleanup)
				child.Cleanup();
			child.Parent = null;
			child.SetScene(null);
		}

		public void RemoveFromParent(bool cleanup = true) => Parent?.RemoveChild(this, cleanup);

		public void RemoveAllChildren(bool cleanup = true)
		{
			foreach (var child in children.Items.ToArray())
				RemoveChild(child, cleanup);
		}

		public void RemoveAllChildrenByTag(int tag, bool cleanup = true)
		{
			foreach (var child in children.Items.Where(c => c.Tag == tag).ToArray())
				RemoveChild(child, cleanup);
		}

		internal void SetScene(CCScene newScene)
		{
			var list = children.Items.ToArray();
			scene = newScene;
			if (newScene != null)
				AddedToScene();
			foreach (var child in list)
				child.SetScene(newScene);
		}

		protected virtual void AddedToScene() { }

		public virtual void OnEnter()
		{
			IsRunning = true;
			foreach (var child in children.Items.ToArray())
				child.OnEnter();
		}

		public virtual void OnExit()
		{
			IsRunning = false;
			foreach (var child in children.Items.ToArray())
				child.OnExit();
		}

		internal void Cleanup()
		{
			StopAllActions();
			UnscheduleAll();
			foreach (var child in children.Items.ToArray())
				child.Cleanup();
		}

		public void Dispose() => Dispose(true);

		protected virtual void Dispose(bool disposing) => Cleanup();

		#endregion

		#region Transform

		// Maps a point of this node's content to its parent's space: anchor, scale, clockwise
		// rotation (RotationX turns the x axis, RotationY the y axis), then position.
		CCPoint ToParent(CCPoint p)
		{
			float x = (p.X - AnchorPoint.X * ContentSize.Width) * ScaleX;
			float y = (p.Y - AnchorPoint.Y * ContentSize.Height) * ScaleY;
			double ax = -RotationX * Math.PI / 180, ay = -RotationY * Math.PI / 180;
			return new CCPoint(Position.X + (float)(x * Math.Cos(ax) - y * Math.Sin(ay)),
				Position.Y + (float)(x * Math.Sin(ax) + y * Math.Cos(ay)));
		}

		public CCPoint ConvertToWorldspace(CCPoint point)
		{
			for (var node = this; node != null; node = node.Parent)
				point = node.ToParent(point);
			return point;
		}

		public CCRect BoundingBoxTransformedToWorld
		{
			get
			{
				var corners = new[] {
					ConvertToWorldspace(CCPoint.Zero), ConvertToWorldspace(new CCPoint(ContentSize.Width, 0)),
					ConvertToWorldspace(new CCPoint(0, ContentSize.Height)), ConvertToWorldspace(new CCPoint(ContentSize.Width, ContentSize.Height)) };
				float minX = corners.Min(c => c.X), minY = corners.Min(c => c.Y);
				return new CCRect(minX, minY, corners.Max(c => c.X) - minX, corners.Max(c => c.Y) - minY);
			}
		}

		#endregion

		#region Drawing (nothing is drawn; Visit runs the Draw overrides)

		protected virtual void Draw() { }

		public void Visit()
		{
			if (!Visible)
				return;
			Draw();
			foreach (var child in children.Items.ToArray())
				child.Visit();
		}

		#endregion

		#region Actions

		public CCActionState RunAction(CCAction action)
		{
			var state = action.Start(this);
			actions.Add(state);
			return state;
		}

		public void StopAction(CCActionState actionState) => actions.Remove(actionState);

		/// <summary>
		/// The paused argument is ignored in this stub, so the action always starts at once; in
		/// CocosSharp, an action added with paused set to true waits until the node's actions are
		/// resumed.
		/// </summary>
		public void AddAction(CCAction action, bool paused = false) => RunAction(action);

		public void RunActions(params CCFiniteTimeAction[] actions) => RunAction(new CCSequence(actions));

		public void RepeatForever(params CCFiniteTimeAction[] actions) => RunAction(new CCRepeatForever(actions));

		public void StopAllActions() => actions.Clear();

		internal void StepActions(float dt)
		{
			foreach (var state in actions.ToArray())
				if (actions.Contains(state) && state.Step(dt) >= 0)
					actions.Remove(state);
		}

		#endregion

		#region Scheduler

		// Scheduling a callback that is already scheduled only changes its interval.
		public void Schedule(Action<float> selector, float interval = 0)
		{
			var timer = timers.Find(t => t.Callback == selector && !t.Once);
			if (timer == null)
				timers.Add(new Timer { Callback = selector, Interval = interval });
			else
				timer.Interval = interval;
		}

		public void ScheduleOnce(Action<float> selector, float delay) =>
			timers.Add(new Timer { Callback = selector, Interval = delay, Once = true });

		public void Unschedule(Action<float> selector) => timers.RemoveAll(t => t.Callback == selector);

		public void UnscheduleAll() => timers.Clear();

		internal void StepTimers(float dt)
		{
			foreach (var timer in timers.ToArray())
			{
				if (!timers.Contains(timer))
					continue;
				timer.Elapsed += dt;
				if (timer.Elapsed < timer.Interval)
					continue;
				float elapsed = timer.Elapsed;
				timer.Elapsed = 0;
				if (timer.Once)
					timers.Remove(timer);
				timer.Callback(elapsed);
			}
		}

		#endregion

		#region Event listeners

		// A listener belongs to one node (this one when none is given); adding it again does nothing.
		public void AddEventListener(CCEventListener listener, CCNode node = null)
		{
			if (listener.Node != null)
				return;
			listener.Node = node ?? this;
			listener.Node.Listeners.Add(listener);
		}

		public void RemoveEventListener(CCEventListener listener)
		{
			listener.Node?.Listeners.Remove(listener);
			listener.Node = null;
		}

		#endregion
	}

	public class CCScene : CCNode
	{
		internal readonly CCWindow window;

		public CCScene(CCWindow window)
		{
			this.window = window;
			scene = this;
			ContentSize = CCWindow.DesignSize;
		}
	}

	public class CCLayer : CCNode
	{
		public CCLayer()
		{
			ContentSize = CCWindow.DesignSize;
		}
	}

	public class CCLayerColor : CCLayer
	{
		public CCLayerColor(CCColor4B? color = null)
		{
			if (color is CCColor4B c)
			{
				Color = new CCColor3B(c.R, c.G, c.B);
				Opacity = c.A;
			}
		}
	}
}
