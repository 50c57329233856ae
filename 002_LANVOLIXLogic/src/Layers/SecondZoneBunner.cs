/*
 * Builds a white layer with a background image, a title and a two-item menu. The first item's
 * handler does nothing. The second item adds a Loader bound for the level selector on top of the
 * running scene, and that Loader later replaces the scene itself.
 */
using CocosSharp;

namespace LANVOLIX.Logic.Layers
{
    class SecondZoneBunner : CCLayerColor
    {
        public SecondZoneBunner() : base(null)
        {
            AddChild(new CCSprite("images/Bunners/BunnerBG")
                {
                    Position = new CCPoint(400,240)
                        
                });

            var title = new CCLabelTtf("KUPI SUKA)))00", "Font", 22)
            {
                Position = new CCPoint(400, 400),
                
            };

            var laterCompany = new CCMenuItemLabelTTF(new CCLabelTtf("LAN(((9", "Font", 22), 
                (sender => 
            { 
            }))

            {
                Position = new CCPoint(0, 30)
            };
            var minet = new CCMenuItemLabelTTF(
                new CCLabelTtf("NET)))", "Font", 22),
                (sender =>
                {
                    // z-order 1 puts the loading layer above the scene's children with lower
                    // z-order.
                    Window.DefaultDirector.RunningScene
                        .AddChild(
                            new Effects.Loader(Effects.WhereToGo.ToLevelSelector, 0), 1);

                }));
            var menu = new CCMenu(laterCompany, minet);

            AddChild(menu);
            AddChild(title);
            

            Color = CCColor3B.White;
        }

        public override void OnEnter()
        {
            base.OnEnter();
        }
    }

}
