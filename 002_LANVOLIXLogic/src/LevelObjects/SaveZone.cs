/*
 * Builds the goal zone of a level: a stack of rotating frame sprites whose set depends on a skin
 * number, plus a pause icon that blinks at random intervals. Once the level is done, ApplyProgress
 * advances and saves the selected zone's progress, and ShowResultScreen puts a results screen over
 * the level. GoToNextLevel or Quit then tears the level down. GoToNextLevel also saves settings
 * and queues a loader on the running scene that swaps to the level selector, either as a
 * transition to the next level or as a normal or tutorial return.
 */
using System;
using CocosSharp;
using LANVOLIX.Logic.StoryMode;
using LANVOLIX.Logic.Effects;


namespace LANVOLIX.Logic.LevelObjects
{
    public class SaveZone : CCNode
    {
        /// <summary>
        /// Always set to 45 by the main constructor; the radius values handed to the other
        /// constructors do not reach it.
        /// </summary>
        public int Radius;
        public int NextLevel;
        Level _level;
        public CCSprite pausesprite;
        /// <summary>
        /// frame1 exists for every skin; frame2 is missing for skin 0, and frame3 for skins 0 and
        /// 2, hence the null checks wherever they are used.
        /// </summary>
        CCSprite frame1, frame2, frame3;
        /// <summary>
        /// Ignores active and radius and builds skin 1.
        /// </summary>
        public SaveZone(bool active, int radius, int NextLevelTag, Level level)
            : this(NextLevelTag,level,1) 
        {
            
        }

        public SaveZone(int NextLevelTag, Level level)
            : this(NextLevelTag, level, 1)
        {
        }

        /// <summary>
        /// Children at equal z-order are drawn in insertion order (shine, frame3, pause sprite,
        /// frame2, frame1), so frame1 ends up on top.
        /// </summary>
        public SaveZone(int NextLevelTag, Level level, int SkinID)
        {
            Radius = 45;
            NextLevel = NextLevelTag;
            _level = level;

            frame1 = new CCSprite("images/LevelObjects/Frame")
            {
                AnchorPoint = CCPoint.AnchorMiddle,
                Position = new CCPoint(0, 0),
                Scale = 0.76f
            };

            // Skin 1 and any unlisted number build the full set; skin 0 keeps only the shine, and
            // skin 2 uses a single SafeZone2 sprite as frame2 with no shine.
            switch (SkinID)
            {
                case 1: 
                    AddChild(new CCSprite("images/LevelObjects/LuzaShine"));
                    frame2 = new CCSprite("images/LevelObjects/Frame2")
                    {
                        Scale = 0.64f,
                        Opacity = 100
                    };
                    frame3 = new CCSprite("images/LevelObjects/Frame2")
                    {
                        Scale = 0.52f,
                        Opacity = 50
                    };
                    // The inner ring turns a full circle every 10 seconds; frame2 turns the other
                    // way every 15 and frame1 every 25.
                    frame3.RunAction(new CCRepeatForever(new CCRotateBy(10, 360)));
                    AddChild(frame3);
                break;
                case 0: 
                    AddChild(new CCSprite("images/LevelObjects/LuzaShine"));
                break;
                case 2: frame2 = new CCSprite("images/SafeZone2"); break;
                default: AddChild(new CCSprite("images/LevelObjects/LuzaShine"));
                    frame2 = new CCSprite("images/LevelObjects/Frame2")
                    {
                        Scale = 0.64f,
                        Opacity = 100
                    };
                    frame3 = new CCSprite("images/LevelObjects/Frame2")
                    {
                        Scale = 0.52f,
                        Opacity = 50
                    };
                    frame3.RunAction(new CCRepeatForever(new CCRotateBy(10, 360)));
                    AddChild(frame3);
                    break;
            }

            // Starts fully transparent; PauseAnim fades it in and out.
            pausesprite = new CCSprite("images/LevelResult/Pause")
            {
                Opacity = 0
            };

            AddChild(pausesprite);

            if (frame2 != null)
            {

                frame2.RunAction(new CCRepeatForever(new CCRotateBy(15, -360)));
                AddChild(frame2);
            }
            frame1.RunAction(new CCRepeatForever(new CCRotateBy(25, 360)));
            AddChild(frame1);

            

            // The first blink comes after a random 2 to 3 seconds; PauseAnim spaces the later
            // ones.
            Schedule(PauseAnim, CCRandom.GetRandomFloat(2, 3));
        }

       /// <summary>
       /// SkinID defaults to 1, the full frame set.
       /// </summary>
       public SaveZone(int radius, int NextLevelTag, Level level, int SkinID = 1)
            : this(NextLevelTag, level, SkinID) 
        { 
        }

        /// <summary>
        /// Each blink fades the pause sprite to opacity 180 in one second and back to 0 in one
        /// more. The schedule is removed and added again so that the next call waits a fresh random
        /// 5 to 7 seconds instead of repeating the first interval.
        /// </summary>
        private void PauseAnim(float dt)
        {
            pausesprite.RunAction(new CCSequence(new CCFadeTo(1f, 180), new CCFadeTo(1f, 0)));

            for (int a = 0; a < pausesprite.ChildrenCount; a++)
            {
                pausesprite.Children[0].RunAction(new CCSequence(new CCFadeTo(1f, 180), new CCFadeTo(1f, 0)));
            }
            Unschedule(PauseAnim);
            Schedule(PauseAnim, CCRandom.GetRandomFloat(5,7));
        }
        /// <summary>
        /// Speeds every ring up to one turn per half second. Over that half second frame2 and
        /// frame3 also trade looks: frame2 goes to scale 0.52 and opacity 50, frame3 to 0.64 and
        /// 100, the values each had from the other at creation.
        /// </summary>
        public void ActivationAnimationRun()
        {
            var time = 0.5f;
            if(frame2 != null)
            {
                // Stopping first removes the slow endless rotations, which would otherwise run
                // alongside the fast ones.
                frame2.StopAllActions();
                frame2.RunAction(new CCRepeatForever(new CCRotateBy(time, -360)));
                frame2.RunAction(new CCFadeTo(time, 50));
                frame2.RunAction(new CCScaleTo(time, 0.52f));
            }
            if (frame3 != null)
            {
                frame3.StopAllActions();
                frame3.RunAction(new CCScaleTo(time, 0.64f));
                frame3.RunAction(new CCFadeTo(time, 100));
                frame3.RunAction(new CCRepeatForever(new CCRotateBy(time, -360)));
            }

            frame1.StopAllActions();
            frame1.RunAction(new CCRepeatForever(new CCRotateBy(time, 360)));
        }

       /// <summary>
       /// In every branch the level is cleaned and its resources unloaded before the destination is
       /// chosen.
       /// </summary>
       public void GoToNextLevel(CCWindow window, bool canGoNext)
	   {
            _level.CleanLevel();
            GraphicsManager.UnloadLevelResourses(_level.LevelTag);
            var zone = GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone;
            // Moving on inside the zone: SelectedLevel is advanced, the selected zone is
            // remembered as lastZone and saved, and the loader swaps resources around
            // zone.CurrentLevelTag before an inner transition from this level's tag to that tag.
            if (canGoNext)
            {
                zone.SelectedLevel += 1;
                GlobalGameSettings.lastZone = GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer;
                GameSettings.WriteSettings(GlobalGameSettings.currentSettings);

                window.DefaultDirector.RunningScene.AddChild(new LazyLoader(
                                                                  new Action(() =>
                                                                  {
                                                                      GraphicsManager.UnloadLevelResourses(zone.CurrentLevelTag - 1);
                                                                      GraphicsManager.LoadLevelResourses(zone.CurrentLevelTag);
                                                                  }),
                                                                  new Action(() =>
                                                                  {
                                                                      Window.DefaultDirector.ReplaceScene(new LevelSelector(this.Window,
                                                                                                                            LevelSelectorUsingType.InnerTransition,
                                                                                                                            new LevelSelectorTransitionInfo
                                                                                                                            {
                                                                                                                                TagFrom = _level.LevelTag,
                                                                                                                                TagTo = zone.CurrentLevelTag
                                                                                                                            }));
                                                                  })), 1);
                return;
            }

            // Otherwise the zone is left: lastZone points at the following zone if one exists; on
            // the last zone it keeps its previous value.
            if (GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer + 1 < GlobalGameSettings.currentSettings.SharedZoneDirector.Zones.Count)
            {
                GlobalGameSettings.lastZone = GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer + 1;
            }
            
            var isFromTutorial = false;

            // Zone pointer 0 counts as the tutorial, which picks the tutorial mode of the level
            // selector below.
            if (GlobalGameSettings.currentSettings.SharedZoneDirector.CurrentZonePointer == 0)
                isFromTutorial = true;

            GameSettings.WriteSettings(GlobalGameSettings.currentSettings);
            // For a zone that is not opened, LastLevel is raised by one and the selector opens in
            // normal mode, even from the tutorial.
            if (!zone.isOpened)
            {
                zone.LastLevel += 1;
                window.DefaultDirector.RunningScene.AddChild(new LazyLoader(
                                                              new Action(() =>
                                                              {
                                                                  Loader.LoadLevelSelector();
                                                              }),
                                                              new Action(() =>
                                                              {
                                                                  Window.DefaultDirector.ReplaceScene(new LevelSelector(this.Window,
                                                                                                                        LevelSelectorUsingType.Normal));
                                                              })), 1);
                return;
            }

            window.DefaultDirector.RunningScene.AddChild(new LazyLoader(
                                                               new Action(() =>
                                                               {
                                                                   Loader.LoadLevelSelector();
                                                               }),
                                                               new Action(() =>
                                                               {
                                                                   Window.DefaultDirector.ReplaceScene(new LevelSelector(this.Window,
                                                                                                        (isFromTutorial) ? LevelSelectorUsingType.isFromTutorial : LevelSelectorUsingType.Normal));

                                                               })), 1);    

        }

        /// <summary>
        /// Lets the selected zone open its next level with StayHere passed through, saves the
        /// settings, and returns whatever the zone reports.
        /// </summary>
        public bool ApplyProgress(bool StayHere = false)
        {
            var zone = GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone;

            var result = zone.OpenNextLevel(StayHere);
            GameSettings.WriteSettings(GlobalGameSettings.currentSettings);
            return result;
        }

        /// <summary>
        /// Only tears down the level and its resources; it switches no scene, and window and
        /// StayHere are not used.
        /// </summary>
        public void Quit(CCWindow window, bool StayHere = false)
        {   
            _level.CleanLevel();
            GraphicsManager.UnloadLevelResourses(_level.LevelTag);             
        }

        /// <summary>
        /// Adds the results screen at z-order 1 over the level and hands it this zone; obj is not
        /// used.
        /// </summary>
        public void ShowResultScreen(object obj)
        {
            _level.AddChild(new LevelResultsScreen(_level, this), 1);
        }
    }
}
