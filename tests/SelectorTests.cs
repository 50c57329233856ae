/*
 * Each test builds a level selector through OpenSelector. OpenSelector starts the game once to get
 * settings it can edit, lets the caller change the zone director, writes the settings and starts
 * again from the saved file, then taps Play. The selected page is read from the shared settings'
 * SelectedZonePointer rather than from the scene. TapLevel finds a level item by its tag inside
 * the ScrollablePartMenu, so the tap follows whatever page is scrolled in.
 */
using System;
using System.IO;
using CocosSharp;
using LANVOLIX.Logic;
using LANVOLIX.Logic.StoryMode;
using Xunit;
using static Tests.TestGame;

namespace Tests
{
	/// <summary>
	/// The level selector: opened from Play, paged by arrows and swipes, its lock rule, the closed
	/// zone's shade, the way back, and the tutorial's end and the move to the next level.
	/// </summary>
	public class SelectorTests
	{
		/// <summary>
		/// Starts with a saved game whose tutorial is finished (changed further by change) and taps
		/// Play.
		/// </summary>
		static CCApplication OpenSelector(Action<ZoneDirector> change = null)
		{
			// This first start only supplies settings to edit. The start at the end of the method
			// loads them back from the file the write produces, so the selector opens from a saved
			// game.
			TestGame.Start();
			var settings = GlobalGameSettings.currentSettings;
			// 4 is the level where zone 0's OpenNextLevel stops (see StateTests), so the tutorial
			// counts as finished.
			settings.SharedZoneDirector.Zones[0].LastLevel = 4;
			// The change runs before WriteSettings, so its edits are saved and read back by the
			// second start.
			change?.Invoke(settings.SharedZoneDirector);
			GameSettings.WriteSettings(settings);
			var app = TestGame.Start(File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".lanvolix", "settings.xml")));
			app.Tap(400, 310);
			app.Wait(1);
			return app;
		}

		static int Page
		{
			get { return GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer; }
		}

		static void TapLevel(CCApplication app, int tag)
		{
			var pages = Find<ScrollablePartMenu>(Running(app));
			// Item positions are relative to the item node, which shifts as pages scroll, so its
			// position is added to get the point to tap.
			var at = pages.Menu.GetChildByTag(tag).Position + pages.ItemNode.Position;
			app.Tap(at.X, at.Y);
		}

		[Fact]
		public void PlayOpensTheSelectorOnceTheTutorialIsDone()
		{
			var app = OpenSelector();
			Assert.IsType<LevelSelector>(Running(app));
			Assert.Equal(0, Page);
		}

		[Fact]
		public void ArrowsAndSwipesTurnThePages()
		{
			var app = OpenSelector();
			// The page goes from 0 to 1 here, then to 2 after the right-to-left drag, and back to
			// 1 after the tap on the left. Each wait lets the scroll finish before the pointer is
			// read.
			app.Tap(760, 240);
			app.Wait(0.5f);
			Assert.Equal(1, Page);
			app.Execute("drag 700 450 300 450");
			app.Wait(0.5f);
			Assert.Equal(2, Page);
			app.Tap(40, 240);
			app.Wait(0.5f);
			Assert.Equal(1, Page);
		}

		[Fact]
		public void TappingAnOpenLevelStartsIt()
		{
			var app = OpenSelector();
			TapLevel(app, 1);
			app.Wait(3);
			Assert.Equal(1, Find<Level>(Running(app)).LevelTag);
		}

		[Fact]
		public void TappingALockedLevelDoesNothing()
		{
			var app = OpenSelector();
			app.Tap(760, 240);
			app.Wait(0.5f);
			var selector = Running(app);
			TapLevel(app, 8);
			app.Wait(3);
			Assert.Same(selector, Running(app));
			Assert.Null(Find<LANVOLIX.Logic.Effects.Loader>(selector));
		}

		[Fact]
		public void AClosedZoneShowsItsShadeWithTryAndUnlock()
		{
			var app = OpenSelector();
			// Page 0 shows no shade. The two taps that follow move to page 2 before the single
			// wait.
			Assert.DoesNotContain("TryI", app.Screen());
			app.Tap(760, 240);
			app.Tap(760, 240);
			app.Wait(0.5f);
			var screen = app.Screen();
			Assert.Contains("images/LevelSelector/TryII", screen);
			Assert.Contains("images/Shop/UnlockII", screen);
		}

		[Fact]
		public void BackButtonAndBackKeyReturnToTheMainMenu()
		{
			var app = OpenSelector();
			app.Tap(50, 430);
			app.Wait(1);
			Assert.Equal("MainPage", Running(app).GetType().Name);
			app.Tap(400, 310);
			app.Wait(1);
			Assert.IsType<LevelSelector>(Running(app));
			app.Back();
			app.Wait(1);
			Assert.Equal("MainPage", Running(app).GetType().Name);
		}

		[Fact]
		public void TheTutorialsEndOffersTheNextLevel()
		{
			var app = OpenSelector();
			// lastZone picks the zone the new selector shows. The tutorial-end selector then
			// offers the level tagged 5, which runs after the tap on its button.
			GlobalGameSettings.lastZone = 1;
			app.MainWindow.DefaultDirector.ReplaceScene(new LevelSelector(app.MainWindow, LevelSelectorUsingType.isFromTutorial));
			app.Wait(0.5f);
			Assert.Contains("Keep playing", app.Screen());
			app.Tap(400, 310);
			app.Wait(1);
			Assert.Equal(5, Find<Level>(Running(app)).LevelTag);
		}

		[Fact]
		public void APassedLevelLeadsOnToTheNextOne()
		{
			var app = OpenSelector(director =>
			{
				director.Zones[1].Open();
				director.Zones[1].LastLevel = 1;
				director.Zones[1].SelectedLevel = 1;
			});
			GlobalGameSettings.lastZone = 1;
			app.MainWindow.DefaultDirector.ReplaceScene(new LevelSelector(app.MainWindow, LevelSelectorUsingType.InnerTransition,
				new LevelSelectorTransitionInfo { TagFrom = 5, TagTo = 6 }));
			app.Wait(4);
			Assert.Equal(6, Find<Level>(Running(app)).LevelTag);
		}
	}
}
