/*
 * Tracks the three challenges of a level together with a five-entry progress list. Slots 0–2 stand
 * for the challenges and slots 3–4 for the 2x and 3x combos. The number of true entries, loaded
 * from GlobalGameSettings.currentSettings.LevelResults by level tag, selects the current step: 0–2
 * pick a challenge, while 3 and 4 are the combos. ShowInStartMessage must run before the methods
 * that read _level or the progress list, such as CountOfCompleteTrials, isTrialCompleated,
 * UpdateTrials and Score. AnyTrial is the abstract contract each challenge fills: completion test,
 * records, menu skins and points. TakeStuff is one such challenge, completed when a Stuff object
 * it places in the level is taken.
 */
using CocosSharp;
using Microsoft.Xna.Framework.Graphics;
using System.Collections.Generic;
using System.Linq;
using LANVOLIX.Logic.StoryMode;
using Microsoft.Xna.Framework.Content;
using LANVOLIX.Logic.LevelObjects;
namespace LANVOLIX.Logic
{
    /// <summary>
    /// Holds exactly three challenges; the fixed loops to 3 and index checks below assume TrialList
    /// has three entries.
    /// </summary>
    public class Trials
    {
        /// <summary>
        /// Set only by ShowInStartMessage and null until then.
        /// </summary>
        private Level _level;
        /// <summary>
        /// Combo bonuses that Score adds when at least two, or all three, challenges are complete.
        /// </summary>
        private int DoubleTrialPoints;
        private int TripleTrialPoints;
        public Trials(AnyTrial t1, AnyTrial t2, AnyTrial t3, int doubletrialpoints, int tripletrialpoints)
        {
            TrialList = new List<AnyTrial>();
            TrialList.Add(t1);
            TrialList.Add(t2);
            TrialList.Add(t3);
            DoubleTrialPoints = doubletrialpoints;
            TripleTrialPoints = tripletrialpoints;
        }
        /// <summary>
        /// Uses default combo bonuses of 4000 and 10000 points.
        /// </summary>
        public Trials(AnyTrial t1, AnyTrial t2, AnyTrial t3)
        {
            TrialList = new List<AnyTrial>();
            TrialList.Add(t1);
            TrialList.Add(t2);
            TrialList.Add(t3);
            DoubleTrialPoints = 4000;
            TripleTrialPoints = 10000;
        }
        /// <summary>
        /// Counts challenges that pass against the bound level's current statistics.
        /// </summary>
        public int CountOfCompleteTrials()
        {
            int counttrue = 0;
            for (int i = 0; i < 3; i++)
                if (TrialList[i].isComplited(_level.Statistics))
                    counttrue++;
            return counttrue;
        }
        /// <summary>
        /// Loads saved progress. A missing entry, or a stored list not exactly five long, starts
        /// from five false flags.
        /// </summary>
        public void ReadList(int levelTag)
        {
            if (GlobalGameSettings.currentSettings.LevelResults.ContainsKey(levelTag))
            {
                var result = GlobalGameSettings.currentSettings.LevelResults[levelTag];
                var scores = result.Scores;
                if (scores.Count != 5)
                {
                    TrialsProgress = new List<bool> { false, false, false, false, false };
                }
                else
                {
                    TrialsProgress = scores;
                }
            }
            else
            {
                TrialsProgress = new List<bool> { false, false, false, false, false };  
            }
        }
        /// <summary>
        /// Loads progress from the bound level's tag only if nothing has been read yet.
        /// </summary>
        public List<bool> GetResults(SMLevelStatistics statistic)
        {
            if (TrialsProgress == null)
                ReadList(_level.LevelTag);
            return TrialsProgress;
        }

        /// <summary>
        /// Binds the level and reloads its progress; call this before any method that reads _level
        /// or TrialsProgress.
        /// </summary>
        public void ShowInStartMessage(Level level)
        {
            _level = level;
            
            ReadList(level.LevelTag);
        } 

        /// <summary>
        /// Returns how many flags are true, not the position of the last true one; {true, false,
        /// true, false, false} gives 2. The result doubles as the index of the current step.
        /// </summary>
        public int indexOfLastTrial()
        {
            int indexlt = 0;
            for (int i = 0; i < TrialsProgress.Count; i++)
            {
                if (TrialsProgress[i])
                    indexlt++;
            }
            return indexlt;
        }
        /// <summary>
        /// Steps 3 and 4 are combos with no AnyTrial behind them, so null is returned for them and
        /// for anything higher.
        /// </summary>
        public AnyTrial CurrentTrial()
        {
            var indexLastTrial = indexOfLastTrial();

            if (indexLastTrial >= 0 && indexLastTrial < 3)
            {
                return TrialList[indexLastTrial];
            }
            else
            {
                return null;
            }
        }
        /// <summary>
        /// Sets the flag at the current step, advancing the step by one; with two true flags it
        /// sets index 2.
        /// </summary>
        public bool OpenNewTrial()
        {
            var indexLastTrial = indexOfLastTrial();
            TrialsProgress[indexLastTrial] = true;
            return true;
        }
        /// <summary>
        /// Counts true flags among the first min(step + 1, 3) entries, so combo flags are never
        /// counted; four true flags check entries 0–2.
        /// </summary>
        public int truesCount()
        {
            // Show All true to this point
            int count = 0;
            for (int i = 0; i < indexOfLastTrial()+1 && i < 3; i++)
            {
                if (TrialsProgress[i])
                    count++;
            }
            return count;
        }
        /// <summary>
        /// Indexes 0–2 ask the matching challenge. Index 3 needs at least two complete challenges,
        /// index 4 needs all three, and higher indexes return false.
        /// </summary>
        public bool isTrialCompleated(int index)
        {
            if (index > 2)
            {
                var count = CountOfCompleteTrials();

                if (index == 3)
                {
                    //2x combo
                    if (count >= 2)
                        return true;
                    return false;
                }
                else
                    if (index == 4)
                    {
                        //3x combo
                        if (count >= 3)
                            return true;
                        return false;
                    }
                    else
                        if (index > 4)
                            return false;
                        
            }
            
            return TrialList[index].isComplited(_level.Statistics);
        }
        public bool isCurrentTrialCompleated()
        {
            return isTrialCompleated(indexOfLastTrial());
            
        }

        /// <summary>
        /// Title of the current step: the challenge's title, fixed combo names for steps 3 and 4,
        /// and "error" past them.
        /// </summary>
        public string TitleOfCurrentTrial()
        {
            var trial = CurrentTrial();
            var indexLastTrial = indexOfLastTrial();
            if (trial == null)
            {
                if (indexLastTrial == 3)
                    return "2x combo";
                else
                    if (indexLastTrial == 4)
                        return "3x combo";
                    else
                        return "error";
            }
            else
                return trial.GetTitle();

        }
        /// <summary>
        /// The three ByIndex methods share one fallback: indexes 3 and 4 give combo names, and 5
        /// and up give "error".
        /// </summary>
        public string ThirdLineOfTrialByIndex(int index)
        {
            var trial = (index < 3) ? TrialList[index] : null;
            if (trial == null)
            {
                if (index == 3)
                    return "2x combo";
                else
                    if (index == 4)
                        return "3x combo";
                    else
                        return "error";
            }
            else
                return trial.ThirdLine().ToString();
        }
        public string TitleOfTrialByIndex(int index)
        {
            var trial = (index < 3) ? TrialList[index] : null;
            if (trial == null)
            {
                if (index == 3)
                    return "2x combo";
                else
                    if (index == 4)
                        return "3x combo";
                    else
                        return "error";
            }
            else
                return trial.GetTitle();
        }
        public string SecondLineOfTrialByIndex(int index)
        {
            var trial = (index < 3) ? TrialList[index] : null;
            if (trial == null)
            {
                if (index == 3)
                    return "2x combo";
                else
                    if (index == 4)
                        return "3x combo";
                    else
                        return "error";
            }
            else
                return trial.SecondLine();
        }
        //function UpdateTrials
        //in  _trials!=null
        //in _trials.TrialsProgress!=null
        public void UpdateTrials()
        {
            // Updates records only for the leading run of true flags and stops at the first false
            // one; {true, true, false, ...} updates challenges 0 and 1.
            for (int i = 0; i < TrialList.Count; i++)
            {
                if (TrialsProgress[i])
                {
                    var trial = TrialList[i];
                    trial.UpdateWithRecord(_level);
                }
                else
                {
                    break;
                }
            }
        }
        public List<AnyTrial> TrialList;
        /// <summary>
        /// Running total that Score adds to and never resets, so repeated calls accumulate.
        /// </summary>
        public int Result { get; set; }
        /// <summary>
        /// Five flags: challenges 0–2, then the 2x and 3x combos; null until ReadList runs.
        /// </summary>
        private List<bool> TrialsProgress;
        /// <summary>
        /// Adds points by step n. At n 0 it adds 400. For n below 3 it adds the Result of each
        /// complete challenge with index 0 through n. At n 4 it adds DoubleTrialPoints when two or
        /// more challenges are complete; at n 5 it adds TripleTrialPoints when all three are. At 4
        /// and 5 every complete challenge's Result is added as well, and n 3 adds nothing. For
        /// example, n 0 with only challenge 0 complete yields 400 plus that challenge's Result.
        /// </summary>
        internal int Score()
        {
            int count = indexOfLastTrial();

            if (indexOfLastTrial() == 0)
            {
                Result += 400;
            }
            if (count < 3)
            {
                for (int i = 0; i <= count; i++)
                {
                    var challenge = TrialList[i];
                    if (challenge.isComplited(_level.Statistics))
                    {
                        challenge.CountPoints();
                        Result += challenge.Result;
                    }
                }
            }
            if (count == 4)
            {
                int completeCount = 0;
                foreach (var challenge in TrialList)
                {
                    if (challenge.isComplited(_level.Statistics))
                        completeCount += 1;
                }
                if (completeCount > 1)
                    Result += DoubleTrialPoints;
                for (int i = 0; i <= 2; i++)
                {
                    var challenge = TrialList[i];
                    if (challenge.isComplited(_level.Statistics))
                    {
                        challenge.CountPoints();
                        Result += challenge.Result;
                    }
                }
            }
            if (count == 5)
            {
                int completeCount = 0;
                foreach (var challenge in TrialList)
                {
                    if (challenge.isComplited(_level.Statistics))
                        completeCount += 1;
                }
                // Awarded only when all three challenges are complete.
                if (completeCount > 2)
                    Result += TripleTrialPoints;
                for (int i = 0; i <= 2; i++)
                {
                    var challenge = TrialList[i];
                    if (challenge.isComplited(_level.Statistics))
                    {
                        challenge.CountPoints();
                        Result += challenge.Result;
                    }
                }
            }
            return Result;
        }
    }
    /// <summary>
    /// Base for one level challenge. Subclasses supply the completion test, record handling, skins
    /// and point counting.
    /// </summary>
    public abstract class AnyTrial
    {
        public string Title;
        public string Description { get; set; }
        public CCSprite Icon { get; set; }
        public double A;
        public abstract void CountPoints();
        /// <summary>
        /// Points set by CountPoints and summed by Trials.Score.
        /// </summary>
        public int Result;
        public int Price;
        //Golden Record
        public double a;
        public double difficulty;
        public Level _level;
        //Need for info visualization
        public int Record;
        public abstract void Consider(ResultData rd);
        public abstract CCMenuItem GetSkin();
        public abstract CCMenuItem GetStartSkin();
        //Get from Challenge class
        public abstract string GetTitle();
        public abstract int GetRecord();
        public abstract bool isComplited(SMLevelStatistics statistics);
        public abstract string SecondLine();
        public abstract int ThirdLine();
        public abstract bool isRecordExist();
        public abstract bool isNewRecord();
        //Use for update records
        public abstract void UpdateWithRecord(Level level);
        public abstract int ReturnCurrentResult();

        /// <summary>
        /// Slides a start skin up from (65, -65) to (65, 65) over 0.5 s and clears IsExist. After
        /// one second it swaps in a newly built skin, made after the flag change, and slides that
        /// back down over 0.7 s. The holder is removed after two seconds. _level must be set first.
        /// </summary>
        public void AnimationDead()
        {
            var skin = new CCMenuItem();
            var sprite = GetStartSkin();
            sprite.Position = new CCPoint(65, -65);
            skin.AddChild(sprite);
            sprite.RunAction(new CCMoveTo(0.5f, new CCPoint(65, 65)));

            _level.AddChild(skin);
            IsExist = false;
            skin.ScheduleOnce(item =>
            {
                var sprite2 = GetStartSkin();
                sprite2.Position = new CCPoint(65, 65);
                skin.AddChild(sprite2);
                sprite.RemoveFromParent(true);
                sprite2.RunAction(new CCMoveTo(0.7f, new CCPoint(65, -65)));
            }, 1);
            skin.ScheduleOnce(item =>
            {
                skin.RemoveFromParent(true);
            }, 2);
        }

        /// <summary>
        /// State flags read when subclasses build skins; AnimationDead clears IsExist.
        /// </summary>
        public bool IsWasExist, IsExist;

    }

    /// <summary>
    /// Take Stuff Trial
    /// </summary>
    public class TakeStuff:AnyTrial
    {
        
        private CCPoint _positionOnLevel;
        private Stuff _stuff;

        /// <summary>
        /// Places a Stuff object at the position and adds it to the level's LevelObjects. The trial
        /// starts with both flags false and zero price, a and difficulty.
        /// </summary>
        public TakeStuff(Level level, CCPoint position)
        {
            _positionOnLevel = position;
            _level = level;
            _stuff = new Stuff(position)
            {
                Position = position
            };
            level.LevelObjects.Add(_stuff);
            IsWasExist = false;
            IsExist = false;
            Price = 0;
            a = 0;
            difficulty = 0;
        }
         public override int ReturnCurrentResult()
        {
            return 0;
        }
         /// <summary>
         /// Sets IsExist once the stuff is taken and never clears it here.
         /// </summary>
         public override void Consider(ResultData rd)
        {
            if (_stuff.isTaked)
                IsExist = true;
        }
         public override int GetRecord()
        {
            if (isRecordExist())
            {
                // Returns 1 when this level's saved result records the stuff as taken, otherwise
                // -1.
                if (GlobalGameSettings.currentSettings.LevelResults[_level.LevelTag].StuffTaked)
                {
                    return 1;
                }
            }
            return -1;
        }
         public override CCMenuItem GetSkin()
        {
            return GetStartSkin();
        }
         public override CCMenuItem GetStartSkin()
        {
            // Graphical part with animation
            CCSprite mainTag = new CCSprite();
            // Sprite choice: DoneAch when IsExist is set, otherwise WasDoneAch when IsWasExist is
            // set, otherwise UndoneAch.
            if (IsWasExist || IsExist)
            {

                if (IsExist)
                {
                        mainTag = new CCSprite("images/DoneAch");
                    }
                else
                {
                        mainTag = new CCSprite("images/WasDoneAch");
                    }
                }
            else
            {
                    mainTag = new CCSprite("images/UndoneAch");

                }
            // The same sprite serves as both the normal and the selected image.
            CCMenuItemImage toResult = new CCMenuItemImage(mainTag, mainTag);
            toResult.AddChild(new CCLabelTtf(
    "Take\nCoin",
    "Microsoft_Yi_Baiti", 37)
            {
                AnchorPoint = CCPoint.AnchorMiddle,
                Position = toResult.ContentSize.Center,
                Scale = 0.5f,
            }
            );
            // Tag toggles the info popup: 0 means closed and 1 open, so a second tap closes it.
            toResult.Tag = 0;

            toResult.Target = (item) =>
            {
                if (toResult.Tag == 0)
                {
                    // Closes any popup on sibling items and resets their toggles, so only one
                    // popup shows at a time.
                    foreach (var node in toResult.Parent.Children)
                    {
                        node.RemoveAllChildrenByTag(999);
                        node.Tag = 0;
                    }
                    
                    var ach = new AchiveInfo();
                    ach.Tag = 999;
                    var lvlnode = toResult.Parent;
                    // Removing and re-adding moves the item to the end of its parent's children,
                    // so it draws over siblings of equal z-order.
                    toResult.RemoveFromParent();
                    lvlnode.AddChild(toResult);
                    toResult.AddChild(ach, -1);
                    ach.Show("Compleate'em all",
        "Compleate all challenges during 23213one try.",
        new CCSprite("images/AchIcons/ChallengesCoin"));
                    // Subtracts the item's own position, so the popup lands at a fixed spot in the
                    // parent whichever item was tapped.
                    ach.Position = -toResult.Position + toResult.ContentSize.Center;
                }
                else
                {
                    toResult.RemoveAllChildrenByTag(999);
                    toResult.Tag = 0;
                    return;
                }
                toResult.Tag++;
            };
            // Pops in from scale 0.2 to 1 with a bounce over a random 0.2–0.6 s, so several skins
            // do not land at the same moment.
            toResult.Scale = 0.2f;
            toResult.RunAction(
               new CCEaseBounceOut(
                   new CCScaleTo(
                       CCRandom.GetRandomFloat(0.2f, 0.6f), 1
                       )
               )
            );
            return toResult;
        }
        public override void CountPoints()
        {
            if (isRecordExist())
                Result += Price;
            Result = 0;
        }
        /// <summary>
        /// True when any saved result exists for this level, not only one where the stuff was
        /// taken.
        /// </summary>
        public override bool isRecordExist()
        {
            return GlobalGameSettings.currentSettings.LevelResults.ContainsKey(_level.LevelTag);
        }
        public override bool isNewRecord()
        {
            return true;
        }
        /// <summary>
        /// Also writes the taken state into the statistics, so each call updates StuffTaked as a
        /// side effect.
        /// </summary>
        public override bool isComplited(SMLevelStatistics statistics)
        {
            statistics.StuffTaked = _stuff.isTaked;
            return _stuff.isTaked;
        }
        public override void UpdateWithRecord(Level level)
        {
        }
        /// <summary>
        /// The empty second line and zero third line feed SecondLineOfTrialByIndex and
        /// ThirdLineOfTrialByIndex for this challenge.
        /// </summary>
        public override string GetTitle()
        {
            return "Artefact";
        }
        public override string SecondLine()
        {
            return "";
        }
        public override int ThirdLine()
        {
            return 0;
        }
    }
}
