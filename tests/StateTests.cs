/*
 * The tests cover saving and reloading settings, the rules that let a zone's levels be played,
 * level progression, and how challenges judge a run's statistics. SavedXml reads the settings file
 * so a test can restart the game from what WriteSettings or closing the app stored. Several tests
 * edit GlobalGameSettings.currentSettings right after TestGame.Start and then look levels up
 * directly, so they rely on that shared instance rather than on taps.
 */
using System;
using System.IO;
using System.Linq;
using CocosSharp;
using LANVOLIX.Logic;
using LANVOLIX.Logic.StoryMode;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The saved game, the zones' unlock rules and the challenges' judgement.
	/// </summary>
	public class StateTests
	{
		internal static string SavedXml()
		{
			return File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".lanvolix", "settings.xml"));
		}

		[Fact]
		public void ProgressSavedIsReadBackAtTheNextStart()
		{
			TestGame.Start();
			var saved = GlobalGameSettings.currentSettings;
			saved.Boolatin = 7;
			saved.SharedZoneDirector.Zones[1].Open();
			saved.SharedZoneDirector.Zones[1].LastLevel = 3;
			saved.LevelResults.Add(5, new StoryModeLevelResults { Time = 12, TotalLinesLength = 300.5f, Scores = new[] { true, true, false, false, false }.ToList() });
			var audio = LANVOLIX.Logic.AudioManager.AudioManager.DefaultManager;
			// Mute is written as true, then cleared in memory, so the assertion after the restart
			// proves it came from the file. It is reset at the end for other tests.
			audio.Mute = true;
			GameSettings.WriteSettings(saved);
			audio.Mute = false;

			TestGame.Start(SavedXml());
			var read = GlobalGameSettings.currentSettings;
			// A different instance proves the values were read from the file rather than kept in
			// memory.
			Assert.NotSame(saved, read);
			Assert.Equal(7, read.Boolatin);
			Assert.Equal(saved.UniqueID, read.UniqueID);
			Assert.Equal(new[] { true, true, false }, read.SharedZoneDirector.Zones.Select(z => z.isOpened));
			Assert.Equal(3, read.SharedZoneDirector.Zones[1].LastLevel);
			Assert.Equal(12, read.LevelResults[5].Time);
			Assert.Equal(300.5f, read.LevelResults[5].TotalLinesLength);
			Assert.Equal(saved.LevelResults[5].Scores, read.LevelResults[5].Scores);
			Assert.True(audio.Mute);
			audio.Mute = false;
		}

		[Fact]
		public void OpenNextLevelMovesLastLevelAndStopsAtTheZonesEnd()
		{
			var zone = GameSettings.DefaultSettings.SharedZoneDirector.Zones[0];
			// From the default settings, OpenNextLevel(true) reports success yet leaves LastLevel
			// at 0. With selected level 3 it sets LastLevel to 4. At 4 it returns false and stays
			// there, the zone's end.
			Assert.True(zone.OpenNextLevel(true));
			Assert.Equal(0, zone.LastLevel);
			zone.SelectedLevel = 3;
			Assert.True(zone.OpenNextLevel(false));
			Assert.Equal(4, zone.LastLevel);
			zone.SelectedLevel = 4;
			Assert.False(zone.OpenNextLevel(false));
			Assert.Equal(4, zone.LastLevel);
		}

		[Fact]
		public void AClosedZoneLetsOnlyItsReachedTrialLevelsBePlayed()
		{
			var window = TestGame.Start().MainWindow;
			var director = GlobalGameSettings.currentSettings.SharedZoneDirector;
			// A refused level falls back to a level selector, which selects the zone it shows
			// (lastZone): here zone I, as when its page was tapped.
			GlobalGameSettings.lastZone = 1;
			director.SelectedZonePointer = 1;
			var zone = director.SelectedZone;
			Assert.False(zone.isOpened);
			// getLevelById returns a scene holding the Level when the level may be played, and a
			// LevelSelector otherwise. In closed zone I, tag 5 plays and tag 6 does not. With
			// LastLevel 4, tag 7 plays and tag 9 does not, until the zone is opened.
			Assert.IsAssignableFrom<Level>(LevelSelector.getLevelById(5, window).Children[0]);
			Assert.IsType<LevelSelector>(LevelSelector.getLevelById(6, window));
			zone.LastLevel = 4;
			Assert.IsAssignableFrom<Level>(LevelSelector.getLevelById(7, window).Children[0]);
			Assert.IsType<LevelSelector>(LevelSelector.getLevelById(9, window));
			zone.Open();
			Assert.IsAssignableFrom<Level>(LevelSelector.getLevelById(9, window).Children[0]);
		}

		[Fact]
		public void EachChallengeJudgesARunThatMeetsItAndOneThatMissesIt()
		{
			// The met run equals each threshold exactly (15, 7, 7, 800, 150), and the missed run
			// is one over each. Every trial therefore passes at its limit and fails just past it.
			var met = new SMLevelStatistics(new[] { 2, 4, 9 }) { currentTime = 15, TouchesWithBorders = 7, TouchesWithLine = 7, TotalLineLength = 800, MaxLineLength = 150 };
			var missed = new SMLevelStatistics(new[] { 2, 4, 9 }) { currentTime = 16, TouchesWithBorders = 8, TouchesWithLine = 8, TotalLineLength = 801, MaxLineLength = 151 };
			var trials = new AnyTrial[] { new TimeTrial(15, 1, 500, null), new TouchesWithWallTrial(7, 1, 500, null), new TouchesWithLineTrial(7, 1, 500, null), new TotalLineLengthTrial(800, 1, 500, null), new LineLengthTrial(150, 1, 500, null) };
			foreach (var trial in trials)
			{
				// The trial's title is the assertion message, naming which challenge failed.
				Assert.True(trial.isComplited(met), trial.GetTitle());
				Assert.False(trial.isComplited(missed), trial.GetTitle());
			}
		}

		[Fact]
		public void ThePlayedLevelHandsItsRunToTheCurrentChallenge()
		{
			var app = TestGame.Start();
			var settings = GlobalGameSettings.currentSettings;
			settings.SharedZoneDirector.SelectedZonePointer = 1;
			settings.SharedZoneDirector.SelectedZone.Open();
			settings.SharedZoneDirector.SelectedZone.LastLevel = 19;
			// Level 16 (tag 15): one line, take the star, time. Its first challenge is done, so the
			// star is the one being played.
			settings.LevelResults.Add(15, new StoryModeLevelResults { Time = 60, Scores = new[] { true, false, false, false, false }.ToList() });
			var scene = LevelSelector.getLevelById(15, app.MainWindow);
			var level = (Level)scene.Children[0];
			var star = Assert.IsType<TakeStuff>(level.Achive.CurrentTrial());
			app.MainWindow.DefaultDirector.ReplaceScene(scene);
			app.Wait(0.5f);
			// Before the pickup the star is neither taken nor complete.
			Assert.False(star.IsExist);
			Assert.False(star.isComplited(level.Statistics));

			var ball = level.Balls[0];
			var stuff = level.LevelObjects.Single(o => o.GetType().Name == "Stuff");
			// Placing the ball on the star and calling CheckCollision directly stands in for
			// physics. The wait lets the pickup take effect before the checks.
			ball.Position = stuff.Position;
			stuff.CheckCollision(ball, level);
			app.Wait(0.5f);
			Assert.True(star.IsExist);
			Assert.True(star.isComplited(level.Statistics));
		}
	}
}
