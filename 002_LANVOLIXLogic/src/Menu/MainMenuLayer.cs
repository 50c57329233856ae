/*
 * Builds the main menu screen: a fixed backdrop, gear and frame sprites that turn without end, and
 * one CCMenu of tap items that start play, open the shop and credits panels, run the rating
 * animation, open outside links and exit. A lever sprite, Kick, carries a sub-menu with sound,
 * restore and credits items, and the Settings gear swings it in or out, tracked by _isOpenedKick.
 * Two PanelLayer panels slide sideways through MoveX. The credits panel is filled in the
 * constructor, and the shop panel is created on the first shop or restore tap. The shop and
 * credits toggles close each other first, and a layer-wide touch listener drags and dismisses both
 * panels.
 */
using System;
using CocosSharp;
using LANVOLIX.Logic.AudioManager;
using LANVOLIX.Logic.Effects;

namespace LANVOLIX.Logic.Menu
{
	internal class MainMenuLayer : CCLayerColor
	{
		//FIELDS
        #region Fields

        public static bool EnteredGameNoPlay = true;
        
        #region Buttons
		CCMenuItemImage Play;

		CCMenuItemImage Settings;
		CCMenuItemImage Sound;
		CCMenuItemImage Credits;
		CCMenuItemImage Restore;
		
		CCMenuItemImage ShopButton;
		#endregion

		#region Sprites
		CCSprite Kick;
		CCSprite ExitGear;
		#endregion

		#region Layers     
		/// <summary>
		/// Built and filled in the constructor, while ShopPanel stays null until Shop_OnButtonTap
		/// or Restore_OnButtonTap creates it, so every use of ShopPanel checks for null first.
		/// </summary>
		PanelLayer CreditsPanel = new PanelLayer();
		private PanelLayer ShopPanel;
        #endregion

		/// <summary>
		/// False while Kick rests at -125 degrees and true while it is swung to 0;
		/// Settings_OnButtonTap flips it.
		/// </summary>
		bool _isOpenedKick;

        #endregion
		//METHODS
        #region Methods

        public MainMenuLayer()
			: base(null)
        {
			
            AudioManager.RutzAudio.MainTheme.PlayNotRepeated();
			
			#region Sprites
			// The backdrop sits at z -1 so the Menu-3 overlay at the default z draws over it.
			AddChild(new CCSprite("images/MainMenu/Menu-1"){ AnchorPoint = CCPoint.AnchorLowerLeft }, -1);
			AddChild(new CCSprite("images/MainMenu/Menu-3"){ AnchorPoint = CCPoint.AnchorLowerLeft });
			
			// Two copies of one door image, the second mirrored by its negative ScaleX and drawn
			// above the backdrop layer.
			AddChild(new CCSprite("images/MainMenu/Door") { Position = new CCPoint(472, 146), ScaleX = 1.11f, Color = CCColor3B.Black }, -1);
			AddChild(new CCSprite("images/MainMenu/Door") { Position = new CCPoint(333, 146), ScaleX = -1.11f, Color = CCColor3B.Black });
			//Shop
			var Buttons = new CCMenu();
			// At the origin, every item position below is in layer coordinates.
			Buttons.Position = CCPoint.Zero;
			// A static copy of the shop image under ShopButton, at the same point, keeps the icon
			// visible if the button's own image changes.
			AddChild(new CCSprite("images/MainMenu/Restore") { Position = new CCPoint(678, 360) });
			ShopButton = new CCMenuItemImage(new CCSprite("images/MainMenu/Restore"),
				new CCSprite("images/MainMenu/Restore"),
				Shop_OnButtonTap) { Position = new CCPoint(678, 360) };
			Buttons.AddChild(ShopButton,2);

			var ShopFrame = new CCSprite("images/MainMenu/ShopFrame") { Position = new CCPoint(680, 360), Scale = 1f };
			// The two frames turn in opposite directions, and the inner one turns twice as fast:
			// 360 degrees in 10 seconds against 20.
			ShopFrame.RunAction(new CCRepeatForever(new CCRotateBy(20, 360)));
			AddChild(ShopFrame);

			var ShopFrame2 = new CCSprite("images/MainMenu/ShopFrame") { Position = new CCPoint(680, 360), Scale = .95f };
			ShopFrame2.RunAction(new CCRepeatForever(new CCRotateBy(10, -360)));
			AddChild(ShopFrame2);

			//Rate
			var Rate = new CCMenuItemImage(new CCSprite("images/MainMenu/BlueStar"),
				new CCSprite("images/MainMenu/BlueStar"),
				Rate_OnButtonTap) { Position = new CCPoint(110, 385), Scale = 0.8f };
			Buttons.AddChild(Rate);

			var RateF = new CCSprite("images/MainMenu/ShopFrame") { Position = new CCPoint(110, 385), Scale = .9f };
			RateF.RunAction(new CCRepeatForever(new CCRotateBy(15, 360)));
			AddChild(RateF);

			//Credits
			for (int i = 0; i < 10; i++)
				CreditsPanel.content.AddChild(new CCSprite("images/Faces/" + i) { Position = new CCPoint(0, -i * 330) });
			// Each face sits 330 units below the one before it, so face 9 lands at y -2970, and
			// the touch-moved handler scrolls this content up and down.
			CreditsPanel.isMobile = true;
			#endregion

			#region Buttons Creation
			// Shares the point (328, 69) with Kick and the Settings item, so the lever pivots on
			// this gear's centre.
			var Mechanism = new CCSprite("images/MainMenu/Mechanism") { Position = new CCPoint(328, 69) };
			Mechanism.RunAction(new CCRepeatForever(new CCRotateBy(10, 360)));
			AddChild(Mechanism, -1);
			AddChild(new CCSprite("images/MainMenu/Gear") { Color = CCColor3B.Black, Position = new CCPoint(608, 79), Scale = 0.49f }
				).RunAction(new CCRepeatForever(new CCRotateBy(10, -180)));
			AddChild(new CCSprite("images/MainMenu/Gear") { Color = CCColor3B.Black, Position = new CCPoint(646, 120), Scale = 0.49f }
				).RunAction(new CCRepeatForever(new CCRotateBy(10, 180)));

			Play = new CCMenuItemImage(new CCSprite("images/MainMenu/MenuButtonPlay"),
				new CCSprite("images/MainMenu/MenuButtonPlay"),
				Play_OnButtonTap) { Position = new CCPoint(400, 310) };

			var PlayFrame = new CCSprite("images/MainMenu/MenuButtonPlayFrame") { Position = new CCPoint(400, 310) };
			PlayFrame.RunAction(new CCRepeatForever(new CCRotateBy(20, 360)));
			AddChild(PlayFrame);
			var PlaySprite = new CCSprite("images/MainMenu/Play") { Position = new CCPoint(400, 310) };
			// One pulse lasts 1.6 + 0.1 + 0.2 + 0.1 + 0.1 = 2.1 seconds and then repeats.
			PlaySprite.RunAction(new CCRepeatForever(
				new CCSequence(
					new CCScaleTo(1.6f, 1.05f),
					new CCScaleTo(0.1f, 0.975f),
					new CCScaleTo(0.2f, 1.025f),
					new CCScaleTo(0.1f, 0.975f),
					new CCScaleTo(0.1f, 0.99f))));
			AddChild(PlaySprite, 1);

			Play.AddAction(new CCFadeIn(3), false);

			Buttons.AddChild(Play);

			// The VK and Facebook items reuse one button image, with the logo centred on it
			// through ContentSize.Center.
			var Vk = new CCMenuItemImage(new CCSprite("images/LevelResult/Button"),
				new CCSprite("images/LevelResult/Button"),
				sender => { IntroLayer.OurVkUriLink(); }) { Position = new CCPoint(55, 185), Scale = 0.63f, AnchorPoint = CCPoint.AnchorMiddle };
			Vk.AddChild(new CCSprite("images/LevelResult/VK") { Position = Vk.ContentSize.Center });
			Buttons.AddChild(Vk);

			var Fb = new CCMenuItemImage(new CCSprite("images/LevelResult/Button"),
				new CCSprite("images/LevelResult/Button"),
				sender => { IntroLayer.OurFbUriLink(); }) { Position = new CCPoint(55, 260), Scale = 0.63f, AnchorPoint = CCPoint.AnchorMiddle };
			Fb.AddChild(new CCSprite("images/LevelResult/FaceBook") { Position = Fb.ContentSize.Center });
			Buttons.AddChild(Fb);
			

			// The anchor lies almost at the right edge, and the sprite is placed on the gear
			// centre, so rotating it swings the whole lever around the gear.
			Kick = new CCSprite("images/MainMenu/Kickstarter") {Rotation = -125, Position = new CCPoint(328, 69), AnchorPoint = new CCPoint(0.9826f, 0.4324f) };
			AddChild(Kick, -1);

			ExitGear = new CCSprite("images/MainMenu/NewGear") { Color = CCColor3B.Black, Position = new CCPoint(52, 52), Scale = 0.69f }; 
			AddChild(ExitGear);
			#region SubButtons

			// A child of Kick, so the Sound, Restore and Credits items rotate with the lever, and
			// their positions are measured from this menu.
			var KickStarter = new CCMenu() { Position = new CCPoint(226, 160) };

			// The first icon follows the stored Mute state, so a muted game opens with the off
			// image.
			string soundImage = AudioManager.AudioManager.DefaultManager.Mute ? "images/MainMenu/MenuSoundOff" : "images/MainMenu/MenuSoundOn";
			Sound = new CCMenuItemImage(new CCSprite(soundImage),
				new CCSprite(soundImage),
				Sound_OnButtonTap) { Position = new CCPoint(-61.5f, 122) };
			// Zoom on touch is switched off on the three sub-items because each tap runs its own
			// scale animation.
			Sound.ZoomBehaviorOnTouch = false;

			Restore = new CCMenuItemImage(new CCSprite
				("images/MainMenu/RestorePurchases"),
				new CCSprite("images/MainMenu/RestorePurchases"),
				Restore_OnButtonTap) { Position = new CCPoint(-137, -8) };
			Restore.ZoomBehaviorOnTouch = false;

			Credits = new CCMenuItemImage(new CCSprite("images/MainMenu/Creators"),
				new CCSprite("images/MainMenu/Creators"),
				Credits_OnButtonTap) { Position = new CCPoint(-118, 69) };
			Credits.ZoomBehaviorOnTouch = false;

			Kick.AddChild(KickStarter);

			KickStarter.AddChild(Sound);
			KickStarter.AddChild(Restore);
			KickStarter.AddChild(Credits);
			#endregion

			// Drawn at about half the ExitGear scale and placed on the mechanism centre, so it
			// reads as the hub the lever turns on.
			Settings = new CCMenuItemImage(new CCSprite("images/MainMenu/NewGear"),
				new CCSprite("images/MainMenu/NewGear"),
				Settings_OnButtonTap) { Color = CCColor3B.Black, Position = new CCPoint(328, 69), Scale = 0.345f };
			Buttons.AddChild(Settings);
			AddChild(Buttons);

			AddChild(CreditsPanel,2);

			// Placed over ExitGear at (52, 52), so the exit label sits on the gear that turns when
			// the lever moves.
			var Exit = new CCMenuItemImage(new CCSprite("images/MainMenu/EXIT"),
				new CCSprite("images/MainMenu/EXIT"),
				Exit_OnButtonTap) { Position = new CCPoint(52, 52) };
			Buttons.AddChild(Exit);
	       
			var _eventEscape = new CCEventListenerKeyboard();
			_eventEscape.OnKeyPressed = (OnKeyPressed);
			AddEventListener(_eventEscape, this);

			var touchListener = new CCEventListenerTouchAllAtOnce();
			touchListener.OnTouchesEnded += (touches, touchEvent) =>
				{

					// Only the first touch counts: a touch that starts and ends left of x 500
					// closes an open credits panel.
					if (CreditsPanel._isOpen && touches[0].Location.X < 500 && touches[0].StartLocation.X < 500)
					{
						Credits_OnButtonTap(null);
					}
					if (ShopPanel != null && ShopPanel._isOpen)
					{
						// On release, a shop panel dragged past x 600 is toggled through
						// Shop_OnButtonTap, and otherwise it eases back to x 510 in 0.2 seconds. A
						// touch that both starts and ends left of x 500 toggles it as well.
						if (ShopPanel.Position.X > 600)
						{
							Shop_OnButtonTap(null);
						}
						else
						{
							ShopPanel.RunAction(new CCMoveTo(0.2f, new CCPoint(510, 0)));
						}
						if (touches[0].Location.X < 500 && touches[0].StartLocation.X < 500)
						{
							Shop_OnButtonTap(null);
						}
					}
				};

			touchListener.OnTouchesMoved += (touches, touchEvent) =>
				{

					// Drags act only to the right of the panel's left edge. Leftward drags stop
					// once the panel is at or left of 510, and movement is doubled, so a 15-unit
					// drag moves the panel 30.
					if (ShopPanel != null && touches[0].Location.X > ShopPanel.PositionX)
					{
						if (!(touches[0].Delta.X < 0 && ShopPanel.PositionX <= 510))
						{
							ShopPanel.PositionX += touches[0].Delta.X * 2;
						}
					}

					// Credits content follows the vertical drag one to one.
					if (touches[0].Location.X > CreditsPanel.PositionX)
					{
						CreditsPanel.content.PositionY += touches[0].Delta.Y;
					}
				};
			AddEventListener(touchListener);
			#endregion
		}

		#region Logic
		private void Play_OnButtonTap(object sender)
		{
			// Disabled at once so repeat taps cannot queue a second loader.
			Play.Enabled = false;

			AudioManager.RutzAudio.MenuPlay.Play();
			GC.Collect();
			// When zone 0's LastLevel is its last index, for example 11 of 12 levels, the level
			// selector opens. Otherwise the theme stops, zone 0 is selected and its current level
			// loads directly.
			if (GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[0].LastLevel == GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[0].ZoneLevels.Count - 1)
			{
				// The loop overwrites lastZone on each opened zone, so it ends holding the highest
				// opened index.
				for (int i = 0; i < GlobalGameSettings.currentSettings.SharedZoneDirector.Zones.Count; i++)
				{
					if (GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[i].isOpened)
					{
						GlobalGameSettings.lastZone = i;
					}
				}
				Scene.AddChild(new Loader(WhereToGo.ToLevelSelector), 1);
			}
			else
			{
				AudioManager.RutzAudio.MainTheme.Stop();
				GlobalGameSettings.lastZone = 0;
				GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZonePointer = 0;
				Scene.AddChild(new Loader(WhereToGo.ToSomeLevel, GlobalGameSettings.currentSettings.SharedZoneDirector.CurrentZone.CurrentLevelTag), 1);
			}
			GraphicsManager.UnloadMainMenu();
			EnteredGameNoPlay = false;
		}

		void Shop_OnButtonTap(object sender)
		{
			// Created on demand, with the shop content shifted -510 inside the panel, the same
			// setup Restore_OnButtonTap uses.
			if (ShopPanel == null)
			{
				ShopPanel = new PanelLayer();
				ShopPanel.content.AddChild(new Shop() { Position = new CCPoint(-510, 0) });
				AddChild(ShopPanel, 2);
			}
			// Credits_OnButtonTap flips ShopButton.Enabled too, so on this path the two flips
			// cancel out.
			if (CreditsPanel._isOpen)
			{
				Credits_OnButtonTap(null);
			}
			// Flipped on each toggle, so the button works only in every other panel state, and in
			// between the touch listener closes the shop.
			ShopButton.Enabled = !ShopButton.Enabled;
			ShopPanel.MoveX();
		}

		void Settings_OnButtonTap(object sender)
		{
			// The lever takes 1 second each way, and ExitGear turns 266 degrees the opposite way.
			// When opening, a 0.24-second zero rotation delays the gear so it ends with the lever.
			if (_isOpenedKick)
			{
				_isOpenedKick = false;
				Kick.RunAction(new CCEaseElastic(new CCRotateTo(1f, -125f)));
				Settings.RunAction(new CCRotateBy(1f, -360f));
				ExitGear.RunAction(new CCEaseElastic(new CCRotateBy(0.76f, 266f)));
				AudioManager.RutzAudio.settings.Play();
			}
			else
			{
				_isOpenedKick = true;
				Kick.RunAction(new CCEaseElastic(new CCRotateTo(1f, +0f)));
				Settings.RunAction(new CCRotateBy(1f, 360f));
				ExitGear.RunAction(new CCSequence(new CCRotateBy(0.24f, 0f), new CCEaseElastic(new CCRotateBy(0.76f, -266f))));
				AudioManager.RutzAudio.settings.Play();
			} 
		}

		void Sound_OnButtonTap(object sender)
		{
			// The icon is swapped by CCCallFunc while the vertical scale is 0, hiding the change
			// mid-flip. Mute itself changes at once, not after the 0.4-second animation.
			if (AudioManager.AudioManager.DefaultManager.Mute)
			{
				Sound.RunAction(new CCSequence(new CCScaleTo(0.2f, 1, 0f), new CCCallFunc(() =>
	            { Sound.NormalImage = new CCSprite("images/MainMenu/MenuSoundOn"); Sound.SelectedImage = new CCSprite("images/MainMenu/MenuSoundOn"); }), new CCScaleTo(0.2f, 1, 1)));
				AudioManager.AudioManager.DefaultManager.Mute = false;
			}
			else
			{
				Sound.RunAction(new CCSequence(new CCScaleTo(0.2f, 1, 0f), new CCCallFunc(() =>
	            { Sound.NormalImage = new CCSprite("images/MainMenu/MenuSoundOff"); Sound.SelectedImage = new CCSprite("images/MainMenu/MenuSoundOff"); }), new CCScaleTo(0.2f, 1, 1)));
				AudioManager.AudioManager.DefaultManager.Mute = true;
			}
		}

		void Credits_OnButtonTap(object sender)
		{
			if (ShopPanel != null && ShopPanel._isOpen)
			{
				Shop_OnButtonTap(null);
			}
			// A horizontal flip, 0.2 seconds squeezing to zero width and 0.2 seconds back.
			Credits.RunAction(new CCSequence(new CCScaleTo(0.2f, 0, 1f), new CCScaleTo(0.2f, 1, 1)));
            ShopButton.Enabled = !ShopButton.Enabled;
			CreditsPanel.MoveX();
		}

		void Restore_OnButtonTap(object sender)
		{
			Restore.RunAction(new CCSequence(new CCScaleTo(0.1f, 1, 0f), new CCScaleTo(0.1f, 1, 1)));
			// This only builds the shop panel and does not call MoveX, so the panel is not slid
			// open here.
			if (ShopPanel == null)
			{
				ShopPanel = new PanelLayer();
				ShopPanel.content.AddChild(new Shop() { Position = new CCPoint(-510, 0) });
				AddChild(ShopPanel, 2);
			}
		}

		void Rate_OnButtonTap(object sender)
		{
			// Four grey stars at 80-unit spacing continue the row from the Rate item at x 110,
			// covering 180 to 420.
			var Star2 = new CCSprite("images/MainMenu/BlueStar") { Position = new CCPoint(180, 385), Color = CCColor3B.Gray, Scale = 0.8f };
			var Star3 = new CCSprite("images/MainMenu/BlueStar") { Position = new CCPoint(260, 385), Color = CCColor3B.Gray, Scale = 0.8f };
			var Star4 = new CCSprite("images/MainMenu/BlueStar") { Position = new CCPoint(340, 385), Color = CCColor3B.Gray, Scale = 0.8f };
			var Star5 = new CCSprite("images/MainMenu/BlueStar") { Position = new CCPoint(420, 385), Color = CCColor3B.Gray, Scale = 0.8f };

			// The stars appear 0.1 seconds apart. At 0.5 seconds all grow to 1.2 and fade over 0.3
			// seconds, and at 0.8 seconds, once the fade is done, IntroLayer.Rate runs.
			ScheduleOnce((dt) => 
			    {
					AddChild(Star2);
			    },
				0.1f);

			ScheduleOnce((dt) =>
				{
					AddChild(Star3);
				},
				0.2f);

			ScheduleOnce((dt) =>
				{
					AddChild(Star4);
				},
				0.3f);

			ScheduleOnce((dt) =>
                {
					AddChild(Star5);
				},
				0.4f);
			
			ScheduleOnce((dt) =>
				{
					Star2.RunAction(new CCScaleTo(0.2f, 1.2f));
					Star2.RunAction(new CCFadeOut(.3f));

					Star3.RunAction(new CCScaleTo(0.2f, 1.2f));
					Star3.RunAction(new CCFadeOut(.3f));

					Star4.RunAction(new CCScaleTo(0.2f, 1.2f));
					Star4.RunAction(new CCFadeOut(.3f));

					Star5.RunAction(new CCScaleTo(0.2f, 1.2f));
					Star5.RunAction(new CCFadeOut(.3f));
				},
				0.5f);

			ScheduleOnce((dt) => 
			     {
					IntroLayer.Rate();
			     },
				0.8f);
		}

		void Exit_OnButtonTap(object sender)
		{
            // Shared by the exit item and the Back key handler below.
            IntroLayer.Exit();
		}

		/// <summary>
		/// Attached to key presses; the click plays for any key, but only Back
		/// exits.
		/// </summary>
		void OnKeyPressed(CCEventKeyboard Event)
		{
			AudioManager.RutzAudio.ButtonPress.Play();
			if (Event.KeyboardState.IsKeyDown(CCKeys.Back))
			{        
				Exit_OnButtonTap(null);
			}
		}
		#endregion

        #endregion
	}
}
