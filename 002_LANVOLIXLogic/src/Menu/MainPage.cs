/*
 * A scene that shows the main menu layer and holds the static Analytics instance that menus use
 * for logging.
 */
using CocosSharp;
using LANVOLIX.Logic.StoryMode;

namespace LANVOLIX.Logic.Menu
{
    class MainPage : CCScene
    {
        public static Analytics analyt = new Analytics();
        public MainPage(CCWindow window)
            : base(window)
        {
            AddChild(new MainMenuLayer());
        }
    }
}
