/*
 * Builds the overlay shown when a story level starts, on a mostly transparent grey layer that the
 * constructor attaches to the level. The layer carries the level name banner, a skip button, the
 * Boolatin value next to a crystal icon and, when the level has an achievement with a saved
 * result, a trial panel that slides up from below. Every element is a child of that layer rather
 * than of this object, so Hide can switch the whole overlay off with one flag. Tapping the skip
 * button disables it and asks the level's SaveZone for the next level.
 */
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.AudioManager;

namespace LANVOLIX.Logic.StoryMode
{
    class LevelStartMessage : CCLayerColor
    {
        private Level _level;
        private List<CCSprite> StartBalls, StartArrows;
        /// <summary>
        /// Overlay layer added to the level at z-order 1; the constructor makes every element it
        /// draws a child of this layer.
        /// </summary>
        private CCLayerColor mate;
        CCMenuItemImage SkipLevel;

        public LevelStartMessage(Level level) : base(null)
        {
            _level = level;
            // An alpha of 10 out of 255 leaves the grey almost fully transparent.
            mate = new CCLayerColor(new CCColor4B(100, 100, 100, 10));
            level.AddChild(mate,1);

            if (_level.Achive != null)
            {
                _level.Achive.ShowInStartMessage(_level);
            }

            StartBalls = new List<CCSprite>();
            StartArrows = new List<CCSprite>();

            

            SkipLevel = new CCMenuItemImage(new CCSprite("images/LevelResult/Button"), new CCSprite("images/LevelResult/Button"), ToNextLevel_OnButtonTap);
            SkipLevel.Scale = 0.1f;
            SkipLevel.Position = new CCPoint(520, 410);
            SkipLevel.AddChild(new CCSprite("images/LevelResult/Rewind") { Position = SkipLevel.ContentSize.Center });
            // The button is created at scale 0.1 and bounces up to 0.77 over a random 0.2 to 0.6
            // seconds.
            SkipLevel.RunAction(new CCEaseBounceOut(new CCScaleTo(CCRandom.GetRandomFloat(0.2f, 0.6f), 0.77f)));

            ZoneInfo zone = GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone;
            // On the selected zone's last level the button is hidden, though it is still built and
            // added to the menu.
            if (zone.LastLevelTag == _level.LevelTag)
            {
                SkipLevel.Visible = false;
            }

            var skipMenu = new CCMenu(SkipLevel);
            // With the menu at the origin, the item's (520, 410) position is read in the overlay
            // layer's coordinates.
            skipMenu.Position = CCPoint.Zero;
            mate.AddChild(skipMenu);

            var gear = new CCSprite("images/MainMenu/NewGear") { Color = new CCColor3B(58, 58, 60), Scale = 0.25f, Position = new CCPoint(376, 390) };
            // One full turn every 30 seconds, repeated forever.
            gear.RepeatForever(new CCRotateBy(30, 360));
            mate.AddChild(gear);

            mate.AddChild(new CCSprite(ResourseManager.Images.LevelResult.Shine_xnb) { Position = new CCPoint(400, 410), Color = new CCColor3B(70, 199, 241) });

            var blackRec = new CCSprite(ResourseManager.Images.LevelResult.BlackRec_xnb) { Opacity = 0, Position = new CCPoint(400, 410) };
            blackRec.RunAction(new CCFadeIn(0.3f));
            // At z-order 1 it draws over the shine at the same position, and it fades from opacity
            // 0 to full in 0.3 seconds.
            mate.AddChild(blackRec,1);

            var title = new CCLabelTtf(_level._levelName, "Akashi-35", 35) { AnchorPoint = CCPoint.AnchorMiddle, Position = new CCPoint(402, 405), Color = new CCColor3B(255, 255, 255) };
            mate.AddChild(title,1);

            var levelText = new CCLabelTtf("Level", "Akashi-35", 35) { AnchorPoint = CCPoint.AnchorMiddleRight, Position = new CCPoint(-157, 398), Color = new CCColor3B(255, 255, 255) };
            // Its right edge starts at x -157, and it slides 500 to the right to end at x 343,
            // with easing that overshoots before settling.
            levelText.RunAction(new CCEaseBackOut(new CCMoveBy(0.5f,new CCPoint(500,0))));
            
            // Z-order -1 draws the stretched, faded shine behind the text.
            levelText.AddChild(new CCSprite("images/LevelResult/Shine") { Position = levelText.ContentSize.Center, Color = new CCColor3B(70, 199, 241),ScaleX = 1.5f,ScaleY = 0.5f,Opacity = 100},-1);
            mate.AddChild(levelText);

            var balanceIcon = new CCSprite(ResourseManager.Images.TrialsAnimation.Crystall_xnb) { Position = new CCPoint(760, 455) };
            balanceIcon.AddChild(new CCSprite(ResourseManager.Images.LevelResult.Shine_xnb) { Scale = 0.25f, Position = balanceIcon.ContentSize.Center, Color = new CCColor3B(70, 199, 241) }, -1);

            // With a right anchor at x 735, longer numbers grow leftward, away from the icon at x
            // 760.
            var balanceLabel = new CCLabelTtf(GlobalGameSettings.currentSettings.Boolatin.ToString(), "Font", 36) { AnchorPoint = CCPoint.AnchorMiddleRight, Position = new CCPoint(735, 449), Color = new CCColor3B(255, 255, 255) };

            mate.AddChild(balanceIcon);
            mate.AddChild(balanceLabel);

            // The trial panel is built only for an achievement whose last trial index is at most
            // 4, and only if LevelResults already holds an entry for this level's tag.
            if (_level.Achive != null && _level.Achive.indexOfLastTrial() <= 4)
            {
                if (GlobalGameSettings.currentSettings.LevelResults.ContainsKey(_level.LevelTag))
                {
                    int indexTrial = _level.Achive.indexOfLastTrial();
                    CCNode TrialNodes = new CCNode();
                    // The panel starts 400 below its final place, and the scheduled action at the
                    // end of the constructor moves it to the origin.
                    TrialNodes.PositionY -= 400;
                    // The array is allocated with all null entries and is filled only in the
                    // branch for indexes 3 and 4, which the null check before the dots are added
                    // depends on.
                    CCDrawNode[] DraeNodes = new CCDrawNode[3];

                    CCSprite Frame = new CCSprite(ResourseManager.Images.TrialsAnimation.Shaft_png)
                    {
                        Position = new CCPoint(400, 100),
                    };
                    mate.AddChild(TrialNodes);
                    TrialNodes.AddChild(Frame);

                    CCSprite GearC = new CCSprite()
                    {
                        Position = new CCPoint(400, 100),
                    };

                    CCSprite trialGear = new CCSprite(ResourseManager.Images.TrialsAnimation.Gear2_png)
                    {
                        Color = CCColor3B.Black,
                    };
                    GearC.AddChild(trialGear);
                    trialGear.RunAction(new CCRepeatForever(new CCRotateBy(5, 360)));

                    // By default l1 shows the last trial's title and l2 its second line, while l3
                    // and l4 show the fixed texts "Result:" and "--".
                    CCLabelTtf l1 = new CCLabelTtf(_level.Achive.TitleOfTrialByIndex(_level.Achive.indexOfLastTrial()), "Akashi-25", 36)
                    {
                        AnchorPoint = CCPoint.AnchorMiddle,
                        Position = new CCPoint(0, 20),
                        Scale = 0.5f,
                        Color = CCColor3B.White,

                    };

                    CCLabelTtf l2 = new CCLabelTtf(_level.Achive.SecondLineOfTrialByIndex(_level.Achive.indexOfLastTrial()), "Akashi-25", 40)
                    {
                        AnchorPoint = CCPoint.AnchorMiddle,
                        Position = new CCPoint(0, 0),
                        Scale = 0.5f,
                        Color = CCColor3B.White,
                    };

                    CCLabelTtf l3 = new CCLabelTtf("Result:", "Akashi-25", 25)
                    {
                        AnchorPoint = CCPoint.AnchorMiddle,
                        Position = new CCPoint(0, -20),
                        Scale = 0.5f,
                        Color = new CCColor3B(142, 216, 248),
                    };

                    CCLabelTtf l4 = new CCLabelTtf("--", "Akashi-25", 25)
                    {
                        AnchorPoint = CCPoint.AnchorMiddle,
                        Position = new CCPoint(0, -40),
                        Scale = 0.5f,
                        Color = new CCColor3B(142, 216, 248),
                    };


                    // For indexes 3 and 4, the panel lists all trial titles instead. After the
                    // shifts below, the rows sit at y 10, -10 and -30 with left edges at x -45,
                    // showing titles 0, 1 and 2 from top to bottom. l1 moves up to y 35.
                    if (indexTrial == 3 || indexTrial == 4)
                    {
                        string[] titles = new string[3];

                        // This writes one slot per entry of TrialList into titles, which has three
                        // slots, so the list must hold at most three trials.
                        for (int i = 0; i < _level.Achive.TrialList.Count; ++i)
                        {
                            titles[i] = _level.Achive.TitleOfTrialByIndex(i);
                        }

                        l1.Position = new CCPoint(0, 35);

                        l2.Text = titles[0];
                        l4.Text = titles[2];
                        l3.Text = titles[1];

                        l2.Color = CCColor3B.White;
                        l4.Color = CCColor3B.White;
                        l3.Color = CCColor3B.White;

                        l2.AnchorPoint = CCPoint.AnchorMiddleLeft;
                        l4.AnchorPoint = CCPoint.AnchorMiddleLeft;
                        l3.AnchorPoint = CCPoint.AnchorMiddleLeft;

                        l2.PositionX -= 45;
                        l4.PositionX -= 45;
                        l3.PositionX -= 45;

                        l2.PositionY += 10;
                        l4.PositionY += 10;
                        l3.PositionY += 10;

                        // Together with the next three lines, this takes each row from scale 0.5
                        // to 0.4.
                        l2.ScaleX -= 0.1f;
                        l4.ScaleX -= 0.1f;
                        l3.ScaleX -= 0.1f;

                        l2.ScaleY -= 0.1f;
                        l4.ScaleY -= 0.1f;
                        l3.ScaleY -= 0.1f;

                        DraeNodes = new CCDrawNode[3];
                        for (int i = 0; i < DraeNodes.Length; i++)
                        {
                            DraeNodes[i] = new CCDrawNode();
                            DraeNodes[i].DrawSolidCircle(CCPoint.Zero, 3, CCColor4B.White);
                        }

                        // Each dot sits 90 right of its row's left edge, so it lands at x 45 on
                        // that row's y.
                        DraeNodes[0].Position = l2.Position + new CCPoint(90,0);
                        DraeNodes[1].Position = l4.Position + new CCPoint(90, 0);
                        DraeNodes[2].Position = l3.Position + new CCPoint(90, 0);

                    }
                    else if (_level.Achive.indexOfLastTrial() < 3 && _level.Achive.TrialList[_level.Achive.indexOfLastTrial()] is TakeStuff)
                    {
                        // A TakeStuff trial below index 3 keeps only its title in l1 and blanks
                        // the other three rows.
                        l2.Text = "";
                        l4.Text = "";
                        l3.Text = "";
                    }
                    GearC.AddChild(l1);
                    GearC.AddChild(l2);
                    GearC.AddChild(l4);
                    GearC.AddChild(l3);
                    // A non-null first entry means the branch for indexes 3 and 4 created all
                    // three dots.
                    if (DraeNodes[0] != null)
                    {
                        GearC.AddChild(DraeNodes[0]);
                        GearC.AddChild(DraeNodes[1]);
                        GearC.AddChild(DraeNodes[2]);
                    }
                    TrialNodes.AddChild(GearC);
                    // After 0.3 seconds the panel moves from y -400 to the origin over 1 second,
                    // easing out, and the Rail sound plays as it starts.
                    mate.ScheduleOnce((item) =>
                    {
                        TrialNodes.RunAction(new CCEaseExponentialOut(new CCMoveTo(1, new CCPoint())));
                        AudioManager.RutzAudio.Rail.Play();
                    }
                    , 0.3f);

                }
            }
        }

        public void Hide()
        {
            // StartBalls and the level's Balls are indexed with the same counter, so both must
            // hold at least as many entries as StartArrows.
            for (int i = 0; i < StartArrows.Count; i++)
            {
                StartBalls[i].RunAction(new CCScaleTo(0.3f, 0));
                StartBalls[i].RunAction(new CCFadeOut(0.3f));

                StartArrows[i].RunAction(new CCScaleTo(0.3f, 0));
                StartArrows[i].RunAction(new CCFadeOut(0.3f));

                // The level's matching ball is shown as the start marker shrinks and fades over
                // 0.3 seconds.
                _level.Balls[i].Visible = true;

            }
            // Hiding the overlay layer removes every element the constructor added.
            mate.Visible = false;
        }

        public virtual void TouchesBegan(List<CCTouch> touches, CCEvent touchEvent)
        {
            // Any touch, wherever it lands, hides the overlay.
            Hide();
        }

        private void ToNextLevel_OnButtonTap(object sender)
        {
            // The button is disabled before the request, so further taps cannot ask for the next
            // level again.
            SkipLevel.Enabled = false;
            _level.SaveZone.GoToNextLevel(_level.Window, true);
        }
    }
}
