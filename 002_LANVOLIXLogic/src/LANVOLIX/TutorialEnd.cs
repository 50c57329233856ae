/*
 * Builds the menu layer shown after a tutorial level, offering three choices: continue to the next
 * level, restart from level 0, or go to the level list. Each button handler plays the press sound,
 * writes the global settings to storage and only then replaces the director's current scene.
 * Writing before the switch means the old scene is never left holding settings that were not
 * saved. The next level's id is stored at construction and read only by the continue handler.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic;
using LANVOLIX.Logic.AudioManager;
using LANVOLIX.Logic.StoryMode;
namespace LANVOLIX
{
    public class TutorialEnd : CCLayer
    {
        int NextLevel;

        /// <summary>
        /// NextLevelTag is the id later passed to LevelSelector.getLevelById when the player taps
        /// "Keep playing".
        /// </summary>
        public TutorialEnd(int NextLevelTag, CCWindow window)
        {
            NextLevel = NextLevelTag;
            // The menu origin sits at (400, 240), so the background sprite and the items at y
            // offsets 70, 0 and -70 are stacked around that point.
            CCMenu IssueMenu = new CCMenu() { Position = new CCPoint(400, 240) };
            IssueMenu.AddChild(new CCSprite("LevelBack.png"));

            IssueMenu.AddChild(new CCMenuItemLabelTTF(new CCLabelTtf("Keep playing", "Font50", 50), Keep_OnButtonTap) { Position = new CCPoint(0, 70) });
            IssueMenu.AddChild(new CCMenuItemLabelTTF(new CCLabelTtf("Try again", "Font50", 50), Try_OnButtonTap) { Position = new CCPoint(0, 0) });
            IssueMenu.AddChild(new CCMenuItemLabelTTF(new CCLabelTtf("To the levels list", "Font50", 50), List_OnButtonTap) { Position = new CCPoint(0, -70) });
            this.AddChild(IssueMenu);
        }

        void List_OnButtonTap(Object obj)
        {
            RutzAudio.ButtonPress.Play();
            GameSettings.WriteSettings(GlobalGameSettings.currentSettings);
            this.Window.DefaultDirector.ReplaceScene(new LevelSelector(Window, LevelSelectorUsingType.Normal));
        }

        void Try_OnButtonTap(Object obj)
        {
            RutzAudio.ButtonPress.Play();


            // Replaces the current settings with GameSettings.DefaultSettings before writing, so
            // the stored progress is overwritten by the defaults and play restarts from level id
            // 0.
            GlobalGameSettings.currentSettings = GameSettings.DefaultSettings;
            GameSettings.WriteSettings(GlobalGameSettings.currentSettings);
            this.Window.DefaultDirector.ReplaceScene(LevelSelector.getLevelById(0,Window));
        }

        void Keep_OnButtonTap(Object sender)
        {

            RutzAudio.ButtonPress.Play();

            GameSettings.WriteSettings(GlobalGameSettings.currentSettings);
            // Opens the level whose id was given to the constructor.
            this.Window.DefaultDirector.ReplaceScene(LevelSelector.getLevelById(NextLevel, Window));
        }

        void WriteProgressandcontinue()
        {
            GameSettings.WriteSettings(GlobalGameSettings.currentSettings);
        }



        protected override void AddedToScene()
        {
            base.AddedToScene();
            var visibleSize = VisibleBoundsWorldspace;

            var touchListener = new CCEventListenerTouchAllAtOnce();
            touchListener.OnTouchesEnded = OnTouchesEnded;


            AddEventListener(touchListener, this);
        }


        void OnTouchesEnded(List<CCTouch> touches, CCEvent touchEvent)
        {
        }
    }
}
