/*
 * Builds the pause scene. It centres the given render texture in an 800 by 480 area and puts a
 * GameIsPausedString overlay on top.
 */
using CocosSharp;

namespace LANVOLIX.Logic.Menu
{
    class GameIsPaused : CocosSharp.CCScene
    {
        public GameIsPaused(CCWindow window, int levelTag, Level level, CCRenderTexture target): base(window)
        {
            CCSize windowSize = new CCSize(800, 480);

            target.AnchorPoint = CCPoint.AnchorMiddle;
            target.Position = new CCPoint(windowSize.Width / 2, windowSize.Height / 2);
            // Z order -1 keeps the texture behind the overlay.
            AddChild(target, -1);

            AddChild(new GameIsPausedString(levelTag, level));
        }
    }
}
