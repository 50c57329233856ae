/*
 * A color layer preset to white at opacity 100 of 255, so it tints whatever lies beneath it.
 */
using CocosSharp;
using Microsoft.Xna.Framework.Graphics;
using LANVOLIX.Logic.StoryMode;

namespace LANVOLIX.Logic
{
    public class BackgroundFlash : CCLayerColor
    {
        public BackgroundFlash()
            : base()
        {
            Opacity = 100;
            Color = CCColor3B.White;
        }
    }
}
