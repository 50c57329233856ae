/*
 * Builds the pause overlay shown over a running level: a dimmed screen, a header with the level
 * name and a skip button, a rotating pause frame at the level's save zone, and a bottom menu for
 * main menu, retry, sound and resume. When the level has achievement data, it also shows a trial
 * panel that slides up from below. The constructor lays out everything and registers the keyboard
 * listener, and AddedToScene adds the touch listener. Resume, Back and touches in the right-hand
 * area pop the scene, while retry, skip and main menu replace or tear it down. The static LvlTag
 * and the sound icon field carry state from the constructor to the tap handlers.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX;
using LANVOLIX.Logic.StoryMode;
using LANVOLIX.Logic.AudioManager;
using LANVOLIX.Logic.Effects;
using LANVOLIX.Logic.Menu;

namespace LANVOLIX.Logic.Menu
{
    public class GameIsPausedString : CCLayerColor
    {
        /// <summary>
        /// Static, so every instance shares it; it holds the constructor's level id plus one, and
        /// Retry_OnButtonTap subtracts one again.
        /// </summary>
        public static int LvlTag;
        CCMenuItemImage Menu;
        CCMenuItemImage Retry;
        CCMenuItemImage Play;
        CCMenuItemImage Sound;
        CCMenuItemImage SkipLevel;
        CCLayerColor headerLayer;
        CCSprite Gear;
        Level _level;
        /// <summary>
        /// Wired to OnKeyPressed, so the Back key pops the pause scene on press,
        /// not on release.
        /// </summary>
        private void OnKeyPressed(CCEventKeyboard Event)
        {
            if (Event.KeyboardState.IsKeyDown(CCKeys.Back))
            {
                Window.DefaultDirector.PopScene();
                return;
            }
        }
        /// <summary>
        /// The touch listener is registered here, once the layer is attached to a scene, rather
        /// than in the constructor.
        /// </summary>
        protected override void AddedToScene()
        {
            base.AddedToScene();

            var touchListener = new CCEventListenerTouchAllAtOnce
            {
                OnTouchesEnded = OnTouchesEnded
            };

            AddEventListener(touchListener, this);
        }
        /// <summary>
        /// Checks only the first ended touch. CCRect takes origin then size, so the area runs from
        /// x 236 to 800 across the full 480 height; a touch ending there plays the button sound and
        /// pops this scene, the same as Resume.
        /// </summary>
        void OnTouchesEnded(List<CCTouch> touches, CCEvent touchEvent)
        {
            var closeRect = new CCRect(236, 0, 564, 480);
            if (touches.Count > 0 && closeRect.ContainsPoint(touches[0].Location))
            {
                AudioManager.RutzAudio.ButtonPress.Play();
                Window.DefaultDirector.PopScene();
            }
        }
        /// <summary>
        /// The level supplies the name, tag, save zone, window, statistics and achievement data
        /// used here and in the tap handlers.
        /// </summary>
        public GameIsPausedString(int lvltag,Level level) : base()
        {
            var keyboardListener = new CCEventListenerKeyboard
            {
                OnKeyPressed = OnKeyPressed
            };
            AddEventListener(keyboardListener, this);
            _level = level;
            // Stored with one added; for example, lvltag 5 gives LvlTag 6, and Retry then reloads
            // getLevelById(5, ...).
            LvlTag = lvltag+1;
            var crystal = new CCSprite(ResourseManager.Images.TrialsAnimation.Crystall_xnb)
            {
                Position = new CCPoint(760, 455)
            };
            // A scaled shine tinted blue, centred on the crystal and drawn behind it at z -1.
            var crystalShine = new CCSprite(ResourseManager.Images.LevelResult.Shine_xnb)
            {
                Scale = 0.25f,
                Position = crystal.ContentSize.Center,
                Color = new CCColor3B(70, 199, 241)
            };
            crystal.AddChild(crystalShine, -1);
            // Shows the Boolatin count from the current settings; it is right-anchored at x 735,
            // so longer numbers grow leftward away from the crystal at x 760.
            var boolatinLabel = new CCLabelTtf("" + GlobalGameSettings.currentSettings.Boolatin, "Font", 36)
            {
                AnchorPoint = CCPoint.AnchorMiddleRight,
                Position = new CCPoint(735, 449),
                Color = new CCColor3B(255, 255, 255)
            };
            AddChild(crystal);
            AddChild(boolatinLabel);
            // The header layer sits at z 1, so it draws above the dim node, which is added later
            // at z 0.
            headerLayer = new CCLayerColor(new CCColor4B(100, 100, 100, 10));
            AddChild(headerLayer, 1);
            SkipLevel = new CCMenuItemImage(new CCSprite("images/LevelResult/Button"),
                                                            new CCSprite("images/LevelResult/Button"),
                                                            ToNextLevel_OnButtonTap)
            {
                Scale = 0.1f,
                Position = new CCPoint(520, 410)
            };
            SkipLevel.AddChild(new CCSprite("images/LevelResult/Rewind") { Position = SkipLevel.ContentSize.Center });
            // Starts at scale 0.1 and bounces up to 0.77 over a random 0.2 to 0.6 seconds, so the
            // timing varies between openings.
            SkipLevel.RunAction(new CCEaseBounceOut(new CCScaleTo(CCRandom.GetRandomFloat(0.2f, 0.6f), 0.77f)));
            // On the selected zone's last level, the skip button is hidden.
            if (GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone.LastLevelTag == _level.LevelTag)
            {
                SkipLevel.Visible = false;
            }
            // The menu is placed at zero so that item positions are in layer coordinates.
            headerLayer.AddChild(new CCMenu(SkipLevel) { Position = CCPoint.Zero });

            Gear = new CCSprite("images/MainMenu/NewGear")
            {
                Color = new CCColor3B(58, 58, 60),
                Scale = 0.25f,
                Position = new CCPoint(376, 390),
            };
            // One full turn every 30 seconds, repeating.
            Gear.RepeatForever(new CCRotateBy(30, 360));
            headerLayer.AddChild(Gear);
            headerLayer.AddChild(new CCSprite("images/LevelResult/Shine")
            {
                Position = new CCPoint(400, 410),
                Color = new CCColor3B(70, 199, 241),
            });
            // Starts transparent and fades in over 0.3 seconds at z 1 above the shine; the level
            // name label, also at z 1 but added later, draws on top of it.
            var skipRec = new CCSprite("images/LevelResult/BlackRec")
            {
                Opacity = 0,
                Position = new CCPoint(400, 410),
            };
            skipRec.RunAction(new CCFadeIn(0.3f));
            headerLayer.AddChild(skipRec, 1);
            var levelNameLabel = new CCLabelTtf(_level._levelName, "Akashi-35", 35)
            {
                AnchorPoint = CCPoint.AnchorMiddle,
                Position = new CCPoint(402, 405),
                Color = new CCColor3B(255, 255, 255)
            };
            headerLayer.AddChild(levelNameLabel, 1);
            // Starts at x -157, off the left edge, and slides 500 units right to x 343 with an
            // overshooting ease.
            var skipText = new CCLabelTtf("Level", "Akashi-35", 35)
            {
                AnchorPoint = CCPoint.AnchorMiddleRight,
                Position = new CCPoint(-157, 398),
                Color = new CCColor3B(255, 255, 255)

            };
            skipText.RunAction(new CCEaseBackOut(new CCMoveBy(0.5f, new CCPoint(500, 0))));
            skipText.AddChild(new CCSprite("images/LevelResult/Shine")
            {
                Position = skipText.ContentSize.Center,
                Color = new CCColor3B(70, 199, 241),
                ScaleX = 1.5f,
                ScaleY = 0.5f,
                Opacity = 100,
            }, -1);
            headerLayer.AddChild(skipText);

            // Covers the whole 800 by 480 screen in semi-transparent grey; as a later z 0 child it
            // draws over the crystal and Boolatin label, while the header layer and the z 1 menu
            // stay above it.
            var dimNode = new CCDrawNode();
            dimNode.RunAction(new CCFadeIn(0.3f));
            dimNode.DrawRect(new CCRect(0, 0, 800, 480), new CCColor4B(100, 100, 100, 140));
            AddChild(dimNode);

            // Resume closes the overlay and returns to the paused level.
            Play = new CCMenuItemImage(new CCSprite("images/LevelResult/Button"),
                                                    new CCSprite("images/LevelResult/Button"), sender =>
                                                    {
                                                        AudioManager.RutzAudio.ButtonPress.Play();
                                                        Window.DefaultDirector.PopScene();
                                                    });
            // Opacity 0, then a 0.3 second fade-in; unlike the other buttons, it keeps its default
            // scale.
            Play.Opacity = 0;
            Play.Position = new CCPoint(693, 107);
            Play.AddChild(new CCSprite("images/LevelResult/PlaySymbol") { Position = Play.ContentSize.Center });
            Play.RunAction(new CCFadeIn(0.3f));
            Menu = new CCMenuItemImage(new CCSprite("images/LevelResult/Button"),
                                                    new CCSprite("images/LevelResult/Button"),
                                                    ToMainMenu_OnButtonTap)
            {
                Scale = 0.2f,
                Position = new CCPoint(46, 437)
            };
            // Menu, Retry and Sound start at scale 0.2 and bounce to 0.7 over random durations;
            // Sound's upper bound is 0.7 rather than 0.6.
            Menu.RunAction(new CCEaseBounceOut(new CCScaleTo(CCRandom.GetRandomFloat(0.2f, 0.6f), 0.7f)));
            Retry = new CCMenuItemImage(new CCSprite("images/LevelResult/Button"),
                                                    new CCSprite("images/LevelResult/Button"),
                                                    Retry_OnButtonTap)
            {
                Scale = 0.2f,
                Position = new CCPoint(575, 87)
            };
            Retry.RunAction(new CCEaseBounceOut(new CCScaleTo(CCRandom.GetRandomFloat(0.2f, 0.6f), 0.7f)));
            Sound = new CCMenuItemImage(new CCSprite("images/LevelResult/Button"),
                                                    new CCSprite("images/LevelResult/Button"),
                                                    Music_OnButtonTap)
            {
                Scale = 0.2f,
                Position = new CCPoint(144, 434)
            };
            Sound.RunAction(new CCEaseBounceOut(new CCScaleTo(CCRandom.GetRandomFloat(0.2f, 0.7f), 0.7f)));
            // The icon and the frame are both centred on the level's save zone, so the pause
            // marker appears where that zone is.
            var pauseIcon = new CCSprite("images/LevelResult/Pause")
            {
                AnchorPoint = CCPoint.AnchorMiddle,
                Position = _level.SaveZone.Position,
                Scale = 0.2f,
                Color = new CCColor3B(58, 58, 60)
            };
            pauseIcon.RunAction(new CCEaseBounceOut(new CCScaleTo(CCRandom.GetRandomFloat(0.2f, 0.6f), 1f)));
            var PauseFrame = new CCSprite("images/LevelResult/PauseFrame")
            {
                AnchorPoint = CCPoint.AnchorMiddle,
                Scale = 0,
                Opacity = 0,
                Position = _level.SaveZone.Position
            };

            // Two separate actions run at once: a 0.5 second grow-and-fade from scale 0, and an
            // endless rotation of one turn every 10 seconds.
            PauseFrame.RunAction(new CCSpawn(new CCScaleTo(0.5f, 1), new CCFadeIn(0.5f)));
            PauseFrame.RunAction(new CCRepeatForever(new CCRotateBy(10, 360)));
            AddChild(PauseFrame);

            AddChild(pauseIcon);
            // The trial panel appears only when achievement data exists, its last trial index is
            // at most 4, and the settings already hold a result for this level.
            if (_level.Achive != null && _level.Achive.indexOfLastTrial() <= 4 && GlobalGameSettings.currentSettings.LevelResults.ContainsKey(_level.LevelTag))
            {
                var trialIndex = _level.Achive.indexOfLastTrial();
                var TrialNodes = new CCNode();
                // Starts 400 units below its final place; the scheduled action at the end of this
                // block moves it to the origin.
                TrialNodes.PositionY -= 400;
                // Filled with dots only in the index 3 or 4 branch; elsewhere titleDots[0] stays null,
                // and the null check before adding them relies on that.
                var titleDots = new CCDrawNode[3];
                var shaft = new CCSprite(ResourseManager.Images.TrialsAnimation.Shaft_png) { Position = new CCPoint(400, 100) };
                // Parented to the dim node, so the panel draws as part of the z 0 dim layer,
                // beneath the z 1 menu.
                dimNode.AddChild(TrialNodes);
                TrialNodes.AddChild(shaft);
                var trialPlace = new CCSprite()
                {
                    Position = new CCPoint(400, 100),
                };
                var gear = new CCSprite(ResourseManager.Images.TrialsAnimation.Gear2_png)
                {
                    Color = CCColor3B.Black,
                };
                trialPlace.AddChild(gear);
                gear.RunAction(new CCRepeatForever(new CCRotateBy(5, 360)));
                var trialTitle = new CCLabelTtf(_level.Achive.TitleOfTrialByIndex(_level.Achive.indexOfLastTrial()), "Akashi-25", 36)
                {
                    AnchorPoint = CCPoint.AnchorMiddle,
                    Position = new CCPoint(0.0f, 20f),
                    Scale = 0.5f,
                    Color = CCColor3B.White,
                };
                var trialText1 = new CCLabelTtf(_level.Achive.SecondLineOfTrialByIndex(_level.Achive.indexOfLastTrial()), "Akashi-25", 40)
                {
                    AnchorPoint = CCPoint.AnchorMiddle,
                    Position = new CCPoint(0f, 0f),
                    Scale = 0.5f,
                    Color = CCColor3B.White,
                };
                var trialText2 = new CCLabelTtf("Result:", "Akashi-25", 25)
                {
                    AnchorPoint = CCPoint.AnchorMiddle,
                    Position = new CCPoint(0f, -20f),
                    Scale = 0.5f,
                    Color = new CCColor3B(142, 216, 248),
                };
                var trialText3 = new CCLabelTtf("--", "Akashi-25", 25)
                {
                    AnchorPoint = CCPoint.AnchorMiddle,
                    Position = new CCPoint(0f, -40f),
                    Scale = 0.5f,
                    Color = new CCColor3B(142, 216, 248),
                };
                // For index 3 or 4, the three lines become a list of the first three trial titles.
                // Each line is left-anchored, moved 45 left and 10 up, and shrunk from 0.5 to 0.4.
                // For example, trialText1 goes from (0, 0) to (-45, 10), trialText2 from (0, -20)
                // to (-45, -10), and trialText3 from (0, -40) to (-45, -30), so titles 0, 1 and 2
                // read top to bottom.
                if (trialIndex == 3 || trialIndex == 4)
                {
                    var titles = new string[3];
                    for (int i = 0; i < _level.Achive.TrialList.Count; i++)
                    {
                        titles[i] = _level.Achive.TitleOfTrialByIndex(i);
                    }
                    trialTitle.Position = new CCPoint(0f, 35f);
                    trialText1.Text = titles[0];
                    trialText3.Text = titles[2];
                    trialText2.Text = titles[1];
                    trialText1.Color = CCColor3B.White;
                    trialText3.Color = CCColor3B.White;
                    trialText2.Color = CCColor3B.White;
                    trialText1.AnchorPoint = CCPoint.AnchorMiddleLeft;
                    trialText3.AnchorPoint = CCPoint.AnchorMiddleLeft;
                    trialText2.AnchorPoint = CCPoint.AnchorMiddleLeft;

                    trialText1.PositionX -= 45;
                    trialText3.PositionX -= 45;
                    trialText2.PositionX -= 45;
                    trialText1.PositionY += 10;
                    trialText3.PositionY += 10;
                    trialText2.PositionY += 10;
                    trialText1.ScaleX -= 0.1f;
                    trialText3.ScaleX -= 0.1f;
                    trialText2.ScaleX -= 0.1f;
                    trialText1.ScaleY -= 0.1f;
                    trialText3.ScaleY -= 0.1f;
                    trialText2.ScaleY -= 0.1f;

                    // One white dot of radius 3 per title, placed 90 units right of its line's
                    // left edge.
                    titleDots = new CCDrawNode[3];
                    for (int i = 0; i < titleDots.Length; i++)
                    {
                        titleDots[i] = new CCDrawNode();
                        titleDots[i].DrawSolidCircle(CCPoint.Zero, 3, CCColor4B.White);
                    }
                    titleDots[0].Position = trialText1.Position + new CCPoint(90, 0);
                    titleDots[1].Position = trialText3.Position + new CCPoint(90, 0);
                    titleDots[2].Position = trialText2.Position + new CCPoint(90, 0);
                }
                else if (_level.Achive.indexOfLastTrial() < 3)
                {
                    // For a TakeStuff trial, the three text lines are blanked, leaving only the
                    // title.
                    if (_level.Achive.TrialList[_level.Achive.indexOfLastTrial()] is TakeStuff)
                    {
                        trialText1.Text = "";
                        trialText3.Text = "";
                        trialText2.Text = "";
                    }
                }
                trialPlace.AddChild(trialTitle);
                trialPlace.AddChild(trialText1);
                trialPlace.AddChild(trialText3);
                trialPlace.AddChild(trialText2);
                if (titleDots[0] != null)
                {
                    trialPlace.AddChild(titleDots[0]);
                    trialPlace.AddChild(titleDots[1]);
                    trialPlace.AddChild(titleDots[2]);
                }
                TrialNodes.AddChild(trialPlace);

                // After 0.3 seconds, the panel eases up over one second while the rail sound
                // plays.
                ScheduleOnce((float dt) =>
                {
                    TrialNodes.RunAction(new CCEaseExponentialOut(new CCMoveTo(1f, CCPoint.Zero)));
                    AudioManager.RutzAudio.Rail.Play();
                }, 0.3f);
            }
            // The menu sits at z 1 above the dim node; the icon sprites below are separate nodes
            // laid over the plain button images at the same positions.
            AddChild(new CCMenu(Menu, Retry, Sound, Play) { Position = CCPoint.Zero }, 1);
            AddChild(new CCSprite("images/LevelResult/Replay") { Position = Retry.Position }, 1);
            AddChild(new CCSprite("images/LevelResult/MenuButton") { Position = Menu.Position }, 1);
            // The icon is kept in a field so that Music_OnButtonTap can remove it and swap in the
            // one for the other state.
            sound = new CCSprite();
            if (!AudioManager.AudioManager.DefaultManager.Mute)
            {
                sound = new CCSprite("images/LevelResult/MenuSoundOn") { Position = Sound.Position };
            }
            else sound = new CCSprite("images/LevelResult/MenuSoundOff") { Position = Sound.Position };

            AddChild(sound, 1);
        }
        /// <summary>
        /// LvlTag minus one gives back the id passed to the constructor; the level is built fresh
        /// and replaces the current scene instead of popping back to it.
        /// </summary>
        private void Retry_OnButtonTap(object sender)
        {
            AudioManager.RutzAudio.ButtonPress.Play();
            Window.DefaultDirector.ReplaceScene(LevelSelector.getLevelById(LvlTag - 1, Window, true, false));
        }
        CCSprite sound;
        /// <summary>
        /// Removes the current icon, flips the mute flag and adds the icon for the new state;
        /// turning sound off is also logged to analytics. Settings are written after every toggle.
        /// </summary>
        private void Music_OnButtonTap(object sender)
        {
            sound.RemoveFromParent(true);
            if (AudioManager.AudioManager.DefaultManager.Mute == true)
            {
                sound = new CCSprite("images/LevelResult/MenuSoundOn") { Position = Sound.Position };
                AudioManager.AudioManager.DefaultManager.Mute = false;
            }
            else
            {
                sound = new CCSprite("images/LevelResult/MenuSoundOff") { Position = Sound.Position };
                AudioManager.AudioManager.DefaultManager.Mute = true;
                MainPage.analyt.Level("" + _level.LevelTag, _level._levelName, "SoundTurnedOff", null, 0);
            }
            GameSettings.WriteSettings(GlobalGameSettings.currentSettings);
            AddChild(sound, 1);
        }
        /// <summary>
        /// Disabled first, so further taps during the transition do not start a second
        /// GoToNextLevel.
        /// </summary>
        private void ToNextLevel_OnButtonTap(object sender)
        {
            SkipLevel.Enabled = false;
            _level.SaveZone.GoToNextLevel(_level.Window, true);
        }
        /// <summary>
        /// Logs the abort together with the level's current time, then tears the level down.
        /// </summary>
        private void ToMainMenu_OnButtonTap(object sender)
        {
            MainPage.analyt.Level("" + _level.LevelTag, _level._levelName, "AbortedDuring", null,_level.Statistics.currentTime);
            // Any exception in this block is discarded, so a failure silently skips the remaining
            // steps.
            try
            {
                Loader.AbortMusic();
                AudioManager.AudioManager.DefaultManager.StopAllMusic();
                AudioManager.RutzAudio.ButtonPress.Play();
                this.RemoveAllChildren(true);
                // The loader is attached to the hosting scene before this layer removes itself
                // from its parent.
                Scene.AddChild(new Loader(LANVOLIX.Logic.Effects.WhereToGo.ToLevelSelector, 0), 1);
                GraphicsManager.UnloadLevelResourses(_level.LevelTag);
                RemoveFromParent(true);
                GC.Collect();
            }
            catch
            { }
        }
    }
}
