using System;
using System.IO;
using System.Reflection;
using CocosSharp;
using LANVOLIX.Logic;
using LANVOLIX.Logic.AudioManager;
using Microsoft.Xna.Framework.Audio;
using Xunit;

namespace Tests
{
    public class AudioTests
    {
        static float Volume(AudioUnitEffect unit)
        {
            var instance = (SoundEffectInstance)typeof(AudioUnitEffect).GetField("audioInstance", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(unit);
            return instance.Volume;
        }

        [Fact]
        public void MuteFromPausePanelReachesPlayingUnitsAndIsSaved()
        {
            var app = TestGame.Start();
            app.Tap(400, 310); // Play: a fresh game goes to the tutorial level
            Level level = null;
            for (int i = 0; i < 50 && level == null; i++)
            {
                app.Wait(0.1f);
                level = TestGame.Find<Level>(app.MainWindow.DefaultDirector.RunningScene);
            }
            RutzAudio.Mech_Loop_2.Play(true);
            try
            {
                level.OpenPauseMenu();
                app.Wait(1);
                app.Tap(144, 434); // the pause panel's Sound button
                Assert.True(AudioManager.DefaultManager.Mute);
                Assert.Equal(0f, Volume(RutzAudio.Mech_Loop_2));
                string saved = File.ReadAllText(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".lanvolix", "settings.xml"));

                app.Tap(144, 434);
                Assert.False(AudioManager.DefaultManager.Mute);
                Assert.Equal(1f, Volume(RutzAudio.Mech_Loop_2));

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
                Assert.Equal("", log.ToString());

                RutzAudio.LevelObjectsBlock.UnloadBlock();
                RutzAudio.Portal.Play(false, 0, 0);
                Assert.Contains("NullReferenceException", log.ToString());
            }
            finally
            {
                Console.SetOut(console);
                RutzAudio.LevelObjectsBlock.LoadBlock();
            }
        }
    }
}
