/*
 * Builds a shaft sprite by drawing one fragment image repeatedly side by side into an off-screen
 * render texture and wrapping the result in a new sprite.
 */
using CocosSharp;

namespace LANVOLIX.Logic
{
    public static class RenderedTextures
    {
        public static CCSprite GetShaft(int length)
        {
            CCSprite fragment = new CCSprite(ResourseManager.Images.TrialsAnimation.Shaft_png);
            // Integer division drops the remainder; for example, length 250 with a 64-wide
            // fragment gives 3 tiles and a 192-wide texture.
            int count = length/(int) fragment.ContentSize.Width;
            var renderTexture = new CCRenderTexture(
                new CCSize((fragment.ContentSize.Width*count), fragment.ContentSize.Height),
                new CCSize((fragment.ContentSize.Width * count), fragment.ContentSize.Height));

            renderTexture.Texture.IsAntialiased = true;

            renderTexture.Clear(0, 0, 0, 0);
            renderTexture.Begin();

            renderTexture.AddChild(fragment);

            fragment.Position = new CCPoint(-100, -100);
            for (int i = 0; i < count; i++)
            {
                fragment.Position = new CCPoint(i*fragment.ContentSize.Width, 0);
                // Visit draws the fragment at its current position into the render texture opened
                // by Begin.
                fragment.Visit();
            }

            renderTexture.End();
            return new CCSprite(renderTexture.Texture);
        }
    }
}
