/*
 * Builds the story-mode level selection scene and runs its transitions into levels. LevelSelector
 * starts the main theme unless one of three other tracks is already playing, and it hosts a
 * LevelSelectorMenu. Its static getLevelById returns a level's scene when the selected zone allows
 * that level; otherwise it returns a new selector opened at that id. In LevelSelectorMenu, a
 * tapped item goes through Selector, which recolors the background and calls
 * TransitionAnimationRun; TransitionAnimationFromToRun first plays a spark at the source item.
 * Both lock touches, zoom toward the chosen item, fade to black and hand its tag to a Loader.
 */
using System;
using System.Linq;
using CocosSharp;
using Microsoft.Xna.Framework;
using LANVOLIX.Logic.AudioManager;
using LANVOLIX.Logic.Effects;
using LANVOLIX.Logic.Menu;
using LANVOLIX.Logic.StoryMode.Levels;
using LANVOLIX.Logic.StoryMode;

namespace LANVOLIX.Logic.StoryMode
{
    //######################################################################################################################################################
    public class LevelSelector : CCScene
    {
        /// <summary>
        /// Static, so it outlives the scene; getLevelById sets it true when it sends an analytics
        /// event and false when an available level is opened fresh.
        /// </summary>
        public static bool messageSent;
        public LevelSelector(CCWindow window, LevelSelectorUsingType usingType = LevelSelectorUsingType.Normal, LevelSelectorTransitionInfo transitionInfo = null) : base(window)
        {
            // The main theme starts only when none of these three tracks is playing, so a track
            // that is already running carries over into the selector.
            if (!RutzAudio.FirstTheme._isPlaying &&
               !RutzAudio.Zone3BlockMusic._isPlaying &&
               !RutzAudio.TutorialMusic._isPlaying)
            { RutzAudio.MainTheme.PlayNotRepeated(); }

            AddChild(new LevelSelectorMenu(usingType,transitionInfo));
        }

        //------------------------------------------------------------------------------------------------------------------------------------------------------
        public LevelSelector(CCWindow window, Boolean run, int page, LevelSelectorUsingType usingType = LevelSelectorUsingType.Normal, LevelSelectorTransitionInfo transitionInfo = null) : base(window)
        {// с анимацией перехода
            if (!RutzAudio.FirstTheme._isPlaying &&
                !RutzAudio.Zone3BlockMusic._isPlaying &&
                !RutzAudio.TutorialMusic._isPlaying)
            { RutzAudio.MainTheme.PlayNotRepeated(); }

            // Passing run=true makes the menu play its zone-opening animation for the given page
            // once it is built.
            AddChild(new LevelSelectorMenu(run, page, usingType,transitionInfo));
        }

        //------------------------------------------------------------------------------------------------------------------------------------------------------
        public static CCScene getLevelById(int id, CCWindow window, Boolean isRepeated = false, Boolean isSpec = false)
        {
            // A first, non-repeated launch of an available level sends no event; a repeat, or an
            // id not in AvalibleLevels, takes the analytics branch.
            if (!isRepeated && GlobalGameSettings.currentSettings.AvalibleLevels.Contains(id))
            {
                messageSent = false;
            }
            else
            {
                // Above 5 the label is the number minus 5, so level 8 gives "3"; otherwise the
                // number indexes the six-character string, so 0 gives "0" and 3 gives "C".
                String nameOfLevel = (Level.numberoflevel > 5) ? (Level.numberoflevel - 5).ToString() : "0ABCDE"[Level.numberoflevel] + "";
                // The event reports the id, the label above, and whether this is a repeat from the
                // results screen (isSpec) or a restart.
                Menu.MainPage.analyt.Level(
                    id.ToString(), nameOfLevel, isSpec ? "RepeatedFromLevelResults" : "Restarted", null, 0);
                messageSent = true;
            }

            // The level's position inside the selected zone, not its id, is what gets compared
            // with LastLevel.
            ZoneInfo zone =GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone;
            int IndexOfLevel = zone.ZoneLevels.IndexOf(id);
            RutzAudio.ButtonPress.Play();
            // A level opens if the zone is opened or the id is a trial level; in both cases its
            // position must not exceed LastLevel.
            if (
                (zone.isOpened && IndexOfLevel <= zone.LastLevel) ||
                (zone.TrialLevels.Contains(id) && IndexOfLevel <= zone.LastLevel)
               )
            {
                // Ids 0 through 44 map one to one onto Level01 through Level45; any other id, or a
                // locked level, falls through to the selector below.
                switch (id)
                {
                    #region Zone 1 Levels
                    #region Levels 1-10
                    case 0: return Level01.Scene(window);
                    case 1: return Levels.Level02.Scene(window);
                    case 2: return Levels.Level03.Scene(window);
                    case 3: return Levels.Level04.Scene(window);
                    case 4: return Levels.Level05.Scene(window);
                    case 5: return Levels.Level06.Scene(window);
                    case 6: return Level07.Scene(window);
                    case 7: return Levels.Level08.Scene(window);
                    case 8: return Levels.Level09.Scene(window);
                    case 9: return Levels.Level10.Scene(window);
                    #endregion Levels 1-10

                    #region Levels 11-20
                    case 10: return Levels.Level11.Scene(window);
                    case 11: return Levels.Level12.Scene(window);
                    case 12: return Levels.Level13.Scene(window);
                    case 13: return Levels.Level14.Scene(window);
                    case 14: return Levels.Level15.Scene(window);
                    case 15: return Levels.Level16.Scene(window);
                    case 16: return Levels.Level17.Scene(window);
                    case 17: return Levels.Level18.Scene(window);
                    case 18: return Levels.Level19.Scene(window);
                    case 19: return Levels.Level20.Scene(window);
                    #endregion Levels 11-20

                    #region Levels 21+
                    case 20: return Levels.Level21.Scene(window);
                    case 21: return Levels.Level22.Scene(window);
                    case 22: return Levels.Level23.Scene(window);
                    case 23: return Levels.Level24.Scene(window);
                    case 24: return Levels.Level25.Scene(window);
                    case 25: return Levels.Level26.Scene(window);
                    case 26: return Levels.Level27.Scene(window);
                    case 27: return Levels.Level28.Scene(window);
                    case 28: return Levels.Level29.Scene(window);
                    case 29: return Levels.Level30.Scene(window);
                    case 30: return Levels.Level31.Scene(window);
                    case 31: return Levels.Level32.Scene(window);
                    case 32: return Levels.Level33.Scene(window);
                    case 33: return Levels.Level34.Scene(window);
                    case 34: return Levels.Level35.Scene(window);
                    case 35: return Levels.Level36.Scene(window);
                    case 36: return Levels.Level37.Scene(window);
                    case 37: return Levels.Level38.Scene(window);
                    case 38: return Levels.Level39.Scene(window);
                    case 39: return Levels.Level40.Scene(window);
                    case 40: return Levels.Level41.Scene(window);
                    case 41: return Levels.Level42.Scene(window);
                    case 42: return Levels.Level43.Scene(window);
                    case 43: return Levels.Level44.Scene(window);
                    case 44: return Levels.Level45.Scene(window);
                    #endregion Levels 21+
                    #endregion  Zone 1 Levels
                }
            }
            // Fallback: a selector built with run=true and the id used as the page, so the
            // zone-opening animation plays instead of a level.
            return new LevelSelector(window, true, id);
        }
    }

    public partial class LevelSelectorMenu : CCLayerColor
    {
        /// <summary>
        /// Tag of the item that carries the rotating frame; it is static so that, across menu
        /// instances, the frame is not added twice for the same tag.
        /// </summary>
        public static int FrameTag = 0;
        /// <summary>
        /// Cleared at each transition and on return to the main menu.
        /// </summary>
        public static bool FrameIsOn = false;
        private CCMenu MenuBack;
        private ScrollablePartMenu menu;
        private int Rows;
        private int Cols;
        public static CCLabelTtf bullatinsLabel;
        public int positionInCurrentZone11;
        //------------------------------------------------------------------------------------------------------------------------------------------------------
        public LevelSelectorMenu(Boolean RunAnimation, int page, LevelSelectorUsingType usingType = LevelSelectorUsingType.Normal, LevelSelectorTransitionInfo transitionInfo = null)
            : this(usingType, transitionInfo)
        {
            // menu is used here, so the chained two-argument constructor has to create it first.
            if (RunAnimation)
            {
                menu.OpenNewZoneAnimationRun(page);
            }
        }
        //------------------------------------------------------------------------------------------------------------------------------------------------------
        private void OnKeyPressed(CCEventKeyboard Event)
        {
            // Only the Back key is handled; it tears down the same audio as GoToMainMenu but
            // leaves FrameIsOn unchanged.
            if (Event.KeyboardState.IsKeyDown(CCKeys.Back))
            {
                RutzAudio.LevelSelectorAndFirstZoneBlock.UnloadBlock();
                RutzAudio.Mech_Loop_2.Stop(); RutzAudio.Lamp_Loop.Stop(); RutzAudio.Wind_Loop.Stop();
                // The Loader goes in at z-order 1, above scene children added at the default order
                // 0.
                Scene.AddChild(new Loader(WhereToGo.ToMainMenu, 0), 1);
                GC.Collect();
            }
        }

        /// <summary>
        /// Hides both the static scroll buttons menu and the back menu, so no other navigation can
        /// start during a transition.
        /// </summary>
        private void BlockAllNavigation()
        {
            ScrollablePartMenu.buttonsMenu.Visible = false;
            MenuBack.Visible = false;
        }

        /// <summary>
        /// Plays a spark on the source item, then zooms into the target item; touches and
        /// navigation stay blocked from the start.
        /// </summary>
        public void TransitionAnimationFromToRun(int tagFrom, int tagTo, Action doNext)
        {
            // When source and target are the same, the spark is skipped and the zoom starts at
            // once.
            if (tagFrom == tagTo)
            {
                TransitionAnimationRun(tagTo);
                return;
            }
            LevelSelectorMenu.FrameIsOn = false;
            menu.LockTouches();
            BlockAllNavigation();
            // Animation
            ZoneInfo zone = GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone;
            int indexOfLevel = zone.ZoneLevels.IndexOf(tagTo);

            CCColor4B ColorMap; CCColor3B Color1, Color2, Color3;
            #region Color map
            try
            {
                ColorMap = CCColor4B.White; Color1 = new CCColor3B(); Color2 = new CCColor3B(); Color3 = new CCColor3B();
                // Positions 18 and 19 skip the color-map lookup and tint toward white; if any
                // lookup fails, the catch skips the rest of the recolor and the old colors stay.
                if (indexOfLevel != 18 && indexOfLevel != 19)
                {
                    ColorMap = menu.zone1ColorMap[indexOfLevel];

                    if (indexOfLevel > 0)
                    {
                        // The three layers first snap to the previous level's colors (tag 3 at
                        // full strength, tags 1 and 2 at 66%), so the tint below moves visibly
                        // from the previous level to the target.
                        menu.selectedBG.GetChildByTag(3).Color = new CCColor3B(menu.zone1ColorMap[indexOfLevel - 1].R, menu.zone1ColorMap[indexOfLevel - 1].G, menu.zone1ColorMap[indexOfLevel - 1].B);
                        menu.selectedBG.GetChildByTag(2).Color = new CCColor3B((Byte)(menu.zone1ColorMap[indexOfLevel - 1].R * 0.66f), (Byte)(menu.zone1ColorMap[indexOfLevel - 1].G * 0.66f), (Byte)(menu.zone1ColorMap[indexOfLevel - 1].B * 0.66f));
                        menu.selectedBG.GetChildByTag(1).Color = new CCColor3B((Byte)(menu.zone1ColorMap[indexOfLevel - 1].R * 0.66f), (Byte)(menu.zone1ColorMap[indexOfLevel - 1].G * 0.66f), (Byte)(menu.zone1ColorMap[indexOfLevel - 1].B * 0.66f));
                    }
                }

                Color1 = new CCColor3B(ColorMap.R, ColorMap.G, ColorMap.B);
                // The darker layers use 66% of each channel, truncated by the byte cast: R=200
                // becomes 132.
                Color2 = new CCColor3B((Byte)(ColorMap.R * 0.66f), (Byte)(ColorMap.G * 0.66), (Byte)(ColorMap.B * 0.66));
                Color3 = new CCColor3B((Byte)(ColorMap.R * 0.66f), (Byte)(ColorMap.G * 0.66), (Byte)(ColorMap.B * 0.66));


                // Stopping earlier actions keeps a pending tint from overriding this one.
                menu.selectedBG.GetChildByTag(1).StopAllActions();
                menu.selectedBG.GetChildByTag(2).StopAllActions();
                menu.selectedBG.GetChildByTag(3).StopAllActions();
                // The zero-degree rotation serves as a 0.5 s pause before the 0.8 s tint.
                menu.selectedBG.GetChildByTag(1).RunAction(new CCSequence(new CCRotateBy(0.5f, 0), new CCTintTo(0.8f, Color3.R, Color3.G, Color3.B)));
                menu.selectedBG.GetChildByTag(2).RunAction(new CCSequence(new CCRotateBy(0.5f, 0), new CCTintTo(0.8f, Color2.R, Color2.G, Color2.B)));
                menu.selectedBG.GetChildByTag(3).RunAction(new CCSequence(new CCRotateBy(0.5f, 0), new CCTintTo(0.8f, Color1.R, Color1.G, Color1.B)));
            }
            catch
            {
            }
            #endregion
            CCRawList<CCNode> Cs = menu.Menu.Children;
            int Кол = Cs.Count;
            CCNode Лев1 = null;
            CCNode Лев2 = null;
            // Scans the menu items for the source and target tags and stops early once both are
            // found.
            for (int i = 0; i < Кол; i++)
            {
                CCNode ЭлементМеню = Cs[i];
                if (ЭлементМеню.Tag == tagFrom) Лев1 = ЭлементМеню;
                if (ЭлементМеню.Tag == tagTo) Лев2 = ЭлементМеню;
                if (Лев1 != null && Лев2 != null) break;
            }

            CCSprite spark = new CCSprite("images/LevelObjects/BallShine");
            // Adding ItemNode's offset puts the item position into this layer's coordinates.
            spark.Position = Лев1.Position + menu.ItemNode.Position;
            spark.Scale = 0;
            spark.Opacity = 255;

            // The spark grows to scale 4 and fades over 1 s while it spins; after a further 0.1 s
            // zero rotation it removes itself and starts the zoom toward tagTo.
            spark.RunAction
                (new CCSequence(
                      new CCParallel(
                          new CCScaleTo(1, 4),
                          new CCRepeatForever(new CCRotateBy(5, 360)),
                          new CCFadeTo(1, 0)),
                          new CCRotateBy(.1f, 0),
                          new CCCallFunc(() => { spark.RemoveFromParent(true); }),
                          new CCCallFunc(() => { TransitionAnimationRun(tagTo); })
                      ));

            AddChild(spark);
            RutzAudio.iskorka.Play();
        }

        /// <summary>
        /// Fades every other item out over a random 0.3–0.5 s, marks the chosen item, then zooms
        /// the layer into it and loads the level.
        /// </summary>
        public void TransitionAnimationRun(int tag)
        {
            LevelSelectorMenu.FrameIsOn = false;
            menu.LockTouches();
            BlockAllNavigation();
            //Animation

            CCRawList<CCNode> Cs = menu.Menu.Children;
            int Кол = Cs.Count;
            // Starts as an empty node, so if no item has the tag, the zoom targets that empty
            // node's position.
            CCNode Лев = new CCNode();
            for (var i = 0; i < Кол; i++)
            {
                var ЭлементМеню = Cs[i];
                if (ЭлементМеню.Tag != tag) Cs[i].RunAction(new CCFadeOut(CCRandom.GetRandomFloat(0.3f, 0.5f)));
                else
                {
                    Лев = Cs[i];

                    // The frame is added only when the tag differs from FrameTag and the item has
                    // exactly two children, so selecting the same item again does not stack
                    // frames.
                    if (LevelSelectorMenu.FrameTag != tag)
                    {
                        LevelSelectorMenu.FrameTag = tag;
                        if (Лев.Children.Count == 2)
                        {
                            CCSprite frame = new CCSprite("images/LevelObjects/Frame")
                            { 
                                Position = new CCPoint(35, 35), Scale = 0.8f 
                            };
                            frame.RunAction(new CCRepeatForever(new CCRotateBy(10, 360)));
                            frame.RunAction(new CCRepeatForever(new CCSequence(new CCScaleTo(.8f, .95f), new CCScaleTo(.95f, .8f))));
                            ЭлементМеню.AddChild(frame);
                        }
                    }
                }
            }

            float scale = 5;
            float time = 0;
            // The item's offset from the point (400, 240), scaled by 5.
            CCPoint point = Лев.Position + menu.ItemNode.Position - new CCPoint(400, 240);
            point.X = point.X * scale;
            point.Y = point.Y * scale;

            // Example: an item at (500, 240) gives point (500, 0) and zoomPoint (-1600, -960) -
            // (500, 0) = (-2100, -960); the layer moves there while it scales to 5 over 1.5 s.
            CCPoint zoomPoint = -new CCPoint((scale - 1) * 400, (scale - 1) * 240) - point;
            var animDuration = 1.5f;


            // time is 0, so this is scheduled with no delay.
            ScheduleOnce((item) =>
            {

                RutzAudio.Flight.Play();
                RunAction(new CCSequence(new CCSpawn(new CCEaseExponentialIn(new CCMoveTo(animDuration, zoomPoint)), new CCEaseExponentialIn(new CCScaleTo(animDuration, scale))), new CCCallFunc(() =>
                {
                    try
                    {
                        // Records the chosen level's position in the zone before loading; a
                        // failure here is ignored so that loading still goes ahead.
                        GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone.SelectedLevel = GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone.ZoneLevels.IndexOf(tag);
                    }
                    catch { }
                    #region Stopping Looping Audio At Zone Select
                    RutzAudio.Mech_Loop_2.Stop();
                    RutzAudio.Wind_Loop.Stop();
                    RutzAudio.Lamp_Loop.Stop();
                    GC.Collect();
                    #endregion
                    // Looping sounds and level-selector graphics are released before the Loader
                    // takes over to load the level with this tag.
                    GraphicsManager.UnloadLevelSelector();
                    Scene.AddChild(new Loader(WhereToGo.ToSomeLevel, tag));
                })));
            }, time);

            // Scheduled with an interval of animDuration * 0.45, that is 0.675 s, partway through
            // the 1.5 s zoom.
            Schedule(new Action<float>(
                item =>
                {
                    RunAction(new CCCallFunc(() =>
                    {
                        CCLayerColor Mate = new CCLayerColor(CCColor4B.Black);
                        // The black layer starts at opacity 0 and fades in over 0.705 s, darkening
                        // the screen before the zoom ends.
                        Mate.RunAction(new CCEaseExponentialIn(new CCFadeIn(animDuration * 0.47f)));
                        Mate.Opacity = 0;
                        AddChild(Mate);
                    }));
                }), time + animDuration * 0.45f);
        }

        /// <summary>
        /// Menu item callback; the sender's Tag is the level id.
        /// </summary>
        private void Selector(object sender)
        {
            ZoneInfo zone = GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone;
            // Get Levels ID (start with 0) 

            int levelTag = (sender as CCNode).Tag;
            int indexOfLevel = zone.ZoneLevels.IndexOf(levelTag);

            #region //---------------------------------Recolor Selected Zone Frame------------------------------------------------
            // Uses the same access rule as getLevelById, with HasTrialLevels checked first; a
            // locked item does nothing.
            if (
               (zone.isOpened && indexOfLevel <= GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone.LastLevel) ||
               (zone.HasTrialLevels && zone.TrialLevels.Contains(levelTag) && indexOfLevel <= GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone.LastLevel)
               )
            {
                try
                {
                    #region ColorMap
                    CCColor4B ColorMap; CCColor3B Color1 = new CCColor3B(), Color2 = new CCColor3B(), Color3 = new CCColor3B();
                            
                    // Positions 18 and 19 leave the background colors unchanged.
                    if (indexOfLevel != 18 && indexOfLevel != 19)
                    {
                        ColorMap = menu.zone1ColorMap[indexOfLevel];
                        Color1 = new CCColor3B(ColorMap.R, ColorMap.G, ColorMap.B);
                        Color2 = new CCColor3B((Byte)(ColorMap.R * 0.66f), (Byte)(ColorMap.G * 0.66), (Byte)(ColorMap.B * 0.66));
                        Color3 = new CCColor3B((Byte)(ColorMap.R * 0.66f), (Byte)(ColorMap.G * 0.66), (Byte)(ColorMap.B * 0.66));
                        menu.selectedBG.GetChildByTag(1).RunAction(new CCTintTo(0.8f, Color3.R, Color3.G, Color3.B));
                        menu.selectedBG.GetChildByTag(2).RunAction(new CCTintTo(0.8f, Color2.R, Color2.G, Color2.B));
                        menu.selectedBG.GetChildByTag(3).RunAction(new CCTintTo(0.8f, Color1.R, Color1.G, Color1.B));
                    }
                }
                catch { }
                #endregion
                #endregion
                // A tap always zooms straight from this item, without the spark.
                TransitionAnimationRun((sender as CCNode).Tag);

            }
        }

        //----------------------------------------------------------------------------------
        private void GoToMainMenu(object item)
        {
            // Same teardown as the Back key, plus clearing FrameIsOn.
            RutzAudio.LevelSelectorAndFirstZoneBlock.UnloadBlock();
            RutzAudio.Mech_Loop_2.Stop(); RutzAudio.Lamp_Loop.Stop(); RutzAudio.Wind_Loop.Stop();
            LevelSelectorMenu.FrameIsOn = false;
            Scene.AddChild(new Loader(WhereToGo.ToMainMenu, 0), 1);
            GC.Collect();
        }
    }

    //######################################################################################################################################################

}
