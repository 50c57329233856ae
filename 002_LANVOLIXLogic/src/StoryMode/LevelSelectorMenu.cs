using System.Collections.Generic;
using CocosSharp;

namespace LANVOLIX.Logic.StoryMode
{
    public partial class LevelSelectorMenu
    {
        /// <summary>
        /// One button per level of every zone, each calling Selector, paged zone by zone; the back
        /// button, the balance and the Back key. isFromTutorial shows the tutorial's end over it;
        /// InnerTransition flies the spark from the level just passed to the next, which then starts.
        /// </summary>
        public LevelSelectorMenu(LevelSelectorUsingType usingType, LevelSelectorTransitionInfo transitionInfo) : base()
        {
            var director = GlobalGameSettings.currentSettings.SharedZoneDirector;
            Rows = 4;
            Cols = 5;
            // The first zone's background takes the colour of the furthest level reached there.
            positionInCurrentZone11 = director.Zones[1].LastLevel;

            var items = new List<CCMenuItemImage>();
            int[] zones = new int[director.Zones.Count];
            for (int z = 0; z < director.Zones.Count; z++)
            {
                ZoneInfo zone = director.Zones[z];
                zones[z] = zone.ZoneLevels.Count;
                for (int j = 0; j < zone.ZoneLevels.Count; j++)
                {
                    string image = j <= zone.LastLevel ? "images/LevelSelector/DoneLevel" : "images/LevelSelector/UndoneLevel";
                    items.Add(new CCMenuItemImage(new CCSprite(image), new CCSprite(image), Selector) { Tag = zone.ZoneLevels[j] });
                }
            }
            menu = new ScrollablePartMenu();
            AddChild(menu);
            menu.initWithArray(items, zones, Cols, Rows, new CCPoint(140, 375), new CCPoint(130, 90), SelectorFillType.SnakeLike);

            MenuBack = new CCMenu(new CCMenuItemImage(new CCSprite("images/LevelResult/MenuButton"), new CCSprite("images/LevelResult/MenuButton"), GoToMainMenu)
            {
                Position = new CCPoint(50, 430)
            }) { Position = CCPoint.Zero };
            AddChild(MenuBack, 1);
            AddChild(new CCSprite("images/LevelSelector/Balance") { Position = new CCPoint(730, 450) }, 1);
            bullatinsLabel = new CCLabelTtf(GlobalGameSettings.currentSettings.Boolatin.ToString(), "Font", 36)
            {
                AnchorPoint = CCPoint.AnchorMiddleRight,
                Position = new CCPoint(735, 449)
            };
            AddChild(bullatinsLabel, 1);
            AddEventListener(new CCEventListenerKeyboard { OnKeyPressed = OnKeyPressed }, this);

            switch (usingType)
            {
                case LevelSelectorUsingType.isFromTutorial:
                    {
                        // The tutorial's end offers the next level, the tutorial again or this list;
                        // the pages stay still under it.
                        menu.LockTouches();
                        BlockAllNavigation();
                        AddChild(new TutorialEnd(director.SelectedZone.CurrentLevelTag, Window), 2);
                        break;
                    }
                case LevelSelectorUsingType.InnerTransition:
                    {
                        TransitionAnimationFromToRun(transitionInfo.TagFrom, transitionInfo.TagTo, null);
                        break;
                    }
            }
        }
    }
}
