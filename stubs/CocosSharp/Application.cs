// Stand-in for the CocosSharp engine (nothing is drawn): the application and its command loop in
// place of the phone's screen and keys, the window and its director with the scene stack, touch and
// keyboard events, the content manager (sounds through MonoGame) and the music player.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Audio;

namespace CocosSharp
{
	public class CCApplicationDelegate
	{
		public virtual void ApplicationDidFinishLaunching(CCApplication application, CCWindow mainWindow) { }

		public virtual void ApplicationDidEnterBackground(CCApplication application) { }

		public virtual void ApplicationWillEnterForeground(CCApplication application) { }
	}

	// Runs the game at fixed 1/60 s frames on the calling thread, driven by typed commands:
	// tap X Y, down X Y, move X Y, up X Y, drag X1 Y1 X2 Y2, back, wait S, screen, quit.
	// X Y are design coordinates (800x480, origin bottom left), the same as node positions.
	public class CCApplication
	{
		const float FrameTime = 1 / 60f;

		static TextReader input;
		static TextWriter output;
		readonly FrameTasks tasks = new FrameTasks();
		// The fingers on the screen by id, but for the one a menu holds.
		readonly SortedDictionary<int, CCTouch> touches = new SortedDictionary<int, CCTouch>();
		CCTouch menuTouch;
		int menuFinger;
		CCMenu touchMenu;
		CCMenuItem touchItem;

		public static CCApplication SharedApplication { get; private set; }
		public static TextReader Input { get => input ?? Console.In; set => input = value; }
		public static TextWriter Output { get => output ?? Console.Out; set => output = value; }

		public CCApplicationDelegate ApplicationDelegate { get; set; }
		public string ContentRootDirectory { get; set; } = "Content";
		public CCWindow MainWindow { get; } = new CCWindow();
		public bool HasExited { get; private set; }

		public CCApplication(bool isFullScreen = true, CCSize? mainWindowSize = null)
		{
			SharedApplication = this;
		}

		internal static string ContentPath(string name) =>
			Path.Combine(AppContext.BaseDirectory, SharedApplication?.ContentRootDirectory ?? "Content", name);

		public void StartGame()
		{
			tasks.Run(() => ApplicationDelegate?.ApplicationDidFinishLaunching(this, MainWindow));
			string line;
			while (!HasExited && (line = Input.ReadLine()) != null)
				Execute(line);
		}

		public void ExitGame() => HasExited = true;

		public string Execute(string command)
		{
			var words = command.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0)
				return "";
			var n = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
			int needed = words[0] switch { "tap" or "down" or "move" or "up" => 2, "drag" => 4, "wait" => 1, _ => 0 };
			string printed = "";
			if (n.Length < needed || n.Take(needed).Any(float.IsNaN))
				printed = "usage: tap X Y | down X Y | move X Y | up X Y | drag X1 Y1 X2 Y2 | back | wait S | screen | quit\n";
			else
				switch (words[0])
				{
					case "tap": Tap(n[0], n[1]); break;
					case "down": Down(n[0], n[1]); break;
					case "move": Move(n[0], n[1]); break;
					case "up": Up(n[0], n[1]); break;
					case "drag": Drag(n[0], n[1], n[2], n[3]); break;
					case "back": Back(); break;
					case "wait": Wait(n[0]); break;
					case "screen": printed = Screen(); break;
					case "quit": ExitGame(); break;
					default: printed = "unknown command: " + words[0] + "\n"; break;
				}
			Output.Write(printed);
			return printed;
		}

		#region Frames

		// A frame: a pending scene change takes effect, then every node of the running scene steps
		// its actions, then its scheduled callbacks; tasks the game started run at the frame's end.
		void Frame()
		{
			tasks.Run(() =>
			{
				var director = MainWindow.DefaultDirector;
				director.SetNextScene();
				if (director.RunningScene == null)
					return;
				var nodes = new List<CCNode>();
				Collect(director.RunningScene, nodes, false);
				foreach (var node in nodes)
					if (node.IsRunning)
						node.StepActions(FrameTime);
				foreach (var node in nodes)
					if (node.IsRunning)
						node.StepTimers(FrameTime);
			});
			tasks.RunPending();
		}

		static void Collect(CCNode node, List<CCNode> nodes, bool visibleOnly)
		{
			if (visibleOnly && !node.Visible)
				return;
			nodes.Add(node);
			foreach (var child in node.Children.Items.ToArray())
				Collect(child, nodes, visibleOnly);
		}

		public void Wait(float seconds)
		{
			for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
				Frame();
		}

		void Frames(int count)
		{
			for (; count > 0; count--)
				Frame();
		}

		#endregion

		#region Touch and keys

		// Visible nodes of the running scene, top-most (drawn last) first.
		List<CCNode> TopFirst()
		{
			var nodes = new List<CCNode>();
			if (MainWindow.DefaultDirector.RunningScene != null)
				Collect(MainWindow.DefaultDirector.RunningScene, nodes, true);
			nodes.Reverse();
			return nodes;
		}

		List<T> Listeners<T>() where T : CCEventListener =>
			TopFirst().SelectMany(n => n.Listeners.OfType<T>().Reverse()).ToList();

		void Send(Func<CCEventListenerTouchAllAtOnce, Action<List<CCTouch>, CCEvent>> handler)
		{
			foreach (var listener in Listeners<CCEventListenerTouchAllAtOnce>())
				if (listener.Node != null)
					handler(listener)?.Invoke(touches.Values.ToList(), new CCEvent());
		}

		// A finger is told by its id (0 unless given). A touch that starts on a menu item while no
		// finger is down belongs to that menu; the touch listeners get the other fingers, all those
		// on the screen with each event, as a phone does.
		public void Down(float x, float y, int id = 0)
		{
			var point = new CCPoint(x, y);
			var touch = new CCTouch { Location = point, PreviousLocation = point, StartLocation = point };
			tasks.Run(() =>
			{
				if (touches.Count == 0 && (touchMenu == null || menuFinger == id))
				{
					touchMenu = null;
					foreach (var menu in TopFirst().OfType<CCMenu>().Where(m => m.Enabled))
						if ((touchItem = menu.ItemAt(point)) != null)
						{
							touchMenu = menu;
							menuTouch = touch;
							menuFinger = id;
							touchItem.Selected = true;
							return;
						}
				}
				touches[id] = touch;
				Send(l => l.OnTouchesBegan);
			});
		}

		public void Move(float x, float y, int id = 0)
		{
			bool onMenu = touchMenu != null && menuFinger == id;
			var touch = onMenu ? menuTouch : touches.GetValueOrDefault(id);
			if (touch == null)
				return;
			touch.PreviousLocation = touch.Location;
			touch.Location = new CCPoint(x, y);
			tasks.Run(() =>
			{
				if (!onMenu)
				{
					Send(l => l.OnTouchesMoved);
					return;
				}
				var item = touchMenu.ItemAt(touch.Location);
				if (item == touchItem)
					return;
				if (touchItem != null)
					touchItem.Selected = false;
				if ((touchItem = item) != null)
					item.Selected = true;
			});
		}

		// On a menu, the item under the finger at the end is activated.
		public void Up(float x, float y, int id = 0)
		{
			bool onMenu = touchMenu != null && menuFinger == id;
			var touch = onMenu ? menuTouch : touches.GetValueOrDefault(id);
			if (touch == null)
				return;
			if (touch.Location != new CCPoint(x, y))
				Move(x, y, id);
			tasks.Run(() =>
			{
				if (!onMenu)
					Send(l => l.OnTouchesEnded);
				else if (touchItem != null)
				{
					touchItem.Selected = false;
					touchItem.Activate();
				}
			});
			if (!onMenu)
				touches.Remove(id);
			else
			{
				touchMenu = null;
				touchItem = null;
			}
		}

		public void Tap(float x, float y)
		{
			Down(x, y);
			Frames(2);
			Up(x, y);
			Frames(2);
		}

		// Moves every 10 points, a frame apart.
		public void Drag(float x1, float y1, float x2, float y2)
		{
			Down(x1, y1);
			Frame();
			int steps = Math.Max(1, (int)(CCPoint.Distance(new CCPoint(x1, y1), new CCPoint(x2, y2)) / 10));
			for (int i = 1; i <= steps; i++)
			{
				Move(x1 + (x2 - x1) * i / steps, y1 + (y2 - y1) * i / steps);
				Frame();
			}
			Up(x2, y2);
			Frames(2);
		}

		// The phone's Back key, to every keyboard listener of the running scene.
		public void Back()
		{
			tasks.Run(() =>
			{
				foreach (var listener in Listeners<CCEventListenerKeyboard>())
					if (listener.Node != null)
						listener.OnKeyPressed?.Invoke(new CCEventKeyboard { KeyboardState = new CCKeyboardState { Key = CCKeys.Back } });
			});
			Frames(2);
		}

		#endregion

		// The running scene's visible nodes, one a line, indented by depth: type, world bounding
		// box (x y width height, rounded), and a label's text or a sprite's texture name.
		public string Screen()
		{
			var text = new StringBuilder();
			void List(CCNode node, int depth)
			{
				if (!node.Visible)
					return;
				var box = node.BoundingBoxTransformedToWorld;
				text.Append(' ', depth * 2).Append(node.GetType().Name);
				foreach (float v in new[] { box.Origin.X, box.Origin.Y, box.Size.Width, box.Size.Height })
					text.Append(' ').Append((int)Math.Round(v));
				if (node is CCLabel label)
					text.Append(" \"").Append(label.Text.Replace("\n", "\\n")).Append('"');
				else if (node is CCSprite sprite && sprite.Texture != null)
					text.Append(' ').Append(sprite.Texture.Name);
				text.Append('\n');
				foreach (var child in node.Children.Items.ToArray())
					List(child, depth + 1);
			}
			if (MainWindow.DefaultDirector.RunningScene != null)
				List(MainWindow.DefaultDirector.RunningScene, 0);
			return text.ToString();
		}

		// Game code runs inside a task of this scheduler, so a Task the game starts waits here and
		// runs on this thread at the end of the next frame: loading then always takes one frame.
		sealed class FrameTasks : TaskScheduler
		{
			readonly List<Task> queue = new List<Task>();

			protected override void QueueTask(Task task)
			{
				lock (queue)
					queue.Add(task);
			}

			protected override bool TryExecuteTaskInline(Task task, bool taskWasPreviouslyQueued) => TryExecuteTask(task);

			protected override IEnumerable<Task> GetScheduledTasks()
			{
				lock (queue)
					return queue.ToArray();
			}

			public void Run(Action action)
			{
				var task = new Task(action);
				task.RunSynchronously(this);
				if (task.IsFaulted)
					ExceptionDispatchInfo.Capture(task.Exception.InnerException).Throw();
			}

			public void RunPending()
			{
				Task[] pending;
				lock (queue)
				{
					pending = queue.ToArray();
					queue.Clear();
				}
				foreach (var task in pending)
					TryExecuteTask(task);
			}
		}
	}

	public class CCWindow
	{
		internal static CCSize DesignSize = new CCSize(800, 480);

		public CCDirector DefaultDirector { get; } = new CCDirector();

		public void SetDesignResolutionSize(float width, float height, CCSceneResolutionPolicy resolutionPolicy) =>
			DesignSize = new CCSize(width, height);

		public void RunWithScene(CCScene scene) => DefaultDirector.RunWithScene(scene);
	}

	// The scene stack. A change takes effect at the start of the next frame: the scene left gets
	// OnExit (and, when it leaves the stack, loses its actions and schedules), the new one OnEnter.
	public class CCDirector
	{
		readonly List<CCScene> stack = new List<CCScene>();
		CCScene next;

		public CCScene RunningScene { get; private set; }

		internal void RunWithScene(CCScene scene)
		{
			stack.Add(scene);
			RunningScene = scene;
			scene.OnEnter();
		}

		public void ReplaceScene(CCScene scene)
		{
			if (stack.Count > 0)
				stack.RemoveAt(stack.Count - 1);
			PushScene(scene);
		}

		public void PushScene(CCScene scene)
		{
			stack.Add(scene);
			next = scene;
		}

		public void PopScene()
		{
			stack.RemoveAt(stack.Count - 1);
			next = stack.Count > 0 ? stack[stack.Count - 1] : null;
		}

		internal void SetNextScene()
		{
			if (next == null || next == RunningScene)
				return;
			var old = RunningScene;
			RunningScene = next;
			next = null;
			if (old != null)
			{
				old.OnExit();
				if (!stack.Contains(old))
					old.Cleanup();
			}
			RunningScene.OnEnter();
		}
	}

	public class CCTouch
	{
		public CCPoint Location { get; internal set; }
		public CCPoint PreviousLocation { get; internal set; }
		public CCPoint StartLocation { get; internal set; }
		public CCPoint Delta => Location - PreviousLocation;
	}

	public class CCEvent { }

	public class CCEventKeyboard : CCEvent
	{
		public CCKeyboardState KeyboardState { get; internal set; }
	}

	public class CCKeyboardState
	{
		internal CCKeys Key;

		public bool IsKeyDown(CCKeys key) => key == Key;
	}

	public class CCEventListener
	{
		internal CCNode Node;
	}

	public class CCEventListenerTouchAllAtOnce : CCEventListener
	{
		public Action<List<CCTouch>, CCEvent> OnTouchesBegan { get; set; }
		public Action<List<CCTouch>, CCEvent> OnTouchesMoved { get; set; }
		public Action<List<CCTouch>, CCEvent> OnTouchesEnded { get; set; }
		public Action<List<CCTouch>, CCEvent> OnTouchesCancelled { get; set; }
	}

	public class CCEventListenerKeyboard : CCEventListener
	{
		public Action<CCEventKeyboard> OnKeyPressed { get; set; }
	}

	// Loads Content/<name>.wav as a MonoGame SoundEffect, once per name.
	public class CCContentManager
	{
		public static CCContentManager SharedContentManager { get; } = new CCContentManager();

		readonly Dictionary<string, object> loaded = new Dictionary<string, object>();

		public T Load<T>(string assetName)
		{
			lock (loaded)
			{
				if (!loaded.TryGetValue(assetName, out var asset))
					using (var stream = File.OpenRead(CCApplication.ContentPath(assetName + ".wav")))
						loaded[assetName] = asset = SoundEffect.FromStream(stream);
				return (T)asset;
			}
		}
	}

	// Keeps the state of the music it is given; it plays nothing.
	public class CCMusicPlayer
	{
		string song;
		bool paused;

		public float Volume { get; set; } = 1;
		public bool Playing { get; private set; }

		public void Open(string fileName, int soundId) => song = fileName;

		public void Play(bool loop)
		{
			Playing = song != null;
			paused = false;
		}

		public void Pause()
		{
			paused = Playing;
			Playing = false;
		}

		public void Resume()
		{
			Playing = paused;
			paused = false;
		}

		public void Stop() => Playing = paused = false;

		public void Dispose()
		{
			Stop();
			song = null;
		}
	}
}
