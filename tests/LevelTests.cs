using System;
using System.Linq;
using System.Reflection;
using CocosSharp;
using LANVOLIX.Logic;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.Menu;
using LANVOLIX.Logic.StoryMode;
using Xunit;
using static Tests.TestGame;

namespace Tests
{
	/// <summary>
	/// Playing a level as LevelSelector.getLevelById builds it, with the touches a player makes.
	/// </summary>
	public class LevelTests
	{
		static T Shown<T>(CCApplication app)
		{
			return Nodes(app.MainWindow.DefaultDirector.RunningScene).OfType<T>().FirstOrDefault();
		}

		// A level, with the tutorial reached to its end; a tag of another zone passes getLevelById's
		// bound check too, as it is not in the tutorial zone.
		internal static Level Open(CCApplication app, int tag)
		{
			var zone = GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone;
			zone.LastLevel = zone.ZoneLevels.Count - 1;
			app.MainWindow.DefaultDirector.ReplaceScene(LevelSelector.getLevelById(tag, app.MainWindow));
			app.Wait(0.1f);
			return Shown<Level>(app);
		}

		static bool WaitFor(CCApplication app, Func<bool> done, float seconds)
		{
			for (float t = 0; t < seconds && !done(); t += 0.05f)
				app.Wait(0.05f);
			return done();
		}

		// Level A: the ball runs up and down at x 268. Once it has passed on its way up, a line
		// across its way down sends it right, to the goal at (697, 240).
		static Level DrawLineToGoal(CCApplication app)
		{
			var level = Open(app, 0);
			app.Tap(100, 400);
			app.Wait(1.75f);
			app.Drag(218, 255, 318, 155);
			return level;
		}

		[Fact]
		public void TheStartPanelShowsUntilATouchStartsPlay()
		{
			var app = TestGame.Start();
			var level = Open(app, 0);
			app.Wait(1);
			Assert.Contains("\"Level\"", app.Screen());
			Assert.Equal(new CCPoint(268, 50), level.Balls[0].Position);
			app.Tap(100, 400);
			app.Wait(0.5f);
			Assert.DoesNotContain("\"Level\"", app.Screen());
			Assert.NotEqual(new CCPoint(268, 50), level.Balls[0].Position);
		}

		[Fact]
		public void ADrawnLineBouncesTheBallAndTheCountersCount()
		{
			var app = TestGame.Start();
			var level = DrawLineToGoal(app);
			Assert.True(level.dotsController.dots.Count > 5);
			// The touch that started play counts as a line too.
			Assert.Equal(2, level.Statistics.TotalLines);
			Assert.True(level.Statistics.TouchesWithBorders > 0);
			Assert.True(WaitFor(app, () => level.Statistics.TouchesWithLine == 1, 1));
			app.Wait(0.3f);
			Assert.True(level.Balls[0].PositionX > 300);
		}

		[Fact]
		public void ReachingTheGoalOpensTheResults()
		{
			var app = TestGame.Start();
			var level = DrawLineToGoal(app);
			Assert.True(WaitFor(app, () => Shown<LevelResultsScreen>(app) != null, 8));
			Assert.True(level.isEndingAnimationRunning);
		}

		[Fact]
		public void AMineKillsTheBallWhichComesBack()
		{
			var app = TestGame.Start();
			var level = Open(app, 4);
			var ball = level.Balls[0];
			var start = ball.Position;
			app.Tap(700, 450);
			Assert.True(WaitFor(app, () => level.Statistics.currentDeathes == 1, 15));
			Assert.Equal(1, GlobalGameSettings.currentSettings.TotalDeathes);
			// The mine that killed it blows up.
			Assert.True(WaitFor(app, () => level.Mines.Any(m => !m.Visible), 1));
			Assert.True(WaitFor(app, () => !ball.isDead, 5));
			Assert.True(CCPoint.Distance(start, ball.Position) < 10);
		}

		[Fact]
		public void LeavingTheScreenKillsTheBallAndDeathsLowerTheStars()
		{
			var app = TestGame.Start();
			var level = Open(app, 0);
			var ball = level.Balls[0];
			app.Tap(100, 400);
			// Off the screen the ball is put back at the corner, where it touches two edges but
			// dies once; Level A's thresholds {2, 4, 9} then cost a star on the third time.
			// Each death comes right after the last respawn, while the last red flash still fades.
			foreach (int stars in new[] { 3, 3, 2 })
			{
				app.Wait(0.2f);
				int deaths = level.Statistics.currentDeathes;
				ball.SetNewPosition(-60, 240);
				Assert.True(WaitFor(app, () => level.Statistics.currentDeathes > deaths, 1));
				Assert.Equal(deaths + 1, level.Statistics.currentDeathes);
				Assert.Equal(stars, level.Statistics.Stars);
				Assert.True(WaitFor(app, () => !ball.isDead, 5));
			}
		}

		[Fact]
		public void ANewTouchOrASecondFingerClearsTheLine()
		{
			var app = TestGame.Start();
			var level = Open(app, 0);
			app.Tap(100, 400);
			app.Drag(500, 400, 600, 300);
			Assert.True(level.dotsController.dots.Count > 5);
			app.Tap(700, 100);
			Assert.Single(level.dotsController.dots);
			// While a second finger is down, neither finger draws.
			app.Down(500, 400);
			app.Move(550, 350);
			Assert.NotEmpty(level.dotsController.dots);
			app.Down(700, 100, 1);
			Assert.Empty(level.dotsController.dots);
			app.Move(600, 300);
			Assert.Empty(level.dotsController.dots);
		}

		// A level started by a touch, with its ball put at (x, y).
		static Level PlayAt(CCApplication app, int tag, float x, float y)
		{
			var level = Open(app, tag);
			app.Tap(700, 450);
			level.Balls[0].SetNewPosition(x, y);
			return level;
		}

		[Fact]
		public void TheLaserKillsUntilTheBallTouchesItsSwitch()
		{
			var app = TestGame.Start();
			var level = PlayAt(app, 3, 604, 300);
			var ball = level.Balls[0];
			Assert.True(WaitFor(app, () => level.Statistics.currentDeathes == 1, 1));
			Assert.True(WaitFor(app, () => !ball.isDead, 5));
			ball.SetNewPosition(120, 140);
			Assert.True(WaitFor(app, () => !level.LevelObjects.OfType<Lazer>().Single().Active, 1));
			ball.SetNewPosition(604, 300);
			app.Wait(0.5f);
			Assert.Equal(1, level.Statistics.currentDeathes);
		}

		static object Field(object o, string name)
		{
			return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
		}

		[Fact]
		public void TheToggleBuildsItsWall()
		{
			var app = TestGame.Start();
			var level = Open(app, 44);
			app.Tap(700, 450);
			Func<int> walls = () =>
			{
				int n = 0;
				for (var body = level._world.BodyList; body != null; body = body.Next)
					n += body.UserData?.GetType().Name == "ToggleWall" ? 1 : 0;
				return n;
			};
			// The switched walls start without a body; a reset before any hit leaves the switches ready.
			Assert.Equal(0, walls());
			level.Reset();
			level.Balls[0].SetNewPosition(570, 60);
			Assert.True(WaitFor(app, () => walls() == 1, 1));
			var toggle = level.LevelObjects.Single(o => o.GetType().Name == "Toggle" && o.Position.Equals(new CCPoint(570, 60)));
			app.Wait(0.6f);
			Assert.Equal(-90, ((CCSprite)Field(toggle, "stick")).Rotation, 1);
		}

		[Fact]
		public void APortalSendsTheBallToItsOtherEnd()
		{
			var app = TestGame.Start();
			var level = PlayAt(app, 27, 192, 99);
			Assert.True(WaitFor(app, () => CCPoint.Distance(level.Balls[0].Position, new CCPoint(83, 222)) < 20, 1));
		}

		[Fact]
		public void ATakenStarFliesToTheGoal()
		{
			var app = TestGame.Start();
			var level = PlayAt(app, 14, 439, 189);
			var star = level.LevelObjects.Single(o => o.GetType().Name == "Stuff");
			Assert.True(WaitFor(app, () => CCPoint.Distance(star.Position, level.SaveZone.Position) < 5, 2));

			// A reset during the flight brings it back for good.
			level.Reset();
			var start = star.Position;
			level.Balls[0].SetNewPosition(start.X, start.Y);
			app.Wait(0.2f);
			level.Balls[0].SetNewPosition(700, 400);
			level.Reset();
			app.Wait(1.5f);
			Assert.Equal(start, star.Position);
		}

		[Fact]
		public void ATurretShootsABallInItsRange()
		{
			var app = TestGame.Start();
			var level = PlayAt(app, 24, 481, 103);
			var ball = level.Balls[0];
			// The turret in range gives up its idle turn to aim.
			var turret = level.LevelObjects.OfType<Turel>().OrderBy(t => CCPoint.Distance(t.Position, ball.Position)).First();
			app.Wait(0.1f);
			Assert.Null(Field(turret, "freeAction"));
			Assert.True(WaitFor(app, () => { ball.SetNewPosition(481, 103); return ball.lives < 10; }, 5));
		}

		[Fact]
		public void HoldingInTheGoalOrBackPausesAndPlayResumes()
		{
			var app = TestGame.Start();
			var level = Open(app, 0);
			app.Tap(100, 400);
			app.Tap(697, 240);
			Assert.NotNull(Shown<GameIsPausedString>(app));
			app.Tap(693, 107);
			Assert.Same(level, Shown<Level>(app));
			app.Back();
			Assert.NotNull(Shown<GameIsPausedString>(app));
			app.Back();
			Assert.Same(level, Shown<Level>(app));
		}

		[Fact]
		public void RetryRestartsTheLevel()
		{
			var app = TestGame.Start();
			var level = Open(app, 0);
			app.Back();
			app.Tap(575, 87);
			var again = Shown<Level>(app);
			Assert.NotSame(level, again);
			Assert.Equal(0, again.LevelTag);
		}

		[Fact]
		public void MenuLeavesForTheSelector()
		{
			var app = TestGame.Start();
			Open(app, 0);
			app.Back();
			app.Tap(46, 437);
			Assert.True(WaitFor(app, () => app.MainWindow.DefaultDirector.RunningScene is LevelSelector, 5));
		}

		[Fact]
		public void SkipGoesToTheNextLevelAndIsHiddenOnTheZonesLast()
		{
			var app = TestGame.Start();
			Open(app, 0);
			app.Back();
			Assert.Contains("LevelResult/Rewind", app.Screen());
			app.Tap(520, 410);
			Assert.True(WaitFor(app, () => Shown<Level>(app)?.LevelTag == 1, 15));
			Open(app, 4);
			app.Back();
			Assert.DoesNotContain("LevelResult/Rewind", app.Screen());
		}

		[Fact]
		public void TutorialLevelAShowsItsHelpers()
		{
			var app = TestGame.Start();
			Open(app, 0);
			var screen = app.Screen();
			Assert.Contains("levels/Tutorial", screen);
			Assert.Contains("Tutorial/Arrow-1", screen);
			Assert.DoesNotContain("Tutorial/TutorialHand", screen);
			// The first touch hides the hint; each release brings back the hand.
			app.Tap(100, 400);
			screen = app.Screen();
			Assert.DoesNotContain("levels/Tutorial", screen);
			Assert.Contains("Tutorial/TutorialHand", screen);
		}
	}
}
