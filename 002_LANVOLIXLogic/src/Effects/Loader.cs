/*
 * Shows a black loading layer with a rotating, pulsing frame while a background task loads
 * resources for a destination picked by a WhereToGo value, then switches the director to that
 * destination's scene. The constructor maps the destination to a loading method and starts the
 * task. OnStep polls the task each frame; once it is complete, OnStep builds the new scene on the
 * update loop and unschedules itself. The tag value carries a level id or zone number into both
 * the loading method and the scene construction. AbortMusic is a separate static helper that stops
 * zone music and resets the audio blocks.
 */
using System;
using System.Threading.Tasks;
using CocosSharp;
using LANVOLIX.Logic.AudioManager;
using LANVOLIX.Logic.StoryMode;

namespace LANVOLIX.Logic.Effects
{
    public class Loader : CCLayerColor
    {
        private Task _loader;
        private WhereToGo toGO;
        /// <summary>
        /// Level id or zone number from the caller, read by LoadSomeLevel and by OnStep; it
        /// defaults to 0.
        /// </summary>
        private int Tag;
        private CCScene scene;

        public Loader(WhereToGo whereToGo, int tag = 0) : base(null)
        {
            this.Color = CCColor3B.Black;
            Opacity = 255;

            Tag = tag;
            CCSprite frame = new CCSprite("images/LevelObjects/Frame");

            frame.RunAction(new CCRepeatForever(new CCRotateBy(10, -360)));

            frame.RunAction(new CCRepeatForever(new CCSequence(
                new CCFadeTo(0.6F, 100),
                new CCFadeTo(0.6F, 255))));

            frame.Position = new CCPoint(400, 240);

            AddChild(frame);
            AddChild(new CCLabelTtf("LOADING", "Font", 22f)
            {
                AnchorPoint = CCPoint.AnchorMiddle,
                Position =
                    frame.Position -
                    new CCPoint(0, 100) 
            });

            // The default covers any WhereToGo value that the switch below does not list, which
            // then loads level-selector resources.
            Action loaderAction = LoadLevelSelector;

            toGO = whereToGo;
            switch (whereToGo)
            {
                case WhereToGo.ToLevelSelector:
                {
                    loaderAction = LoadLevelSelector;
                    break;
                }

                case WhereToGo.ToSomeLevel:
                {
                    loaderAction = LoadSomeLevel;
                    break;
                }

                case WhereToGo.ToMainMenu:
                {
                    loaderAction = ToMainMenu;
                    break;
                }
                // Loads the same resources as ToLevelSelector; the two destinations differ only in
                // the scene that OnStep builds.
                case WhereToGo.ToLevelSelectorNewZone:
                {
                    loaderAction = LoadLevelSelector;
                    break;
                }
            }

            // Only resource loading runs on the task; scene objects are created later in OnStep on
            // the update loop.
            _loader = new Task(loaderAction);
            _loader.Start();

            Schedule(OnStep);
        }


        /// <summary>
        /// Called every frame until the task completes; until then the loading layer simply keeps
        /// animating.
        /// </summary>
        private void OnStep(float dt)
        {
            if (_loader.IsCompleted)
            {
                GC.Collect();
                switch (toGO)
                {
                    case WhereToGo.ToLevelSelector:
                    {
                        Window.DefaultDirector.ReplaceScene(new LevelSelector(Window));
                        break;
                    }
                    case WhereToGo.ToSomeLevel:
                    {
                        // The level scene is looked up by Tag, so ToSomeLevel needs a valid level
                        // id in the constructor's tag argument.
                        scene = LevelSelector.getLevelById(Tag, Window);
                        Window.DefaultDirector.ReplaceScene(scene);
                        break;
                    }
                    case WhereToGo.ToMainMenu:
                    {
                        scene = new Menu.MainPage(Window); 
                        Window.DefaultDirector.ReplaceScene(scene);
                        break;
                    }
                    case WhereToGo.ToLevelSelectorNewZone:
                    {
                        // The extra arguments pass true and Tag into LevelSelector for the
                        // new-zone case.
                        Window.DefaultDirector.ReplaceScene(new LevelSelector(Window, true, Tag));
                        break;
                    }
                }

                // IsCompleted stays true, so without unscheduling, the scene would be replaced
                // again on every following frame.
                UnscheduleAll();
            }
        }

        /// <summary>
        /// Stops two music tracks and unloads four audio blocks. It then reloads only
        /// LevelSelectorAndFirstZoneBlock, so that block is the one left loaded. Finally it clears
        /// the _isPlaying flag on four themes.
        /// </summary>
        public static void AbortMusic()
        {
            RutzAudio.TutorialMusic.Stop();
            RutzAudio.Zone3BlockMusic.Stop();

            RutzAudio.LevelObjectsBlock.UnloadBlock();
            RutzAudio.Zone3Block.UnloadBlock();
            RutzAudio.TutorialBlock.UnloadBlock();
            RutzAudio.LevelSelectorAndFirstZoneBlock.UnloadBlock();


            RutzAudio.LevelSelectorAndFirstZoneBlock.LoadBlock();

            RutzAudio.MainTheme._isPlaying = false;
            RutzAudio.FirstTheme._isPlaying = false;
            RutzAudio.Zone3BlockMusic._isPlaying = false;
            RutzAudio.TutorialMusic._isPlaying = false;
        }

        public static void LoadLevelSelector()
        {
            GraphicsManager.LoadLevelSelector();
        }

        /// <summary>
        /// Runs on the loader task. It loads level-object sounds and graphics for level Tag, then
        /// unloads the selector graphics. It then loads the audio block for the selected zone and
        /// plays that zone's music without repeating: 0 is tutorial, 1 is first zone and 2 is zone
        /// 3. Any other pointer value loads no zone audio.
        /// </summary>
        public void LoadSomeLevel()
        {
            RutzAudio.LevelObjectsBlock.LoadBlock();

            GraphicsManager.LoadLevelResourses(Tag);
            GraphicsManager.UnloadLevelSelector();

            switch (GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer)
            {
                case 0:
                {
                    RutzAudio.TutorialBlock.LoadBlock();
                    RutzAudio.TutorialMusic.PlayNotRepeated();
                    break;
                }
                case 1:
                {
                    RutzAudio.LevelSelectorAndFirstZoneBlock.LoadBlock();
                    RutzAudio.FirstTheme.PlayNotRepeated();
                    break;
                }
                case 2:
                {
                    RutzAudio.Zone3Block.LoadBlock();
                    RutzAudio.Zone3BlockMusic.PlayNotRepeated();
                    break;
                }
            }
        }

        /// <summary>
        /// Runs on the loader task; it frees the selector graphics before loading the main menu's
        /// graphics.
        /// </summary>
        public void ToMainMenu()
        {
            GraphicsManager.UnloadLevelSelector();
            GraphicsManager.LoadMainMenu();
        }
    }
}
