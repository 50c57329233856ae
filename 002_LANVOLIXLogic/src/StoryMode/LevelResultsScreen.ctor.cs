using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.Menu;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.AudioManager;

namespace LANVOLIX.Logic.StoryMode
{
    public partial class LevelResultsScreen
    {
        /// <summary>
        /// Reports the win, judges the challenge that was played (a met one is marked, the next one
        /// opens and one Boolatin is awarded), saves the run, opens the next level, and lays out the
        /// run's statistics, the score, the challenge plates and the buttons. On a first visit the challenge is not judged, because
        /// the player did not see it; the first one is shown instead. A tap before the buttons show
        /// skips the animation.
        /// </summary>
        public LevelResultsScreen(Level level, SaveZone saveZone) : base(new CCColor4B(0, 0, 0, 150))
        {
            _level = level;
            zone = saveZone;
            var achive = level.Achive;
            isFirstTime = !GlobalGameSettings.currentSettings.LevelResults.ContainsKey(level.LevelTag);
            var run = level.Statistics;
            MainPage.analyt.Level(level.LevelTag.ToString(), level._levelName, isFirstTime ? "Completed" : "CompletedAgain", run.currentDeathes + "|" + run.TotalLines, run.currentTime);
            MainPage.analyt.Level(level.LevelTag.ToString(), level._levelName, "Line_Count", null, run.TotalLines);
            if (run.TotalLines > 0)
            {
                MainPage.analyt.Level(level.LevelTag.ToString(), level._levelName, "Line_AVG_Length", null, (int)(run.TotalLineLength / run.TotalLines));
            }
            int index = achive == null ? 5 : achive.indexOfLastTrial();
            // The balance before the award; the "+1" refreshes it from the saved total on arrival.
            bullatinsLabel = new CCLabelTtf(GlobalGameSettings.currentSettings.Boolatin.ToString(), "Font", 36)
            {
                AnchorPoint = CCPoint.AnchorMiddleRight,
                Position = new CCPoint(735, 449),
                Tag = GlobalGameSettings.currentSettings.Boolatin
            };
            crystile = new CCSprite(ResourseManager.Images.TrialsAnimation.Crystall_xnb) { Position = new CCPoint(760, 455) };
            // Scored against the state the level was played in, before the records are updated.
            int score = achive == null ? 0 : achive.Score();
            if (achive != null && !isFirstTime && index < 5)
            {
                isTrialCompleated = achive.isCurrentTrialCompleated();
                if (isTrialCompleated)
                {
                    message = achive.TitleOfTrialByIndex(index) + " completed";
                    MainPage.analyt.Trial(level.LevelTag, message);
                    iscompleted = -1;
                    achive.OpenNewTrial();
                    updIndex = 1;
                    GlobalGameSettings.currentSettings.Boolatin += 1;
                }
            }
            SaveData();
            // The won level opens the next one (saved) now, so Menu and Retry leave it open too.
            bool canGoNext = zone.ApplyProgress();
            if (achive != null)
            {
                achive.UpdateTrials();
            }

            LevelTitle = new CCLabelTtf("Level " + level._levelName, "Akashi-35", 35) { Position = new CCPoint(400, 430) };
            AddChild(LevelTitle);
            var stats = new string[] { "Time " + level.Statistics.currentTime / 60 + ":" + (level.Statistics.currentTime % 60).ToString("00"),
                "Deaths " + level.Statistics.currentDeathes, "Lines " + level.Statistics.TotalLines };
            for (int i = 0; i < stats.Length; i++)
            {
                AddChild(new CCLabelTtf(stats[i], "Akashi-25", 25) { Position = new CCPoint(250 + 150 * i, 385) });
            }
            if (achive != null)
            {
                // No best or total score is kept in the saved game, so both start from 0.
                ScoresLabel = new CCLabelTtf("Score", "Akashi-25", 25) { Position = new CCPoint(200, 175) };
                ScoreLabelValue = new CCLabelTtf("0", "Akashi-25", 25) { Position = new CCPoint(200, 150), Scale = 0.6f };
                BestScoresLabel = new CCLabelTtf("Best", "Akashi-25", 25) { Position = new CCPoint(330, 175) };
                BestScoreLabelValue = new CCLabelTtf("0", "Akashi-25", 25) { Position = new CCPoint(330, 150), Scale = 0.6f };
                TotalScoresLabel = new CCLabelTtf("Total", "Akashi-25", 25) { Position = new CCPoint(460, 175) };
                TotalScoreLabelValue = new CCLabelTtf("0", "Akashi-25", 25) { Position = new CCPoint(460, 150), Scale = 0.6f };
                scoresGear = new CCSprite(ResourseManager.Images.TrialsAnimation.GearLittle_png) { Position = new CCPoint(130, 162) };
                foreach (var node in new CCNode[] { ScoresLabel, ScoreLabelValue, BestScoresLabel, BestScoreLabelValue, TotalScoresLabel, TotalScoreLabelValue, scoresGear })
                {
                    AddChild(node);
                }
                animLabel(0, score, 2f, ScoreLabelValue);
            }

            Menu = new CCMenuItemImage(new CCSprite("images/LevelResult/Button"), new CCSprite("images/LevelResult/Button"), ToLevelSelector_OnButtonTap) { Position = new CCPoint(46, 437), Scale = 0.7f };
            Sound = new CCMenuItemImage(new CCSprite("images/LevelResult/Button"), new CCSprite("images/LevelResult/Button"), Music_OnButtonTap) { Position = new CCPoint(144, 434), Scale = 0.7f };
            Retry = new CCMenuItemImage(new CCSprite("images/LevelResult/Button"), new CCSprite("images/LevelResult/Button"), Retry_OnButtonTap) { Position = new CCPoint(575, 87), Scale = 0.7f };
            // Plays the level after this one, or at a zone's end goes on to the next zone in the
            // selector (the tutorial's end from the tutorial).
            Next = new CCMenuItemImage(new CCSprite("images/LevelResult/Button"), new CCSprite("images/LevelResult/Button"), item =>
            {
                Next.Enabled = false;
                zone.GoToNextLevel(Window, canGoNext);
            }) { Position = new CCPoint(693, 107), Scale = 0.7f };
            Next.AddChild(new CCSprite("images/LevelResult/PlaySymbol") { Position = Next.ContentSize.Center });
            menu = new CCMenu(Menu, Retry, Next, Sound) { Position = CCPoint.Zero };
            Share_VK = new CCMenuItemImage(new CCSprite("images/LevelResult/Button"), new CCSprite("images/LevelResult/Button"), ShareVK_OnButtonTap) { Position = new CCPoint(400, 80), Scale = 0.7f };
            Share_VK.AddChild(new CCSprite("images/LevelResult/VK") { Position = Share_VK.ContentSize.Center });
            menuForVk = new CCMenu(Share_VK) { Position = CCPoint.Zero };
            // Waits below the screen when a met challenge's animation slides it in.
            shareNode = new CCNode { Position = new CCPoint(0, isTrialCompleated ? -200 : 0) };
            shareNode.AddChild(menuForVk);
            AddChild(shareNode);

            if (achive == null || index > 4)
            {
                // Nothing to animate: no challenges, or all of them done.
                AddChild(menu);
                AddChild(new CCSprite("images/LevelResult/Replay") { Position = Retry.Position }, 1);
                AddChild(new CCSprite("images/LevelResult/MenuButton") { Position = Menu.Position }, 1);
                sound = new CCSprite(AudioManager.AudioManager.DefaultManager.Mute ? "images/LevelResult/MenuSoundOff" : "images/LevelResult/MenuSoundOn") { Position = Sound.Position };
                AddChild(sound, 1);
                return;
            }

            // Challenge plates on the shaft: done ones parked from the left, the played one in the
            // middle, locked ones queued to its right (on a first visit all are locked).
            roatateSpeed = 8f;
            compleatedTrialScale = 0.65f;
            doneSprites = new List<CCSprite>();
            lockedSprites = new List<CCSprite>();
            compleatedNowSprites = new List<CCSprite>();
            TrialsNode = new CCNode();
            var shaft = RenderedTextures.GetShaft(800);
            shaft.Position = new CCPoint(400, 270);
            TrialsNode.AddChild(shaft);
            for (int i = 0; i < 5; i++)
            {
                var plate = new CCSprite { Position = new CCPoint(400, 270) };
                // Meshed gears turn opposite ways: gear1 turns +1, then -1, +1, ... along the chain.
                int turn = i % 2 == 0 ? -1 : 1;
                if (i < index)
                {
                    plate.PositionX = 60 + 80 * i;
                    plate.AddChild(new CCSprite(ResourseManager.Images.TrialsAnimation.Tech_png) { Scale = 0.65f });
                    plate.AddChild(new CCSprite(ResourseManager.Images.TrialsAnimation.Gear2_png) { Scale = 0.65f, Tag = turn });
                    bool titleOnly = i > 2 || achive.TrialList[i] is TakeStuff;
                    var lines = new string[] { achive.TitleOfTrialByIndex(i), titleOnly ? "" : achive.SecondLineOfTrialByIndex(i),
                        titleOnly ? "" : "Result:", titleOnly ? "" : achive.ThirdLineOfTrialByIndex(i) };
                    for (int l = 0; l < lines.Length; l++)
                    {
                        plate.AddChild(new CCLabelTtf(lines[l], "Akashi-25", 25)
                        {
                            Position = new CCPoint(0, titleOnly ? 0 : (20 - 20 * l) * compleatedTrialScale),
                            Scale = 0.7f * compleatedTrialScale,
                            Opacity = 0
                        });
                    }
                    doneSprites.Add(plate);
                }
                else if (i == index && !isFirstTime)
                {
                    if (index > 3)
                    {
                        plate.PositionX += 130;
                    }
                    plate.AddChild(new CCSprite(ResourseManager.Images.TrialsAnimation.Tech_png));
                    plate.AddChild(new CCSprite(ResourseManager.Images.LevelObjects.BigBallShine_xnb) { Scale = 0f });
                    plate.AddChild(new CCSprite(ResourseManager.Images.TrialsAnimation.Gear2_png) { Color = CCColor3B.Black, Tag = turn });
                    compleatedNowSprites.Add(plate);
                }
                else
                {
                    plate.PositionX = 600 + (lockedSprites.Count * 100 + 20) * compleatedTrialScale;
                    plate.AddChild(new CCSprite(ResourseManager.Images.TrialsAnimation.Lock_png));
                    plate.AddChild(new CCSprite(ResourseManager.Images.TrialsAnimation.Gear2_png) { Color = CCColor3B.Black, Scale = 0.65f });
                    plate.AddChild(new CCSprite(ResourseManager.Images.TrialsAnimation.Tech2_png) { Scale = 0.65f });
                    lockedSprites.Add(plate);
                }
                TrialsNode.AddChild(plate);
            }
            if (isFirstTime)
            {
                // The first challenge is the first locked plate, which opens.
                compleatedNowSprites.Add(lockedSprites[0]);
            }
            StopPosition = 60 + 80 * doneSprites.Count;
            gear1 = new CCSprite(ResourseManager.Images.TrialsAnimation.Gear2_png) { Position = new CCPoint(-10, 270), Scale = 0.65f, Tag = 1 };
            gear2 = new CCSprite(ResourseManager.Images.TrialsAnimation.Gear2_png) { Position = new CCPoint(20, 190), Scale = 0.5f, Tag = -1 };
            shaftGear = new CCSprite(ResourseManager.Images.TrialsAnimation.GearLittle_png) { Position = new CCPoint(40, 230), Tag = 1 };
            shaftGear1 = new CCSprite(ResourseManager.Images.TrialsAnimation.GearLittle_png) { Position = new CCPoint(780, 270), Tag = -1 };
            foreach (var gear in new CCSprite[] { gear1, gear2, shaftGear, shaftGear1 })
            {
                TrialsNode.AddChild(gear);
            }
            AddChild(TrialsNode);
            if (isFirstTime)
            {
                FirstTimeAnimation();
            }
            else
            {
                TrialsAnimationRun(compleatedNowSprites, lockedSprites, doneSprites, isTrialCompleated);
            }
            AddEventListener(new CCEventListenerTouchAllAtOnce
            {
                OnTouchesEnded = (touches, touchEvent) =>
                {
                    if (menu.Parent == null)
                    {
                        SkipAnimation();
                        // The skip also stopped the score counter: its final tick shows the end value.
                        _labelToAnim.Tag = _valueToAnim;
                        animLabelScheduler(0);
                    }
                }
            }, this);
        }
    }
}
