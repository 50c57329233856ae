/*
 * Plays levels to their goal through the test host and checks the results screen, the saved
 * settings and the printed analytics and VK output. Finish selects a zone and level in the shared
 * zone director, opens it, dismisses the start overlay, lets the test overwrite the run's
 * statistics and then puts the ball on the goal. Screen text comes from app.Screen(), and saved
 * state is read back with GameSettings.ReadSettings so that the file, not memory, is checked.
 * Tests about challenges seed LevelResults[5] before Finish, so that level 6 is played with an
 * earlier result.
 */
using System;
using System.Linq;
using CocosSharp;
using LANVOLIX.Logic;
using LANVOLIX.Logic.StoryMode;
using Xunit;
using static Tests.TestGame;

namespace Tests
{
	/// <summary>
	/// The results screen after a level's goal: what it shows and saves, its buttons, and the
	/// challenge's award.
	/// </summary>
	public class ResultsTests
	{
		/// <summary>
		/// Plays level number index of zone zonePointer: dismisses the start overlay, lets run set
		/// the run's statistics, puts the ball on the goal and waits for the results screen.
		/// </summary>
		static Level Finish(CCApplication app, int zonePointer, int index, Action<SMLevelStatistics> run = null)
		{
			var director = GlobalGameSettings.currentSettings.SharedZoneDirector;
			director.SelectedZonePointer = zonePointer;
			// Math.Max opens the level without lowering progress already stored for the zone.
			director.SelectedZone.LastLevel = Math.Max(director.SelectedZone.LastLevel, index);
			director.SelectedZone.SelectedLevel = index;
			// CurrentLevelTag is computed from the selected zone and level. Zone 1, index 0 gives
			// tag 5, the level that WithChallenge seeds.
			app.MainWindow.DefaultDirector.ReplaceScene(LevelSelector.getLevelById(director.SelectedZone.CurrentLevelTag, app.MainWindow));
			app.Wait(1);
			var level = Find<Level>(Running(app));
			// The tap starts play. run is applied after it, so the touch that starts play, which
			// itself counts as a line, does not change the values run sets.
			app.Tap(400, 20);
			run?.Invoke(level.Statistics);
			level.Balls[0].SetNewPosition(level.SaveZone.PositionX, level.SaveZone.PositionY);
			// 4 s covers reaching the goal and the ending animation before the results screen
			// appears.
			app.Wait(4);
			Assert.NotNull(Find<LevelResultsScreen>(level));
			return level;
		}

		static void Run(SMLevelStatistics s, int time, int deaths, int lines)
		{
			s.currentTime = time;
			s.currentDeathes = deaths;
			s.TotalLines = lines;
		}

		/// <summary>Level 6 (tag 5) with a saved result, so its first challenge, 15 s, is played.</summary>
		static CCApplication WithChallenge()
		{
			var app = TestGame.Start();
			// Five false scores mean no challenge is done yet, so the first one, the 15 s time
			// limit, is the one shown and played.
			GlobalGameSettings.currentSettings.LevelResults[5] = new StoryModeLevelResults { Time = 40, Deathes = 1, LineCount = 9, Scores = new bool[5].ToList() };
			return app;
		}

		[Fact]
		public void AFinishedLevelShowsItsTimeDeathsLinesAndChallenge()
		{
			var app = WithChallenge();
			Finish(app, 1, 0, s => Run(s, 72, 2, 3));
			app.Wait(3);
			var screen = app.Screen();
			// 72 s is shown as 1:12.
			Assert.Contains("Time 1:12", screen);
			Assert.Contains("Deaths 2", screen);
			Assert.Contains("Lines 3", screen);
			Assert.Contains("Time limit:", screen);
			// The plates' shaft is tiled from whole 60-wide fragments over 800.
			Assert.Contains(Nodes(Running(app)).OfType<CCSprite>(), s => s.ContentSize.Width == 780);
		}

		[Fact]
		public void TheRunIsSavedAndAWorseOneKeepsTheBestAndTheWinIsReported()
		{
			var app = TestGame.Start();
			string printed = Printed(() => Finish(app, 0, 0, s => Run(s, 20, 1, 4)));
			// The label starts with the run's deaths and lines: 1|4| for Run(20, 1, 4).
			Assert.Contains("eventAction=Completed eventLabel=1|4|", printed);
			// The win's own dimensions and metrics go out with it.
			Assert.Contains("customMetric3=1", printed.Split('\n').Single(l => l.Contains("eventAction=Completed ")));
			var saved = GameSettings.ReadSettings().LevelResults[0];
			Assert.Equal(new[] { 20, 1, 4 }, new[] { saved.Time, saved.Deathes, saved.LineCount });

			printed = Printed(() => Finish(app, 0, 0, s => Run(s, 30, 3, 2)));
			Assert.Contains("eventAction=CompletedAgain eventLabel=3|2|", printed);
			saved = GameSettings.ReadSettings().LevelResults[0];
			Assert.Equal(new[] { 20, 1, 2 }, new[] { saved.Time, saved.Deathes, saved.LineCount });
		}

		[Fact]
		public void NextOpensTheNextLevelAndKeepsItOpen()
		{
			var app = TestGame.Start();
			Finish(app, 0, 0);
			// (693, 107) is the Next button. The opened level is saved as the zone's LastLevel.
			app.Tap(693, 107);
			app.Wait(4);
			Assert.Equal(1, Find<Level>(Running(app)).LevelTag);
			Assert.Equal(1, GameSettings.ReadSettings().SharedZoneDirector.Zones[0].LastLevel);
		}

		[Fact]
		public void NextAtTheZonesEndOpensTheSelector()
		{
			var app = TestGame.Start();
			// Index 4 is the last level of zone 0, so Next has no level to open.
			Finish(app, 0, 4);
			app.Tap(693, 107);
			app.Wait(4);
			Assert.IsType<LevelSelector>(Running(app));
		}

		[Fact]
		public void RetryReplaysTheLevel()
		{
			var app = TestGame.Start();
			var level = Finish(app, 0, 0);
			// (575, 87) is the Retry button, which builds a new Level with the same tag.
			app.Tap(575, 87);
			app.Wait(1);
			var replay = Find<Level>(Running(app));
			Assert.NotSame(level, replay);
			Assert.Equal(0, replay.LevelTag);
		}

		[Fact]
		public void MenuGoesToTheSelectorWithTheNextLevelOpen()
		{
			var app = TestGame.Start();
			Finish(app, 0, 0);
			// (46, 437) is the Menu button. Leaving this way still saves level 1 as open.
			app.Tap(46, 437);
			app.Wait(4);
			Assert.IsType<LevelSelector>(Running(app));
			Assert.Equal(1, GameSettings.ReadSettings().SharedZoneDirector.Zones[0].LastLevel);
		}

		[Fact]
		public void SoundTogglesAndIsSaved()
		{
			var app = TestGame.Start();
			var audio = LANVOLIX.Logic.AudioManager.AudioManager.DefaultManager;
			bool before = audio.Mute;
			Finish(app, 0, 0);
			// (144, 434) is the Sound button. The expected value is taken from the state before,
			// because the audio manager is shared across tests.
			app.Tap(144, 434);
			Assert.Equal(!before, audio.Mute);
			Assert.Equal(!before, GameSettings.ReadSettings().Mute);
			app.Tap(144, 434);
			Assert.Equal(before, audio.Mute);
		}

		[Fact]
		public void SharePostsTheResult()
		{
			var app = TestGame.Start();
			Finish(app, 0, 0, s => Run(s, 20, 0, 1));
			// The VK stub prints the post. The expected text carries the run's 20 seconds and its
			// 0 deaths.
			string printed = Printed(() => app.Tap(400, 80));
			Assert.Contains("VK post: ", printed);
			Assert.Contains("уровень в RUTZ всего за 20 секунд, при этом ни разу не умерев!", printed);
			Assert.Contains("VK attachment: https://vk.com/rutzgame", printed);
		}

		[Fact]
		public void AMetChallengeGivesABoolatinAndOpensTheNext()
		{
			var app = WithChallenge();
			var level = Finish(app, 1, 0, s => Run(s, 12, 0, 1));
			// 12 s is within the 15 s limit. Boolatin goes from 0 to 1, the first score flag is
			// set and the next trial, index 1, opens.
			Assert.Equal(1, GlobalGameSettings.currentSettings.Boolatin);
			Assert.Equal(1, level.Achive.indexOfLastTrial());
			var saved = GameSettings.ReadSettings();
			Assert.Equal(1, saved.Boolatin);
			Assert.Equal(new[] { true, false, false, false, false }, saved.LevelResults[5].Scores);
		}

		[Fact]
		public void EarlierChallengesAreScoredOnTheRunsOwnValues()
		{
			// The first challenge (15 s) is done, the second (lines of 800 in all) is played.
			var app = TestGame.Start();
			GlobalGameSettings.currentSettings.LevelResults[5] = new StoryModeLevelResults { Time = 40, TotalLinesLength = 2000, Scores = new[] { true, false, false, false, false }.ToList() };
			Finish(app, 1, 0, s => { Run(s, 12, 0, 1); s.TotalLineLength = 400; });
			app.Wait(3);
			// 12 s of 15: 10 * 2 * (100 - 100 * 12 / 15) + 500; 400 of 800: 1000 * 2 * (800 / 400 - 1) + 500.
			Assert.Contains("\"" + (900 + 2500) + "\"", app.Screen());
		}

		[Fact]
		public void WithAllChallengesOpenTheTripleBonusNeedsAllThree()
		{
			// Time and length met, wall touches (10) missed: the two challenges' points, no bonus.
			var app = TestGame.Start();
			// All five scores are true, so every challenge is open. 20 border touches miss the
			// limit of 10, so only the two met challenges score, 3400, with no bonus.
			GlobalGameSettings.currentSettings.LevelResults[5] = new StoryModeLevelResults { Time = 40, TotalLinesLength = 2000, Scores = new[] { true, true, true, true, true }.ToList() };
			Finish(app, 1, 0, s => { Run(s, 12, 0, 1); s.TotalLineLength = 400; s.TouchesWithBorders = 20; });
			app.Wait(3);
			Assert.Contains("\"" + (900 + 2500) + "\"", app.Screen());
		}

		[Fact]
		public void AMissedChallengeGivesNothingAndASkipShowsTheScore()
		{
			var app = WithChallenge();
			// 16 s is over the 15 s limit, so Boolatin stays at 0 and the trial index stays at 0.
			var level = Finish(app, 1, 0, s => Run(s, 16, 0, 1));
			Assert.Equal(0, GlobalGameSettings.currentSettings.Boolatin);
			Assert.Equal(0, level.Achive.indexOfLastTrial());
			// A tap skips the animation, and the score shows in full: the base 400.
			app.Tap(400, 240);
			Assert.Contains("\"400\"", app.Screen());
		}
	}
}
