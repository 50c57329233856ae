/*
 * Tests the game's audio units through the test host and its shared static state: RutzAudio's
 * units and AudioManager.DefaultManager live across tests, so each test that changes them restores
 * them in a finally block. The unit's sound instance and play counter are private, so they are
 * read by reflection and checked against what a player would hear. This covers leaving a level,
 * repeated plays, muting from the pause panel and unloading a block.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using CocosSharp;
using LANVOLIX.Logic;
using LANVOLIX.Logic.AudioManager;
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace Tests
{
    public class AudioTests
    {
        /// <summary>
        /// Reads the private audioInstance field by reflection. Renaming that field in
        /// AudioUnitEffect breaks these helpers only when the tests run, not when they compile.
        /// </summary>
        static SoundEffectInstance Instance(AudioUnitEffect unit)
        {
            return (SoundEffectInstance)typeof(AudioUnitEffect).GetField("audioInstance", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(unit);
        }

        static float Volume(AudioUnitEffect unit)
        {
            return Instance(unit).Volume;
        }

        /// <summary>
        /// PlayCount is the unit's private counter. The tests read it to tell whether a play call
        /// really started the sound.
        /// </summary>
        static int PlayCount(AudioUnitEffect unit)
        {
            return (int)typeof(AudioUnitEffect).GetField("PlayCount", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(unit);
        }

        [Fact]
        public void ALevelsLoopStopsWhenItIsLeftAndAStoppedSoundStaysStopped()
        {
            var app = TestGame.Start();
            RutzAudio.LevelObjectsBlock.LoadBlock(); // as the loader does for a level
            LevelTests.Open(app, 13); // level 14 runs the machine loop
            Assert.Equal(SoundState.Playing, Instance(RutzAudio.Mech_Loop_2).State);
            var level = LevelTests.Open(app, 15);
            // Opening tag 15 replaces the level's scene, and leaving must stop the machine loop
            // started by tag 13.
            Assert.NotEqual(SoundState.Playing, Instance(RutzAudio.Mech_Loop_2).State);

            // Level 16's periodic creak (first after 2 s), stopped, plays no more.
            var creak = TestGame.Nodes(level).OfType<SoundInstanse>().First(n => n.GetType().Name == "MetalScrew");
            creak.Stop();
            // Waiting 3 s runs past the first creak at 2 s, so a count of 0 shows that Stop also
            // cancelled the schedule.
            app.Wait(3);
            Assert.Equal(0, PlayCount(RutzAudio.Metal_creak));
        }

        [Fact]
        public void PlayNotRepeatedWaitsOnlyWhileTheSoundPlays()
        {
            TestGame.Start();
            var effect = RutzAudio.ButtonPress;
            effect.Stop();
            effect.Play();
            // The sound started by Play is still playing, so this call is skipped and the count
            // stays at 1.
            effect.PlayNotRepeated();
            Assert.Equal(1, PlayCount(effect));
            Thread.Sleep(300); // the 50 ms sound has ended
            effect.PlayNotRepeated();
            Assert.Equal(2, PlayCount(effect));

            RutzAudio.LevelSelectorAndFirstZoneBlock.LoadBlock(); // as the loader does for zone I
            var music = RutzAudio.FirstTheme;
            music.PlayNotRepeated();
            // After Stop the theme must not be left marked as paused, so the next PlayNotRepeated
            // starts it afresh.
            music.Stop();
            music.PlayNotRepeated();
            Assert.False(music.isPaused);
            music.Stop();
        }

        [Fact]
        public void MuteFromPausePanelReachesPlayingUnitsAndIsSaved()
        {
            var app = TestGame.Start();
            app.Tap(400, 310); // Play: a fresh game goes to the tutorial level
            Level level = null;
            // Polls up to 50 times 0.1 s, that is 5 s, for the tutorial level to become the
            // running scene.
            for (int i = 0; i < 50 && level == null; i++)
            {
                app.Wait(0.1f);
                level = TestGame.Find<Level>(app.MainWindow.DefaultDirector.RunningScene);
            }
            // A looping unit is started so that mute has a playing instance to silence. The
            // finally block stops it and unmutes, since the manager is shared by every test.
            RutzAudio.Mech_Loop_2.Play(true);
            try
            {
                level.OpenPauseMenu();
                app.Wait(1);
                app.Tap(144, 434); // the pause panel's Sound button
                Assert.True(AudioManager.DefaultManager.Mute);
                Assert.Equal(0f, Volume(RutzAudio.Mech_Loop_2));
                // The file is read while mute is on, so saved holds the muted settings used by the
                // restart below.
                string saved = File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".lanvolix", "settings.xml"));

                app.Tap(144, 434);
                Assert.False(AudioManager.DefaultManager.Mute);
                Assert.Equal(1f, Volume(RutzAudio.Mech_Loop_2));

                // Restarting with the saved text shows that mute comes back from the settings
                // file, not only from memory.
                TestGame.Start(saved);
                Assert.True(AudioManager.DefaultManager.Mute);
            }
            finally
            {
                RutzAudio.Mech_Loop_2.Stop();
                AudioManager.DefaultManager.Mute = false;
            }
        }

        [Fact]
        public void BlockLoadsAndUnloadsItsUnits()
        {
            TestGame.Start();
            TextWriter console = Console.Out;
            var log = new StringWriter();
            Console.SetOut(log); // a unit logs its failures to the console
            try
            {
                RutzAudio.LevelObjectsBlock.UnloadBlock();
                RutzAudio.LevelObjectsBlock.LoadBlock();
                RutzAudio.Portal.Play(false, 0, 0);
                // With the block loaded, Play logs nothing.
                Assert.Equal("", log.ToString());

                RutzAudio.LevelObjectsBlock.UnloadBlock();
                RutzAudio.Portal.Play(false, 0, 0);
                // After UnloadBlock, Play does not throw; the unit catches the failure and logs a
                // NullReferenceException to the console.
                Assert.Contains("NullReferenceException", log.ToString());
            }
            finally
            {
                Console.SetOut(console);
                // Reloads the block so that later tests find the shared units loaded.
                RutzAudio.LevelObjectsBlock.LoadBlock();
            }
        }
    }
}
