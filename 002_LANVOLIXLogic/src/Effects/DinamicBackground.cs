/*
 * Builds the level-selector backgrounds and lamp effects as CocosSharp nodes. Each static ZoneBack
 * property creates a new layer on every read, with its sprites placed at (400, 240), so callers
 * get a fresh node tree each time. LampLight blinks its sprite at random gaps of 1 to 5 seconds
 * once it enters a scene. LevelLampLight replays a fixed opacity script each time Play is called.
 */
using System.Collections.Generic;
using CocosSharp;


namespace LANVOLIX.Logic.Effects
{
    internal class DinamicBackground : CCLayerColor
    {
        public DinamicBackground()
            : base()
        {
        }

        ///Также оставленное для примера моделирования
        public static CCLayerColor ZoneBack1     
        {
            get
            {
                CCLayerColor layer = new CCLayerColor();

                var center = new CCSprite("images/LevelSelector/LevelTut-01"); 
                center.Position = new CCPoint(400, 240);

                layer.AddChild(center);
                return layer;
            }
        }


        public static CCLayerColor ZoneBack2     // Включение заднего фона
        {
            get
            {
                CCLayerColor lobby = new CCLayerColor();

                var top = new CCSprite("images/LevelSelector/FirstZone/top");  
                top.Position = new CCPoint(400, 240);

                var middle = new CCSprite("images/LevelSelector/FirstZone/middle");
                middle.Position = new CCPoint(400, 240);

                var color = new CCSprite("images/LevelSelector/FirstZone/color");
                color.Position = new CCPoint(400, 240);

                // All three sprites share z-order 0, so they draw in the order they are added:
                // color at the back, then middle, then top. The tags 3, 2 and 1 let callers fetch
                // each sprite by tag.
                lobby.AddChild(color, 0, 3);
                lobby.AddChild(middle, 0, 2);
                lobby.AddChild(top, 0, 1);
                // Two dust layers, of size 1 and size 2, drawn above the sprites.
                lobby.AddChild(new Dust(1));
                lobby.AddChild(new Dust(2));

                return lobby;
            }
        }


        public static CCLayerColor ZoneBack3       
        {

            get
            {
                CCLayerColor layer = new CCLayerColor();
                var center = new CCSprite("images/LevelSelector/SecZone/ZoneBack");  

                center.Position = new CCPoint(400, 240);

                layer.AddChild(center);
                return layer;
            }
        }

        public class LampLight: CCNode
        {
            CCSprite Lamp;

            public LampLight()
            {
                Lamp = new CCSprite("images/LevelSelector/FirstZone/Light");
                
                AddChild(Lamp);
            }

            public override void OnEnter()
            {
                base.OnEnter();
				
                // The first blink waits a random 1 to 5 seconds after the node enters the scene.
                Schedule(Flicker,CCRandom.GetRandomFloat(1f,5f));
            }

            void Flicker(float dt)
            {
                // A 0.2 second blink: fade out over 0.1 s, then back in over 0.1 s.
                Lamp.RunAction (
                    new CCSequence (
                        new CCFiniteTimeAction[] {
                            new CCFadeOut (0.1f),
                            new CCFadeIn (0.1f)
                        }));
                // Unscheduled and scheduled again so the next gap gets its own random delay.
                Unschedule(Flicker);
                Schedule(Flicker,CCRandom.GetRandomFloat(1f,5f));
            }

        }

        public class LevelLampLight: CCNode
        {
            CCSprite Lamp;

            public LevelLampLight()
            {
                Lamp = new CCSprite("images/LevelSelector/FirstZone/Light");
                // Halves the sprite's own opacity; for example, 255 becomes 127 in byte division.
                Lamp.Opacity /= 2;
                // The static flag makes the shared opacity script halve only once, for the first
                // instance. Later instances reuse the halved values.
                if (!opacityHalved)
                {
                    for (int i = 0; i < opacity.Count; i++) 
                    {
                        opacity [i] /= 2;
                    }
                    opacityHalved = true;
                }
                AddChild(Lamp);


            }

            public void Play()
            {
                // Cancels steps still pending from an earlier Play, so replays don't interleave.
                UnscheduleAll();
                for (int i = 0; i < timestamp.Count; i++) 
                {
                    // A per-iteration copy. The for-loop variable is shared across iterations, so
                    // without this copy every callback would read the final index.
                    var key = i;
                    // Entry key of opacity is applied timestamp[key] seconds after Play: the first
                    // entry at 0.28 s, the second at 0.31 s, and so on.
                    ScheduleOnce ((dt)=>{Lamp.Opacity = opacity[key];}, timestamp [key]);
                }
            }
				

            public override void OnEnter()
            {
                base.OnEnter();
            }

            void Flicker(float dt)
            {
                
            }

            static bool opacityHalved;

            /// <summary>
            /// Paired by index with timestamp. Both lists hold 20 entries and must stay the same
            /// length, since Play reads opacity using indices counted from timestamp.
            /// </summary>
            static List<byte> opacity = new List<byte> 
            {
                180, 0, 200 , 0, 255, 0 , 255, 0, 150, 0 , 180, 0, 150, 0 , 255, 0, 180, 0, 255, 0
            };
            /// <summary>
            /// Seconds after Play, in ascending order.
            /// </summary>
            static List<float> timestamp = new List<float> 
            {
                0.28f, 0.31f, 0.66f, 0.71f, 1.40f,3.11f, 3.58f,3.77f, 5.19f,5.23f, 5.32f, 5.36f, 5.51f, 5.56f, 5.65f, 7.34f, 7.42f, 7.51f,7.70f, 8.59f
            };
        }
    }
}
