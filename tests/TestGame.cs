using System;
using System.Collections.Generic;
using System.IO;
using CocosSharp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Starts the game as start/ does, with HOME at a fresh folder, and returns the running application
	/// showing the main menu; tests then drive it with taps and commands.
	/// </summary>
	public static class TestGame
	{
		public static CCApplication Start(string settingsXml = null)
		{
			var home = Path.Combine(Path.GetTempPath(), "lanvolix-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(home);
			Environment.SetEnvironmentVariable("HOME", home);
			if (settingsXml != null)
			{
				Directory.CreateDirectory(Path.Combine(home, ".lanvolix"));
				File.WriteAllText(Path.Combine(home, ".lanvolix", "settings.xml"), settingsXml);
			}
			CCApplication.Input = new StringReader("");
			Android.App.Activity.Launch<LANVOLIX.MainActivity>();
			return CCApplication.SharedApplication;
		}

		public static IEnumerable<CCNode> Nodes(CCNode node)
		{
			yield return node;
			for (int i = 0; i < node.ChildrenCount; i++)
				foreach (var child in Nodes(node.Children[i]))
					yield return child;
		}

		// What run prints on standard output.
		public static string Printed(Action run)
		{
			var console = Console.Out;
			var printed = new StringWriter();
			Console.SetOut(printed);
			try { run(); }
			finally { Console.SetOut(console); }
			return printed.ToString();
		}

		public static CCNode Running(CCApplication app)
		{
			return app.MainWindow.DefaultDirector.RunningScene;
		}

		// The first node of type T in the tree, depth first.
		public static T Find<T>(CCNode node) where T : CCNode
		{
			if (node is T found)
				return found;
			for (int i = 0; i < node.ChildrenCount; i++)
			{
				T inner = Find<T>(node.Children[i]);
				if (inner != null)
					return inner;
			}
			return null;
		}
	}
}
