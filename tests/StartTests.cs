/*
 * Each test starts the game fresh, taps spots on the main menu and inspects the running scene
 * through Shown, which flattens its node tree depth first. Panel picks the one PanelLayer whose
 * first content child is, or is not, a Shop, which tells the shop panel from the credits panel.
 * Output such as analytics hits and opened links is captured from standard output with Printed. An
 * open panel sits at X 510 and a closed one at X 810.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CocosSharp;
using LANVOLIX.Logic;
using LANVOLIX.Logic.Effects;
using LANVOLIX.Logic.Menu;
using Xunit;
using static Tests.TestGame;

namespace Tests
{
	/// <summary>
	/// The start and the main menu's buttons, tapped where MainMenuLayer puts them.
	/// </summary>
	public class StartTests
	{
		static IEnumerable<CCNode> Shown(CCApplication app)
		{
			return Nodes(app.MainWindow.DefaultDirector.RunningScene);
		}

		static PanelLayer Panel(CCApplication app, bool shop)
		{
			// The ChildrenCount check keeps Children[0] from being read on an empty panel, which
			// counts as not the shop. Single fails unless exactly one panel matches.
			return Shown(app).OfType<PanelLayer>().Single(p => (p.content.ChildrenCount > 0 && p.content.Children[0] is Shop) == shop);
		}

		[Fact]
		public void StartShowsTheMainMenuWithItsButtons()
		{
			var screen = TestGame.Start().Screen();
			foreach (var texture in new[] { "MainMenu/MenuButtonPlay", "MainMenu/Restore", "MainMenu/BlueStar", "LevelResult/VK", "LevelResult/FaceBook", "MainMenu/NewGear", "MainMenu/EXIT" })
				Assert.Contains(texture, screen);

			// After a muted start the arm's sound button shows the sound off.
			var audio = LANVOLIX.Logic.AudioManager.AudioManager.DefaultManager;
			// Mute is set only for the write, then cleared before the restart, so the icon shown
			// must come from the saved file. It is cleared again afterwards because loading the
			// file mutes the shared manager.
			audio.Mute = true;
			GameSettings.WriteSettings(GlobalGameSettings.currentSettings);
			audio.Mute = false;
			screen = TestGame.Start(StateTests.SavedXml()).Screen();
			audio.Mute = false;
			Assert.Contains("MainMenu/MenuSoundOff", screen);
		}

		[Fact]
		public void PlayGoesThroughTheLoaderToTheFirstTutorialLevel()
		{
			var app = TestGame.Start();
			app.Tap(400, 310);
			// The Loader is checked right after the tap, before any wait, while it is still on
			// screen.
			Assert.Contains(Shown(app), n => n is Loader);
			app.Wait(2);
			Assert.Equal(0, Shown(app).OfType<Level>().Single().LevelTag);
		}

		[Fact]
		public void StartingThePlayedLevelSendsAHit()
		{
			var app = TestGame.Start();
			app.Tap(400, 310);
			app.Wait(2);
			// Only output from the tap inside the level is captured, so the hit line comes from
			// starting it.
			var printed = Printed(() => { app.Tap(400, 240); app.Wait(0.5f); });
			Assert.Contains(printed.Split('\n'), line => line.StartsWith("hit ") && line.Contains("Started"));
		}

		[Fact]
		public void ShopGearOpensTheShopAndATapBesideItClosesIt()
		{
			var app = TestGame.Start();
			app.Tap(678, 360);
			app.Wait(0.5f);
			var shop = Panel(app, true);
			Assert.True(shop._isOpen);
			Assert.Equal(510, shop.PositionX);
			app.Tap(300, 440);
			app.Wait(0.5f);
			Assert.False(shop._isOpen);
			// Closing slides the panel 300 points right, from 510 to 810.
			Assert.Equal(810, shop.PositionX);
		}

		[Fact]
		public void SettingsGearSwingsTheArmOutAndBack()
		{
			var app = TestGame.Start();
			// The arm is the one sprite with a CCMenu among its descendants. Skip(1) leaves out
			// the sprite itself. It swings from -125 to 0 and back, each checked to two decimal
			// places after a 1.2 second wait.
			var arm = Shown(app).OfType<CCSprite>().Single(s => Nodes(s).Skip(1).Any(n => n is CCMenu));
			Assert.Equal(-125, arm.Rotation);
			app.Tap(328, 69);
			app.Wait(1.2f);
			Assert.Equal(0, arm.Rotation, 2);
			app.Tap(328, 69);
			app.Wait(1.2f);
			Assert.Equal(-125, arm.Rotation, 2);
		}

		[Fact]
		public void CreditsOnTheArmShowTheFacesPanel()
		{
			var app = TestGame.Start();
			app.Tap(328, 69);
			app.Wait(1.2f);
			app.Tap(210, 138);
			app.Wait(0.5f);
			var credits = Panel(app, false);
			Assert.True(credits._isOpen);
			Assert.Equal(510, credits.PositionX);
			Assert.Equal(10, credits.content.ChildrenCount);
			// A drag down moves the content against its upward scroll.
			float y = credits.content.PositionY;
			app.Execute("drag 650 300 650 200");
			Assert.True(credits.content.PositionY < y);
		}

		[Fact]
		public void RateVkAndFbOpenTheAddressesTheGameHolds()
		{
			var app = TestGame.Start();
			var printed = Printed(() =>
			{
				app.Tap(110, 385);
				app.Wait(1);
				app.Tap(55, 185);
				app.Tap(55, 260);
			});
			// Lines are trimmed so trailing line-end characters do not break the comparison.
			var opened = printed.Split('\n').Where(l => l.StartsWith("open ")).Select(l => l.Trim()).ToArray();
			Assert.Equal(new[] { "open https://play.google.com/store/apps/details?id=com.lorsatix.rutz", "open https://vk.com/rutzgame" }, opened);
		}

		[Fact]
		public void ExitAndTheBackKeyEndTheProgram()
		{
			var app = TestGame.Start();
			app.Tap(52, 52);
			Assert.True(app.HasExited);
			// A fresh game is started because the first one has already exited.
			app = TestGame.Start();
			app.Back();
			Assert.True(app.HasExited);
		}
	}
}
