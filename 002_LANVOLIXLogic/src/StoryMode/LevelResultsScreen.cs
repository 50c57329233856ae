/*
 * Runs the end-of-level results layer. It saves the run's statistics, animates a row of trial
 * cards on a geared rail, counts score labels up, and offers buttons to go back, retry, toggle
 * sound and share. SaveData merges the run into the persisted per-level results before writing
 * settings. TrialsAnimationRun and FirstTimeAnimation each play a timeline of nested ScheduleOnce
 * callbacks whose delays add up; SkipAnimation can cut that timeline short by unscheduling
 * everything and rebuilding the same sprites in their end state. The isSkiped flag links these
 * paths: SkipAnimation sets it itself, and the timelines set it at their later steps, after which
 * a skip does nothing. Both the timelines and the skip reach into each card sprite by child index,
 * so they depend on a fixed child order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LANVOLIX.Logic;
using CocosSharp;
using System.Xml.Serialization;
using LANVOLIX.Logic.Menu;
using Microsoft.Xna.Framework;
using LANVOLIX.Logic.Layers;
using LANVOLIX.Logic.Effects;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.AudioManager;


namespace LANVOLIX.Logic.StoryMode
{
    public partial class LevelResultsScreen : CCLayerColor
    {


        /// <summary>
        /// Menu, Retry and Sound are read here only for their Position, where icon sprites are laid
        /// over them at z-order 1 once the buttons become usable.
        /// </summary>
        CCMenuItemImage Menu;
        CCMenuItemImage Retry;
        CCMenuItemImage Next;
        CCMenuItemImage Sound;
        CCMenuItemImage Share_VK;
        CCLabelTtf LevelTitle;

        /// <summary>
        /// Quit(Window, false) is called on it before leaving through either the level-selector
        /// handler or the retry handler.
        /// </summary>
        private SaveZone zone;
        /// <summary>
        /// Source of LevelTag, _levelName, Statistics and Achive. SaveData and SkipAnimation check
        /// Achive for null, but both animation timelines dereference it directly, so they need it
        /// set.
        /// </summary>
        private Level _level;
        public CCLabelTtf moneyTitile;
        private CCSprite CoinSprite;
		/// <summary>
		/// Container of the rail. Both timelines start it at y -400 and ease it to the origin;
		/// SkipAnimation snaps it there.
		/// </summary>
		private CCNode TrialsNode;
		/// <summary>
		/// Its Tag is raised by one each time the reward sprite arrives and reset on failure, while
		/// its Text is always taken from the stored Boolatin setting.
		/// </summary>
		private CCLabelTtf bullatinsLabel;
		private CCLabelTtf ScoresLabel;
		private CCLabelTtf ScoreLabelValue;
		private CCLabelTtf BestScoresLabel;
		/// <summary>
		/// Tag holds the best score that the counting label is compared against; Text shows it.
		/// </summary>
		private CCLabelTtf BestScoreLabelValue;
		/// <summary>
		/// -1 means a trial message is waiting to be logged when the player retries;
		/// Retry_OnButtonTap logs it once and sets this back to 0.
		/// </summary>
		int iscompleted;
		/// <summary>
		/// Logged with " replay" appended when Retry finds iscompleted at -1, then cleared.
		/// </summary>
		string message;
		/// <summary>
		/// Icon added to the layer together with bullatinsLabel, and popped each time the reward
		/// sprite reaches the label.
		/// </summary>
		public CCSprite crystile{get;set;}
		internal ProgressLine ScoresLine {get;set;}
		/// <summary>
		/// State shared between animLabel and animLabelScheduler: the per-tick step, the label
		/// being counted and the target value. Because they are single fields, only one label can
		/// count at a time.
		/// </summary>
		float _d_value;
		CCLabelTtf _labelToAnim;
		int _valueToAnim;
		private CCLabelTtf TotalScoresLabel;
		/// <summary>
		/// Tag holds the base total; while counting, the label shows this base plus the running
		/// count.
		/// </summary>
		private CCLabelTtf TotalScoreLabelValue;
		/// <summary>
		/// Spins steadily while a label counts, then winds down once the count ends.
		/// </summary>
		private CCSprite scoresGear;
		private CCMenu menuForVk;
		/// <summary>
		/// Read by SkipAnimation; TrialsAnimationRun takes lists of the same names as parameters.
		/// In a done card, child 1 is a gear spun with the rail, children 2 to 5 fade in and tint,
		/// and child 5 is a label that gets counted up.
		/// </summary>
		private List<CCSprite> doneSprites;
		/// <summary>
		/// In a locked card, child 0 drops away when it becomes the next card, child 1 is its gear
		/// and child 2 is scaled to full size. List order is the order the cards line up from left
		/// to right.
		/// </summary>
		private List<CCSprite> lockedSprites;
		/// <summary>
		/// Only element 0 is used. Children 0 and 2 (the spinning gear) shrink to 0.65 when parked,
		/// and child 1 is scaled to 5.5 or 6 while lit and to 0 when parked. The row labels follow
		/// as children 3 to 6, and summary dots as children 7 to 9.
		/// </summary>
		private List<CCSprite> compleatedNowSprites;
		/// <summary>
		/// In SkipAnimation, true selects the white, spinning look for a card that was not
		/// completed, and keeps the currency label off the layer.
		/// </summary>
		private bool isFirstTime;
		/// <summary>
		/// Subtracted from indexOfLastTrial() to pick which trial's text the current card shows in
		/// TrialsAnimationRun.
		/// </summary>
		public int updIndex{get;set;}
        /// <summary>
        /// Records this run in the persisted per-level results, keyed by LevelTag, and writes all
        /// settings. A new entry copies the run as it is; an existing entry keeps, field by field,
        /// the lower of the stored and current values, so each metric holds the best seen so far.
        /// </summary>
        void SaveData()
        {
            // First result for this level: nothing to compare against.
            if(!GlobalGameSettings.currentSettings.LevelResults.ContainsKey(_level.LevelTag))
            {
                
                StoryModeLevelResults result = new StoryModeLevelResults()
                {
                    Time = _level.Statistics.currentTime,
                    Deathes = _level.Statistics.currentDeathes,
                    LineCount = _level.Statistics.TotalLines,
                    StuffTaked = _level.Statistics.StuffTaked,
             
                    TotalLinesLength = _level.Statistics.TotalLineLength,
                    TouchesWithLine = _level.Statistics.TouchesWithLine,
                    TouchesWithWall = _level.Statistics.TouchesWithBorders
                };
                // Without Achive, the new entry's Scores is left unassigned.
                if(_level.Achive!=null)
                {
                    result.Scores = _level.Achive.GetResults(_level.Statistics);
                }
                GlobalGameSettings.currentSettings.LevelResults.Add(_level.LevelTag, result);
            }
            else
            {
                var lastResult = GlobalGameSettings.currentSettings.LevelResults[_level.LevelTag];
                // Each comparison below keeps the smaller value. For example, a stored Time of 40
                // and a run of 35 leaves 35, while a run of 52 leaves 40.
                if (_level.Statistics.currentTime < lastResult.Time)
                    lastResult.Time = _level.Statistics.currentTime;
                if (_level.Statistics.TouchesWithBorders < lastResult.TouchesWithWall)
                    lastResult.TouchesWithWall = _level.Statistics.TouchesWithBorders;
                if (_level.Statistics.currentDeathes < lastResult.Deathes)
                    lastResult.Deathes = _level.Statistics.currentDeathes;
                if (_level.Statistics.TouchesWithLine < lastResult.TouchesWithLine)
                    lastResult.TouchesWithLine = _level.Statistics.TouchesWithLine;
                if (_level.Statistics.TotalLineLength < lastResult.TotalLinesLength)
                    lastResult.TotalLinesLength = _level.Statistics.TotalLineLength;
                // StuffTaked is only ever raised: a run without the pickup never clears an earlier
                // true.
                if(_level.Statistics.StuffTaked)
                   lastResult.StuffTaked = _level.Statistics.StuffTaked;
                if (_level.Statistics.TotalLines < lastResult.LineCount)
                    lastResult.LineCount = _level.Statistics.TotalLines;
                // Scores is not compared: it is replaced unconditionally by this run's result.
                if (_level.Achive !=null)
                {
                    lastResult.Scores = _level.Achive.GetResults(_level.Statistics);
                
                }

            }
            // Persists the whole settings object, including the entry just added or changed.
            GameSettings.WriteSettings(GlobalGameSettings.currentSettings);

            
        }
        /// <summary>
        /// Counts labelToAnim up toward endValue at about 30 ticks per second, driven by
        /// animLabelScheduler, keeping the running value in the label's Tag. The step is endValue
        /// divided by the tick count: endValue 300 over duration 2 gives 2 / 0.0333 = 60 ticks and
        /// a step of 5. Since the step uses endValue alone, startValue only sets where counting
        /// begins.
        /// </summary>
        void animLabel(int startValue,int endValue,float duration,CCLabelTtf labelToAnim)
        {
	        float delay=0.033333335f;
	        _d_value=(float)endValue/(float)(duration/delay);
	        _labelToAnim=labelToAnim;
            // Tag doubles as the counter, so the scheduler reads and advances it on the label
            // itself.
            _labelToAnim.Tag=startValue;
	        _valueToAnim=endValue;
            // Gentle pulse of 0.01 scale up and down every 0.2 seconds, repeated until the final
            // tick stops all actions on the label.
            _labelToAnim.RunAction(new CCRepeatForever(new CCSequence(new CCScaleTo(0.2f,_labelToAnim.ScaleX+0.01f),
                new CCScaleTo(0.2f,_labelToAnim.ScaleX-0.01f))));
	        // A second call would overwrite the shared target, step and label fields and replace
	        // this schedule.
	        Schedule(animLabelScheduler,delay);
            // Steady turn every 3 seconds while counting; the final tick swaps it for a slowing
            // spin.
            scoresGear.RunAction(new CCRepeatForever(new CCRotateBy(3f, 360f)));
        }
        /// <summary>
        /// Tick for animLabel. Below the target it advances the counter, lets the best-score label
        /// follow once the counter catches up, and keeps the total label at counter plus
        /// TotalScoreLabelValue.Tag. At or above the target it settles every label on final values
        /// and unschedules itself.
        /// </summary>
        void animLabelScheduler(float obj)
        {
            if (_labelToAnim != null)
            {
                if (_labelToAnim.Tag < _valueToAnim)
                {
                    // Math.Ceiling makes each tick advance by at least one whole unit when the
                    // step is positive: with a step of 0.4, 0 becomes 1, then 2. The last tick can
                    // overshoot the target, and the else branch clamps it.
                    _labelToAnim.Tag = (int)Math.Ceiling((double)(_labelToAnim.Tag + _d_value));
                    _labelToAnim.Text = _labelToAnim.Tag.ToString();
                    // BestScoreLabelValue.Tag holds the previous best; from the tick that reaches
                    // it, the best label shows the counter instead.
                    if (_labelToAnim.Tag >= BestScoreLabelValue.Tag)
                    {
                        BestScoreLabelValue.Text = _labelToAnim.Tag.ToString();
                        // The highlight starts only once, because the looping pulse it starts
                        // keeps NumberOfRunningActions above zero on later ticks, so tints and
                        // pulses are not stacked again.
                        if (BestScoreLabelValue.NumberOfRunningActions == 0)
                        {
                            BestScoreLabelValue.RunAction(new CCTintTo(0.2f, CCColor3B.Orange.R, CCColor3B.Orange.G, CCColor3B.Orange.B));
                            BestScoresLabel.RunAction(new CCTintTo(0.2f, CCColor3B.Orange.R, CCColor3B.Orange.G, CCColor3B.Orange.B));
                            BestScoreLabelValue.RunAction(new CCRepeatForever(new CCSequence(new CCScaleTo(0.2f, _labelToAnim.ScaleX + 0.01f),
                                new CCScaleTo(0.2f, _labelToAnim.ScaleX - 0.01f))));
                            _labelToAnim.RunAction(new CCTintTo(0.2f, CCColor3B.Orange.R, CCColor3B.Orange.G, CCColor3B.Orange.B));
                            ScoresLabel.RunAction(new CCTintTo(0.2f, CCColor3B.Orange.R, CCColor3B.Orange.G, CCColor3B.Orange.B));
                        }
                    }
                    // Example: a base total of 1200 in Tag and a counter of 45 shows 1245.
                    TotalScoreLabelValue.Text = (_labelToAnim.Tag + TotalScoreLabelValue.Tag).ToString();
                }
                else
                {

                    
                    // Clamps after a possible overshoot from the rounded-up steps, stops the pulse
                    // and puts the label back at its resting scale of 0.6.
                    _labelToAnim.Tag = _valueToAnim;
                    _labelToAnim.StopAllActions();
                    _labelToAnim.Scale = 0.6f;
                    _labelToAnim.Text = _valueToAnim.ToString();
                    // Only a strictly higher final value becomes the new best stored in Tag.
                    if (_labelToAnim.Tag > BestScoreLabelValue.Tag)
                    {

                        BestScoreLabelValue.Tag = _labelToAnim.Tag;
                    }

                    TotalScoreLabelValue.Text = (_labelToAnim.Tag + TotalScoreLabelValue.Tag).ToString();
                    BestScoreLabelValue.Text = BestScoreLabelValue.Tag.ToString();
                    BestScoreLabelValue.StopAllActions();
                    // Stops the ticks; otherwise the scheduler would keep rewriting the labels
                    // every 1/30 second.
                    Unschedule(animLabelScheduler);
                    scoresGear.StopAllActions();
                    // Replaces the steady spin with six turns over 18 seconds that slow
                    // exponentially.
                    scoresGear.RunAction(new CCEaseExponentialOut(new CCRotateBy(18f, 360f*6f)));
                }
            }
        }
		/// <summary>
		/// Builds a share text from the level name, the run time and the death count, logs a social
		/// click, and passes the text with two attachment strings to VkShare.TryPost.
		/// </summary>
		private void ShareVK_OnButtonTap(object sender)
        {
                    MainPage.analyt.SocialClick("vk_share");
                    // RusGrammar.NumberAndNounGetPhrase gets the number and three noun forms and
                    // returns the phrase for that number; this first string.Format fills {0} with
                    // the level name.
                    string NeedsToShare = string.Format("%23rutz %23ixmetra %23android %23ios %23winphone %23games %23mobile\nЯ прошел {0} уровень в RUTZ всего за "+RusGrammar.NumberAndNounGetPhrase(_level.Statistics.currentTime,new string[]{"секунду","секунды","секунд"}),
                                                                                     _level._levelName)+", ";
                    // Zero deaths gets its own ending; any other count goes into the sentence with
                    // its matching noun form.
                    if (_level.Statistics.currentDeathes == 0)
                    {
                        NeedsToShare += "при этом ни разу не умерев!";
                    }
                    else
                    {
                        NeedsToShare += string.Format("при этом умерев всего {0} ! Это было нелегко!",RusGrammar.NumberAndNounGetPhrase( _level.Statistics.currentDeathes,new string[]{"раз","раза","раз"}));
                    }
                    NeedsToShare += "\n Присоединяйся!\n" +
                                    " Скачать в Google Play: https://play.google.com/store/apps/details?id=com.lorsatix.rutz \n" +
                                    " #ixmetra #games #android #rutz\n";
                    // Passed unchanged as the second argument of TryPost.
                    string[] needsToShareURL = new string[] { "photo-87657026_373109802", "https://vk.com/rutzgame" };
                    // The composed text goes through string.Format a second time, with the 1-based
                    // level number and the time as arguments.
                    var formated = string.Format (NeedsToShare, _level.LevelTag + 1, _level.Statistics.currentTime);
			
			
			
			// MainActivity.m is passed as the third argument.
			RutzIOSVersion.VkShare.TryPost (formated, needsToShareURL, MainActivity.m);
        }
        public CCSprite replayFrame { get; set; } 

        /// <summary>
        /// Base duration for CCRotateBy. Shared spins divide it by the number of driven gears, so
        /// more gears give a shorter period for each Tag multiple of 360 degrees.
        /// </summary>
        public float roatateSpeed { get; set; }
        public List<CCSprite> rotatingSprites { get; set; }

        public CCSprite gear1 { get; set; }
        public CCSprite shaftGear { get; set; }
        public CCSprite shaftGear1 { get; set; }
        public int compleatedCount { get; set; }
        public CCSprite gear2 { get; set; }
        /// <summary>
        /// X coordinate where the played card parks; its Y is always 270 there.
        /// </summary>
        public float StopPosition { get; set; }

        /// <summary>
        /// Read only by SkipAnimation, to choose between the parked-and-unlocked layout and the
        /// card left in place.
        /// </summary>
        public bool isTrialCompleated { get; set; }

        /// <summary>
        /// Set by FirstTimeAnimation to (400, 270), the anchor from which the locked cards are
        /// placed before sliding in.
        /// </summary>
        public CCPoint oldPosition { get; set; }

        
        public CCPoint startPoint { get; set; }

        /// <summary>
        /// Scale of a parked card's rows, also used to space the locked cards.
        /// </summary>
        public float compleatedTrialScale { get; set; }

        public int rotFacktor { get; set; }

        /// <summary>
        /// Recreated each time the summary layout is built, that is only when the trial index is 3
        /// or 4.
        /// </summary>
        private CCDrawNode[] circles;
        /// <summary>
        /// Created only in the success path; the failure path hides it when it exists.
        /// </summary>
        public CCSprite bulatin_plus_1 { get; set; }

        /// <summary>
        /// Slid to the origin during the timeline and left wobbling by ±1 degree.
        /// </summary>
        public CCNode shareNode { get; set; }

		/// <summary>
		/// Added to the layer when the buttons become usable: at the end of either timeline path,
		/// in FirstTimeAnimation, or in SkipAnimation.
		/// </summary>
		public CCMenu menu { get; set; }


		public CCSprite sound { get; set;}

		
		/// <summary>
		/// Set by SkipAnimation itself and by the timelines at their later steps; once true,
		/// SkipAnimation returns at once.
		/// </summary>
		bool isSkiped=false;
		bool isTrailVisible=false;
		/// <summary>
		/// Plays the results timeline for the played card, compleatedSprites[0]. The rail slides
		/// in, the card lights up with its text and counts its result, then a success path (reward
		/// fly-in, card shrinks and parks, next locked card takes its slot, completed trials
		/// recount) or a failure path (card darkens) ends by adding the buttons. The lockedSprites
		/// and doneSprites parameters hide the fields of the same names. Each step is a
		/// ScheduleOnce inside the previous one, so every delay counts from when its parent step
		/// ran.
		/// </summary>
		private void TrialsAnimationRun(List<CCSprite> compleatedSprites, List<CCSprite> lockedSprites, List<CCSprite> doneSprites,bool isCompleated)
		{
			// Timings in seconds and the slide distance in units. The first phase starts after
			// startDelay, the lights come on delayBeforeLightsOn later, and the commit step
			// follows fadeInDelay + delayBeforeScoresCommint = 1.5 seconds after that.
			float delay = 1.5f;
            float slideTime = 2f;
            float sub = 500;
            float delayBeforeLightsOn=1f;
            float delayBeforeScoresCommint = .5f;
            float startDelay = 1f;
            
            
            // Every sprite whose spin is re-synced when the card parks: each done card's child 1,
            // this card's child 2, both shaft gears, gear1 and gear2. With two done cards the list
            // holds 2 + 1 + 4 = 7 sprites, and the shared period is roatateSpeed / (7 - 2).
            var movingSprites = new List<CCSprite>();
            doneSprites.ForEach(item => movingSprites.Add(item.Children[1] as CCSprite));
            movingSprites.Add(compleatedSprites[0].Children[2] as CCSprite);
            movingSprites.Add(shaftGear);
            movingSprites.Add(shaftGear1);
            movingSprites.Add(gear1);
            movingSprites.Add(gear2);
		
			// The rail starts 400 units below and eases up to its rest position over delay
			// seconds.
			TrialsNode.PositionY = -400;
			

            // This card and the locked ones are pushed sub units right, so the first phase can
            // slide them back by the same distance.
            compleatedSprites[0].PositionX += sub;
            lockedSprites.ForEach(item => item.PositionX += sub);
           
			TrialsNode.RunAction(new CCEaseExponentialOut( new CCMoveTo(delay,new CCPoint(0,0))));
            // The gear and mechanism sounds loop until OnExit stops them.
            RutzAudio.GearLoop.Play(true);
            RutzAudio.Mech_Loop_2.Play(true, 0f, -0.05f, 0.1f);
            RutzAudio.Rail.Play();

            #region Текст
            // The trial whose text this card shows: updIndex steps back from indexOfLastTrial().
            // Values 3 and 4 select the summary layout; lower values index TrialList directly.
            int index = _level.Achive.indexOfLastTrial() - updIndex;
            var _com_line1 = new CCLabelTtf(_level.Achive.TitleOfTrialByIndex(_level.Achive.indexOfLastTrial() - updIndex),
                    "Akashi-25", 36f)
            {
                    AnchorPoint = CCPoint.AnchorMiddle,
                    Position = new CCPoint(0, 20),
                    Scale = .5f,
                    Color = CCColor3B.White
            };
            var _com_line2 = new CCLabelTtf(_level.Achive.SecondLineOfTrialByIndex(_level.Achive.indexOfLastTrial() - updIndex),
                                            "Akashi-25", 40f)
            {
                AnchorPoint = CCPoint.AnchorMiddle,
                Position = new CCPoint(0, 0),
                Scale = .5f,
                Color = CCColor3B.White
            };
            // The third row is a fixed caption, and the fourth starts as the "--" placeholder.
            var _com_lineResult = new CCLabelTtf("Result:","Akashi-25", 25f)
                                            {
                                                AnchorPoint = CCPoint.AnchorMiddle,
                                                Position = new CCPoint(0,-20),
                                                Scale = .5f,
                                                Color = new CCColor3B(142,216,248)
                                            };
            var _com_line3 = new CCLabelTtf("--",
                                            "Akashi-25", 25f)
            {
                AnchorPoint = CCPoint.AnchorMiddle,
                Position = new CCPoint(0, -40),
                Scale = .5f,
                Color = new CCColor3B(142, 216, 248)
            };
            // Summary layout: line 2, the result line and line 3 list trials 0, 1 and 2, each with
            // a dot. The titles array has three slots, so TrialList must hold at most three
            // entries here.
            if (index == 3 || index == 4)
            {
                string[] titles = new string[3];
                
                for (int i = 0; i < _level.Achive.TrialList.Count; i++)
                {
                    titles[i] = _level.Achive.TitleOfTrialByIndex(i);
                }
                _com_line1.Position = new CCPoint(0,35);
                _com_line2.Text = titles[0];
                _com_line3.Text = titles[2];
                _com_lineResult.Text = titles[1];
                _com_line2.Color =
               _com_line3.Color = _com_lineResult.Color = CCColor3B.White;
                _com_line2.AnchorPoint =
                _com_line3.AnchorPoint = _com_lineResult.AnchorPoint = CCPoint.AnchorMiddleLeft;
                _com_line2.PositionX -= 45;
                _com_line3.PositionX -= 45;
                _com_lineResult.PositionX -= 45;
                _com_line2.PositionY+= 10;
                _com_line3.PositionY+= 10;
                _com_lineResult.PositionY+= 10;
                _com_line2.ScaleX-=0.1f;
                _com_line3.ScaleX-=0.1f;
                _com_lineResult.ScaleX-=0.1f;
                _com_line2.ScaleY-=0.1f;
                _com_line3.ScaleY-=0.1f;
                _com_lineResult.ScaleY-=0.1f;
                // One white dot of radius 3 per row, each placed 90 units right of a row's left
                // anchor; the dots are attached to the card later, in the lights-on step.
                circles = new CCDrawNode[3];
                for (int i = 0; i < circles.Length; i++)
                {
                    circles[i] = new CCDrawNode();
                    circles[i].DrawSolidCircle(CCPoint.Zero, 3, CCColor4B.White);
                }
                circles[0].Position = _com_line2.Position + new CCPoint(90,0);
                circles[1].Position = _com_line3.Position + new CCPoint(90,0);
                circles[2].Position = _com_lineResult.Position + new CCPoint(90,0);
            }
            else if (_level.Achive.TrialList[index] is TakeStuff)
            {
                // TakeStuff trials show only their title: the other three rows are blanked.
                _com_line2.Text = "";
                _com_line3.Text = "";
                _com_lineResult.Text = "";
            }
            #endregion

            #region Первая фаза
            // First phase, startDelay after the call: this card slides back in over slideTime,
            // then the locked cards follow one by one.
            ScheduleOnce(item =>
            {
                RutzAudio.GearRightCenter.Play();
                compleatedSprites[0].RunAction(new CCSequence(
                                                     new CCEaseExponentialOut(
                                                         new CCMoveBy(slideTime, new CCPoint(-sub, 0)))));
                for (int i = 0; i < lockedSprites.Count; i++)
                {
                    // z copies i for the delayed lambda. A for-loop variable is one variable
                    // shared by all iterations in C#, so capturing i directly would read its final
                    // value when the callbacks run. Locked card z starts 0.3 + 0.3·z seconds
                    // later, for example 0.3, 0.6 and 0.9 for three cards.
                    var z = i;
                    ScheduleOnce(obj => lockedSprites[z].RunAction(new CCSequence(
                                                                   new CCEaseExponentialOut(
                                                                       new CCMoveBy(slideTime, new CCPoint(-sub, 0))))), 0.3f + z * 0.3f);

                }
                // Lights on: child 1 jumps to scale 5.5, the four rows fade in over a second, and
                // each done card's children 2 to 5 fade in.
                ScheduleOnce(lightsOn =>
                {
                    compleatedSprites[0].Children[1].RunAction(new CCScaleTo(0.01f, 5.5f));
                    float fadeInDelay = 1f;
                    _com_line1.Opacity = 0;
                    _com_line2.Opacity = 0;
                    _com_line3.Opacity = 0;
                    _com_lineResult.Opacity = 0;
                    _com_line1.RunAction(new CCFadeIn(fadeInDelay));
                    _com_line2.RunAction(new CCFadeIn(fadeInDelay));
                    _com_line3.RunAction(new CCFadeIn(fadeInDelay));
                    _com_lineResult.RunAction(new CCFadeIn(fadeInDelay));
                    compleatedSprites[0].AddChild(_com_line1);
                    compleatedSprites[0].AddChild(_com_line2);
                    compleatedSprites[0].AddChild(_com_line3);
                    compleatedSprites[0].AddChild(_com_lineResult);
                    for (int d = 0; d < doneSprites.Count; d++)
                    {
                        doneSprites[d].Children[2].RunAction(new CCFadeIn(fadeInDelay));
                        doneSprites[d].Children[3].RunAction(new CCFadeIn(fadeInDelay));
                        doneSprites[d].Children[4].RunAction(new CCFadeIn(fadeInDelay));
                        doneSprites[d].Children[5].RunAction(new CCFadeIn(fadeInDelay));
                    }
                    // Summary layout: each of the first three trials that isComplited reports as
                    // done gets its row and dot recolored light blue. The loop reads TrialList[0]
                    // to [2], so three trials must exist.
                    if (index > 2)
                    {
                        var labels = new CCLabelTtf[] { _com_line2, _com_lineResult, _com_line3 };
                        for (int t = 0; t < 3; t++)
                        {
                            if (_level.Achive.TrialList[t].isComplited(_level.Statistics))
                            {
                                labels[t].Color = new CCColor3B(142, 216, 248);
                                circles[t].Clear();
                                circles[t].DrawSolidCircle(CCPoint.Zero, 3, new CCColor4B(142, 216, 248));
                            }
                        }
                        for (int c = 0; c < circles.Length; c++)
                        {
                            compleatedSprites[0].AddChild(circles[c]);
                        }
                    }
                    // Commit step, 1.5 seconds after the lights: the currency label and its icon
                    // join the layer, and a numeric trial result counts up on the card.
                    ScheduleOnce(commit =>
                    {
                        AddChild(bullatinsLabel);
                        AddChild(crystile);
                        // Only trials 0 to 2 that are not TakeStuff have a number to show.
                        // LabelAnimator counts child 5 from 0 to ReturnCurrentResult() over one
                        // second and is added to the layer so it can run.
                        if (index < 3 && !(_level.Achive.TrialList[index] is TakeStuff))
                        {
                            var animator = new LabelAnimator(compleatedSprites[0].Children[5] as CCLabelTtf, 0,
                                                             _level.Achive.TrialList[index].ReturnCurrentResult(), 1f);
                            RutzAudio.ScoreScroll.Play();
                            animator.Run();
                            AddChild(animator);
                        }
                        // Success starts immediately (delay 0); failure starts after one second.
                        if (isCompleated)
                        {
                            ScheduleOnce(success =>
                            {
                                float tintTime = 0.3f;
                                // Success: child 1 grows slightly to 6, and every row and dot
                                // turns the deeper blue (0, 192, 243).
                                compleatedSprites[0].Children[1].RunAction(new CCScaleTo(tintTime, 6f));
                                _com_line1.RunAction(new CCTintTo(tintTime, 0, 192, 243));
                                _com_line2.RunAction(new CCTintTo(tintTime, 0, 192, 243));
                                _com_line3.RunAction(new CCTintTo(tintTime, 0, 192, 243));
                                _com_lineResult.RunAction(new CCTintTo(tintTime, 0, 192, 243));
                                if (index > 2)
                                {
                                    for (int c = 0; c < 3; c++)
                                    {
                                        circles[c].Clear();
                                        circles[c].DrawSolidCircle(CCPoint.Zero, 3, new CCColor4B(0, 192, 243));
                                    }
                                }
                                // bulatin_plus_1 flies from (495, 335) to the currency label in
                                // 1.4 seconds with ease-in, and starts a 0.5-second fade after 1
                                // second. Its arrival callback pops the icon and bumps the label.
                                bulatin_plus_1 = new CCSprite(ResourseManager.Images.TrialsAnimation._1_xnb) { Position = new CCPoint(495, 335) };
                                ScheduleOnce(fade => bulatin_plus_1.RunAction(new CCFadeOut(0.5f)), 1f);
                                RutzAudio.LevelResults.Play();
                                bulatin_plus_1.RunAction(new CCSequence(new CCEaseExponentialIn(new CCMoveTo(1.4f, bullatinsLabel.Position)),
                                    new CCCallFunc(() =>
                                    {
                                        if (crystile != null)
                                        {
                                            // The icon restarts from scale 1 and pops to 1.3 and
                                            // back within 0.2 seconds.
                                            crystile.StopAllActions();
                                            crystile.Scale = 1f;
                                            crystile.RunAction(new CCSequence(new CCEaseBackOut(new CCScaleTo(0.1f, 1.3f)), new CCScaleTo(0.1f, 1f)));
                                        }
                                        if (bullatinsLabel != null)
                                        {
                                            // Tag counts arrivals upward, while Text is read from
                                            // the stored Boolatin setting, so the shown number is
                                            // the saved total rather than Tag.
                                            bullatinsLabel.Tag = bullatinsLabel.Tag + 1;
                                            bullatinsLabel.RunAction(new CCSequence(new CCEaseBackOut(new CCScaleTo(0.5f, 1.1f)), new CCScaleTo(0.1f, 1f)));
                                            bullatinsLabel.Text = GlobalGameSettings.currentSettings.Boolatin.ToString();
                                        }
                                    })));
                                AddChild(bulatin_plus_1);
                                compleatedSprites[0].Children[2].StopAllActions();
                                // This card's gear now turns 360 × its Tag degrees per shared
                                // period, roatateSpeed / (movingSprites.Count - 2).
                                compleatedSprites[0].Children[2].RunAction(new CCSequence(new CCRepeatForever(
                                    new CCRotateBy(roatateSpeed / (movingSprites.Count - 2), 360f * compleatedSprites[0].Children[2].Tag))));
                                ScheduleOnce(shrink =>
                                {
                                    RutzAudio.TuneDown.Play();
                                    compleatedSprites[0].Children[1].RunAction(new CCScaleTo(0.1f, 0f));
                                    float shrinkTime = 0.1f;
                                    compleatedSprites[0].Children[0].RunAction(new CCScaleTo(shrinkTime, 0.65f));
                                    compleatedSprites[0].Children[2].RunAction(new CCScaleTo(shrinkTime, 0.65f));
                                    _com_line1.RunAction(new CCSpawn(new CCMoveTo(shrinkTime, new CCPoint(0, 20 * compleatedTrialScale)),
                                                                     new CCScaleTo(shrinkTime, 0.7f * compleatedTrialScale)));
                                    _com_line2.RunAction(new CCSpawn(new CCMoveTo(shrinkTime, new CCPoint(0, 0 * compleatedTrialScale)),
                                                                     new CCScaleTo(shrinkTime, 0.7f * compleatedTrialScale)));
                                    _com_line3.RunAction(new CCSpawn(new CCMoveTo(shrinkTime, new CCPoint(0, -40 * compleatedTrialScale)),
                                                                     new CCScaleTo(shrinkTime, 0.7f * compleatedTrialScale)));
                                    _com_lineResult.RunAction(new CCSpawn(new CCMoveTo(shrinkTime, new CCPoint(0, -20 * compleatedTrialScale)),
                                                                          new CCScaleTo(shrinkTime, 0.7f * compleatedTrialScale)));
                                    // Summary and TakeStuff cards keep only the title once shrunk.
                                    // shrinkTime - 0.1 is 0, so the title jumps to the center at
                                    // once; in the summary case the dots are cleared and the list
                                    // rows fade out.
                                    if (index > 2)
                                    {
                                        for (int c = 0; c < 3; c++)
                                        {
                                            circles[c].Clear();
                                            _com_line1.StopAllActions();
                                            _com_line1.RunAction(new CCMoveTo(shrinkTime - 0.1f, CCPoint.Zero));
                                            _com_line2.RunAction(new CCFadeOut(shrinkTime));
                                            _com_line3.RunAction(new CCFadeOut(shrinkTime));
                                            _com_lineResult.RunAction(new CCFadeOut(shrinkTime));
                                        }
                                    }
                                    else if (_level.Achive.TrialList[index] is TakeStuff)
                                    {
                                        _com_line1.StopAllActions();
                                        _com_line1.RunAction(new CCMoveTo(shrinkTime - 0.1f, CCPoint.Zero));
                                    }
                                    #region Вторая фаза
                                    // Second phase, one second after the shrink: the card parks at
                                    // (StopPosition, 270), and its previous position becomes the
                                    // target for the first locked card.
                                    ScheduleOnce(park =>
                                    {
                                        var oldPos = new CCPoint(compleatedSprites[0].PositionX, compleatedSprites[0].PositionY);
                                        // With more than two done cards, the freed slot is taken
                                        // 130 units further right.
                                        if (doneSprites.Count > 2)
                                        {
                                            oldPos.X += 130;
                                        }
                                        RutzAudio.GearLeftCenter.Play();
                                        RutzAudio.TuneDown.Play();
                                        compleatedSprites[0].RunAction(
                                            new CCSequence(new CCEaseExponentialIn(new CCMoveTo(0.5f, new CCPoint(StopPosition, 270))),
                                                           new CCCallFunc(() =>
                                                               {
                                                                   compleatedSprites[0].Children[2].StopAllActions();
                                                                   compleatedSprites[0].Children[2].RotationX = 0f;
                                                                   compleatedSprites[0].Children[2].RotationY = 0f;
                                                                   // Before the shared spin restarts, this card's gear
                                                                   // copies a neighbour's rotation so the teeth line
                                                                   // up: the second-to-last done card's gear when there
                                                                   // are two or more, gear1 when there is one, and
                                                                   // gear1's RotationY plus 25 when there are none.
                                                                   if (doneSprites.Count > 0)
                                                                   {
                                                                       CCSprite alignByGear = gear1;
                                                                       if (doneSprites.Count > 1)
                                                                       {
                                                                           alignByGear = doneSprites[doneSprites.Count - 2].Children[1] as CCSprite;
                                                                       }
                                                                       compleatedSprites[0].Children[2].RotationX = alignByGear.RotationX;
                                                                       compleatedSprites[0].Children[2].RotationY = alignByGear.RotationY;
                                                                   }
                                                                   else
                                                                   {
                                                                       compleatedSprites[0].Children[2].RotationX = gear1.RotationY + 25;
                                                                       compleatedSprites[0].Children[2].RotationY = gear1.RotationY + 25;
                                                                   }
                                                                   // Restarting every moving sprite in the same
                                                                   // callback with the same period keeps them in step;
                                                                   // each turns 360 × Tag degrees per period.
                                                                   foreach (var sprite in movingSprites)
                                                                   {
                                                                       sprite.StopAllActions();
                                                                       sprite.RunAction(
                                                                           new CCRepeatForever(
                                                                               new CCRotateBy(roatateSpeed / (movingSprites.Count - 2),
                                                                                              360f * sprite.Tag)));
                                                                   }
                                                               })));
                                        // One second after parking starts, the share node slides
                                        // to the origin and then wobbles by ±1 degree every 0.3
                                        // seconds.
                                        ScheduleOnce(share =>
                                        {
                                            shareNode.RunAction(new CCEaseExponentialOut(new CCMoveTo(0.6f, CCPoint.Zero)));
                                            shareNode.RepeatForever(new CCRotateBy(0.3f, 1f), new CCRotateBy(0.3f, -1f));
                                        }, 1f);
                                        // Advance step, 0.4 seconds after parking starts.
                                        // finishDelay pushes the final step back by 1.5 seconds
                                        // when a locked card has to move in.
                                        ScheduleOnce(next =>
                                        {
                                            float finishDelay = 0f;
                                            if (lockedSprites.Count > 0)
                                            {
                                                finishDelay = 1.5f;
                                                // Each locked card after the first takes its
                                                // predecessor's slot, captured before anything
                                                // moves. With three locked cards, card 0 moves into
                                                // the freed slot in 0.3 seconds. Then card 1 goes to
                                                // card 0's old slot in 0.4 seconds and card 2 to
                                                // card 1's in 0.8 seconds.
                                                var points = new CCPoint[lockedSprites.Count - 1];
                                                for (int p = 0; p < lockedSprites.Count - 1; p++)
                                                {
                                                    points[p] = lockedSprites[p].Position;
                                                }
                                                lockedSprites[0].RunAction(new CCMoveTo(0.3f, oldPos));
                                                RutzAudio.TuneUp.Play();
                                                ScheduleOnce(moveRest =>
                                                {
                                                    for (int l = 1; l < lockedSprites.Count; l++)
                                                    {
                                                        lockedSprites[l].RunAction(new CCMoveTo(l * 0.4f, points[l - 1]));
                                                    }
                                                }, 0.3f);
                                                // The new card's shine, its child 1 gear and its
                                                // child 2 are captured now for the delayed steps
                                                // below.
                                                var shine = new CCSprite(ResourseManager.Images.LevelObjects.BigBallShine_xnb) {Opacity = 255};
                                                var mainGear = lockedSprites[0].Children[1];
                                                var trail = lockedSprites[0].Children[2];
                                                // Child 0 of the new card falls 400 units, 1.1
                                                // seconds after the advance.
                                                ScheduleOnce(drop =>
                                                {
                                                    lockedSprites[0].Children[0].RunAction(new CCEaseExponentialIn(new CCMoveBy(0.7f, new CCPoint(0, -400))));
                                                }, 1.1f);
                                                // One second after the advance, isSkiped is set, so
                                                // SkipAnimation no longer acts. The gear and child 2
                                                // grow to full size, and the gear rocks -15 and +15
                                                // degrees before spinning at the unshared
                                                // roatateSpeed period.
                                                ScheduleOnce(tune =>
                                                {
                                                    RutzAudio.TuneUp.Play();
                                                    isSkiped = true;
                                                    mainGear.RunAction(new CCEaseExponentialOut(new CCScaleTo(0.1f, 1f)));
                                                    trail.RunAction(new CCEaseExponentialOut(new CCScaleTo(0.1f, 1f)));
                                                    mainGear.RunAction(new CCSequence(new CCRotateBy(0.2f, -15), new CCRotateBy(0.4f, 15),
                                                                                      new CCRepeatForever(new CCRotateBy(roatateSpeed, 360))));
                                                    // After another 1.5 seconds the new card gets its
                                                    // text. The row variables and index captured by the
                                                    // enclosing lambdas are reassigned to the new labels
                                                    // and to the last trial, this time without updIndex.
                                                    ScheduleOnce(text =>
                                                    {
                                                        _com_line1 = new CCLabelTtf(_level.Achive.TitleOfTrialByIndex(_level.Achive.indexOfLastTrial()), "Akashi-25", 36f)
                                                                 {
                                                                     AnchorPoint = CCPoint.AnchorMiddle,
                                                                     Position = new CCPoint(0, 20),
                                                                     Scale = .5f,
                                                                     Color = CCColor3B.White
                                                                 };
                                                        _com_line2 = new CCLabelTtf(_level.Achive.SecondLineOfTrialByIndex(_level.Achive.indexOfLastTrial()),
                                                                                    "Akashi-25", 40f)
                                                                 {
                                                                     AnchorPoint = CCPoint.AnchorMiddle,
                                                                     Position = new CCPoint(0, 0),
                                                                     Scale = .5f,
                                                                     Color = CCColor3B.White
                                                                 };
                                                        _com_lineResult = new CCLabelTtf("Result:","Akashi-25", 25f)
                                                                        {
                                                                            AnchorPoint = CCPoint.AnchorMiddle,
                                                                            Position = new CCPoint(0,-20),
                                                                            Scale = .5f,
                                                                            Color = new CCColor3B(142,216,248)
                                                                        };
                                                        _com_line3 = new CCLabelTtf("--",
                                                                                        "Akashi-25", 25f)
                                                                 {
                                                                     AnchorPoint = CCPoint.AnchorMiddle,
                                                                     Position = new CCPoint(0, -40),
                                                                     Scale = .5f,
                                                                     Color = new CCColor3B(142, 216, 248)
                                                                 };
                                                        shine.RunAction(new CCScaleTo(0.01f, 5.5f));
                                                        index = _level.Achive.indexOfLastTrial();
                                                        _com_line1.Opacity = 0;
                                                        _com_line2.Opacity = 0;
                                                        _com_line3.Opacity = 0;
                                                        _com_lineResult.Opacity = 0;
                                                        _com_line1.RunAction(new CCFadeIn(fadeInDelay));
                                                        _com_line2.RunAction(new CCFadeIn(fadeInDelay));
                                                        _com_line3.RunAction(new CCFadeIn(fadeInDelay));
                                                        _com_lineResult.RunAction(new CCFadeIn(fadeInDelay));
                                                        lockedSprites[0].AddChild(_com_line1);
                                                        lockedSprites[0].AddChild(_com_line2);
                                                        lockedSprites[0].AddChild(_com_line3);
                                                        lockedSprites[0].AddChild(_com_lineResult);
                                                        // The shine goes in at z-order -1, behind the gear
                                                        // and the text.
                                                        lockedSprites[0].AddChild(shine,-1);
                                                        // Same summary and TakeStuff variants as for the
                                                        // played card, except that the dots are attached
                                                        // right away.
                                                        if (index == 3 || index == 4)
                                                        {
                                                            string[] titles = new string[3];
                                                            
                                                            for (int t = 0; t < _level.Achive.TrialList.Count; t++)
                                                            {
                                                                titles[t] = _level.Achive.TitleOfTrialByIndex(t);
                                                            }
                                                            _com_line1.Position = new CCPoint(0,35);
                                                            _com_line2.Text = titles[0];
                                                            _com_line3.Text = titles[2];
                                                            _com_lineResult.Text = titles[1];
                                                            _com_line2.Color =
                                                           _com_line3.Color = _com_lineResult.Color = CCColor3B.White;
                                                            _com_line2.AnchorPoint =
                                                            _com_line3.AnchorPoint = _com_lineResult.AnchorPoint = CCPoint.AnchorMiddleLeft;
                                                            _com_line2.PositionX -= 45;
                                                            _com_line3.PositionX -= 45;
                                                            _com_lineResult.PositionX -= 45;
                                                            _com_line2.PositionY+= 10;
                                                            _com_line3.PositionY+= 10;
                                                            _com_lineResult.PositionY+= 10;
                                                            _com_line2.ScaleX-=0.1f;
                                                            _com_line3.ScaleX-=0.1f;
                                                            _com_lineResult.ScaleX-=0.1f;
                                                            _com_line2.ScaleY-=0.1f;
                                                            _com_line3.ScaleY-=0.1f;
                                                            _com_lineResult.ScaleY-=0.1f;
                                                            circles = new CCDrawNode[3];
                                                            for (int c = 0; c < circles.Length; c++)
                                                            {
                                                                circles[c] = new CCDrawNode();
                                                                circles[c].DrawSolidCircle(CCPoint.Zero, 3, CCColor4B.White);
                                                                lockedSprites[0].AddChild(circles[c]);
                                                            }
                                                            circles[0].Position = _com_line2.Position + new CCPoint(90,0);
                                                            circles[1].Position = _com_line3.Position + new CCPoint(90,0);
                                                            circles[2].Position = _com_lineResult.Position + new CCPoint(90,0);
                                                        }
                                                        else if (_level.Achive.TrialList[_level.Achive.indexOfLastTrial()] is TakeStuff)
                                                        {
                                                            _com_line2.Text = "";
                                                            _com_line3.Text = "";
                                                            _com_lineResult.Text = "";
                                                        }
                                                    }, 1.5f);
                                                }, 1f);
                                            }
                                            // Final step. Each completed done card is recolored
                                            // and recounted, staggered by half a second per
                                            // completed card: with trials 0 and 2 completed and 1
                                            // not, they start after 1.0 and 1.5 seconds.
                                            ScheduleOnce(finish =>
                                            {
                                                int shown = 0;
                                                for (int d = 0; d < doneSprites.Count; d++)
                                                {
                                                    if (_level.Achive.isTrialCompleated(d))
                                                    {
                                                        // u copies d because the lambda runs after the loop
                                                        // has moved on.
                                                        var u = d;
                                                        ScheduleOnce(tint =>
                                                        {
                                                            doneSprites[u].Children[4].RunAction(new CCTintTo(0.2f, 0, 192, 243));
                                                            doneSprites[u].Children[5].RunAction(new CCTintTo(0.2f, 0, 192, 243));
                                                            RutzAudio.ModSoundPlay(false);
                                                            // Numeric trials count child 5 up from 0 to
                                                            // ThirdLine(); the others tint child 2 instead.
                                                            if (u < 3 && !(_level.Achive.TrialList[u] is TakeStuff))
                                                            {
                                                                var animator = new LabelAnimator(doneSprites[u].Children[5] as CCLabelTtf, 0,
                                                                                                 _level.Achive.TrialList[u].ThirdLine(), 1f);
                                                                animator.Run();
                                                                AddChild(animator);
                                                            }
                                                            else
                                                            {
                                                                doneSprites[u].Children[2].RunAction(new CCTintTo(0.2f, 0, 192, 243));
                                                            }
                                                        }, 1f + 0.5f * shown);
                                                        shown++;
                                                    }
                                                }
                                                // The buttons become usable: the menu is added, and
                                                // icon sprites go over Retry, Menu and Sound at
                                                // z-order 1, with the sound icon chosen by the
                                                // current Mute state.
                                                AddChild(menu);
                                                AddChild(new CCSprite("images/LevelResult/Replay"){Position=Retry.Position},1);
                                                AddChild(new CCSprite("images/LevelResult/MenuButton"){Position=Menu.Position},1);
                                                sound=new CCSprite();
                                                if (!AudioManager.AudioManager.DefaultManager.Mute)
                                                {
                                                    sound = new CCSprite("images/LevelResult/MenuSoundOn") { Position = Sound.Position};
                                                }
                                                else
                                                {
                                                    sound = new CCSprite("images/LevelResult/MenuSoundOff") { Position = Sound.Position };
                                                }
                                                AddChild(sound, 1);
                                            }, 2f + finishDelay);
                                        }, 0.4f);
                                    }, 1f);
                                    #endregion
                                }, 1f);
                            }, 0f);
                        }
                        else
                        {
                            // Failure: the currency display goes back to the stored Boolatin
                            // value, any reward sprite is hidden, skipping is disabled and the
                            // card darkens.
                            ScheduleOnce(fail =>
                            {
                                RutzAudio.FailAch.Play();
                                bullatinsLabel.Tag = GlobalGameSettings.currentSettings.Boolatin;
                                bullatinsLabel.Text = GlobalGameSettings.currentSettings.Boolatin.ToString();
                                if (bulatin_plus_1 != null)
                                {
                                    bulatin_plus_1.Visible = false;
                                }
                                isSkiped = true;
                                compleatedSprites[0].Children[2].StopAllActions();
                                // Through CCSpawn, child 1 tints to black within 0.43 seconds,
                                // fades to opacity 150 over 1.3 seconds and scales toward 3.2 over
                                // two seconds, all at once.
                                compleatedSprites[0].Children[1].RunAction(new CCSpawn(new CCTintTo(0.4333333f, 0, 0, 0),
                                                                                       new CCFadeTo(1.3f, 150),
                                                                                       new CCScaleTo(2f, 3.2f)));
                                _com_line1.RunAction(new CCTintTo(0.4333333f, CCColor3B.DarkGray.R, CCColor3B.DarkGray.G, CCColor3B.DarkGray.B));
                                _com_line2.RunAction(new CCTintTo(0.4333333f, CCColor3B.DarkGray.R, CCColor3B.DarkGray.G, CCColor3B.DarkGray.B));
                                _com_line3.RunAction(new CCTintTo(0.4333333f, CCColor3B.DarkGray.R, CCColor3B.DarkGray.G, CCColor3B.DarkGray.B));
                                _com_lineResult.RunAction(new CCTintTo(0.4333333f, CCColor3B.DarkGray.R, CCColor3B.DarkGray.G, CCColor3B.DarkGray.B));
                                if (index > 2)
                                {
                                    foreach (var circle in circles)
                                    {
                                        circle.Clear();
                                        circle.DrawSolidCircle(CCPoint.Zero, 3, new CCColor4B(82, 128, 149));
                                    }
                                }
                                // The buttons appear 1.5 seconds after the failure visuals, laid
                                // out as in the success path.
                                ScheduleOnce(menuShow =>
                                {
                                    AddChild(menu);
                                    AddChild(new CCSprite("images/LevelResult/Replay"){Position=Retry.Position},1);
                                    AddChild(new CCSprite("images/LevelResult/MenuButton"){Position=Menu.Position},1);
                                    sound=new CCSprite();
                                    if (!AudioManager.AudioManager.DefaultManager.Mute)
                                    {
                                        sound = new CCSprite("images/LevelResult/MenuSoundOn") { Position = Sound.Position};
                                    }
                                    else
                                    {
                                        sound = new CCSprite("images/LevelResult/MenuSoundOff") { Position = Sound.Position };
                                    }
                                    AddChild(sound, 1);
                                }, 1.5f);
                            }, 1f);
                        }
                    }, fadeInDelay + delayBeforeScoresCommint);
                }, delayBeforeLightsOn);
            }, startDelay);
            #endregion
        }
		/// <summary>
		/// Stops the two sounds that the timelines start looping, so they end when the layer leaves
		/// the scene; base.OnExit runs first.
		/// </summary>
		public override void OnExit ()
        {
            base.OnExit ();
            RutzAudio.GearLoop.Stop ();
            RutzAudio.Mech_Loop_2.Stop ();
        }
		/// <summary>
		/// Jumps the running timeline to its end. It stops actions, unschedules every pending
		/// callback, shows the buttons, and rebuilds the cards' final layout from _level.Achive and
		/// the fields instead of from the half-finished animation. isTrialCompleated chooses the
		/// parked card with the next locked card lit; otherwise isFirstTime chooses white text and
		/// a spinning gear over dark gray.
		/// </summary>
		public void SkipAnimation()
		{
			if (!isSkiped&&_level.Achive!=null) 
			{
               
				isSkiped=true;
				TrialsNode.StopAllActions ();
				TrialsNode.Position = CCPoint.Zero;
				gear1.StopAllActions ();
				gear2.StopAllActions ();
				shareNode.StopAllActions ();
				shareNode.Position = CCPoint.Zero;
				// Shared spin period for the layout of a card that was not completed. The
				// completed branch switches it to roatateSpeed / (doneSprites.Count + 3), the same
				// period TrialsAnimationRun uses, since its moving list holds the done cards plus
				// 5 sprites.
				float speed = roatateSpeed / (doneSprites.Count + 2);
				// The buttons are added here because the pending step that would have added them
				// is cancelled below.
				AddChild(menu);
                AddChild(new CCSprite("images/LevelResult/Replay"){Position=Retry.Position},1);
                AddChild(new CCSprite("images/LevelResult/MenuButton"){Position=Menu.Position},1);
				sound=new CCSprite();
                if (!AudioManager.AudioManager.DefaultManager.Mute)
                {
                    sound = new CCSprite("images/LevelResult/MenuSoundOn") { Position = Sound.Position};
                }
                else
                {
                    sound = new CCSprite("images/LevelResult/MenuSoundOff") { Position = Sound.Position };
                }
                AddChild(sound, 1);
				// The currency that the commit step shows, when the skip came before it.
				if (!isFirstTime && bullatinsLabel.Parent == null)
				{
					bullatinsLabel.Text = GlobalGameSettings.currentSettings.Boolatin.ToString();
					AddChild(bullatinsLabel);
					AddChild(crystile);
				}
				// Cancels every ScheduleOnce callback still pending from the timeline, and
				// animLabelScheduler too if it is counting.
				UnscheduleAll ();
                // Here doneSprites, compleatedNowSprites and lockedSprites are the fields. Every
                // action on every child of every card is stopped, whichever step the timeline had
                // reached.
                foreach (var sprite in doneSprites)
                {
                    foreach (var item in sprite.Children)
                    {
                        item.StopAllActions();
                    }
                }

                foreach (var sprite in compleatedNowSprites)
                {
                    foreach (var item in sprite.Children)
                    {
                        item.StopAllActions();
                    }
                }
				foreach (var sprite in lockedSprites)
				{
					foreach (var item in sprite.Children)
					{
						item.StopAllActions();
					}
				}
                #region нормальный вид
                // Done cards get full opacity on children 2 to 5 in case their fade-in never ran.
                // Completed trials get the deeper blue on children 4 and 5, and summary or
                // TakeStuff trials also on child 2.
                for (int i = 0; i < doneSprites.Count; i++)
                {
                    doneSprites[i].Children[2].Opacity = 255;
                    doneSprites[i].Children[3].Opacity = 255;
                    doneSprites[i].Children[4].Opacity = 255;
                    doneSprites[i].Children[5].Opacity = 255;
                    if (_level.Achive.isTrialCompleated(i))
                    {
                        doneSprites[i].Children[4].Color = new CCColor3B(0, 192, 243);
                        doneSprites[i].Children[5].Color = new CCColor3B(0, 192, 243);
                        if (i >= 3 || _level.Achive.TrialList[i] is TakeStuff)
                        {
                            doneSprites[i].Children[2].Color = new CCColor3B(0, 192, 243);
                    
                        }
                    }
                }
                #endregion
                // The card's trial is indexOfLastTrial() minus this value, 1 when
                // isTrialCompleated and 0 otherwise. With indexOfLastTrial() at 2 and the trial
                // completed, the card shows trial 1.
                int isLastComleted=0;
                if (isTrialCompleated)
                {
					isLastComleted=1;
                }

				var _com_line1 = new CCLabelTtf(_level.Achive.TitleOfTrialByIndex(_level.Achive.indexOfLastTrial()), "Akashi-25", 36f)
				{
						AnchorPoint = CCPoint.AnchorMiddle,
						Position = new CCPoint(0, 20),
						Scale = .5f,
						Color = CCColor3B.White
				};
				var _com_line2 = new CCLabelTtf(_level.Achive.SecondLineOfTrialByIndex(_level.Achive.indexOfLastTrial()),
												"Akashi-25", 40f)
				{
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = new CCPoint(0, 0),
					Scale = .5f,
					Color = CCColor3B.White
				};
				var _com_lineResult = new CCLabelTtf("Result:","Akashi-25", 25f)
												{
													AnchorPoint = CCPoint.AnchorMiddle,
													Position = new CCPoint(0,-20),
													Scale = .5f,
													Color = new CCColor3B(142,216,248)
												};
				var _com_line3 = new CCLabelTtf("--",
												"Akashi-25", 25f)
				{
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = new CCPoint(0, -40),
					Scale = .5f,
					Color = new CCColor3B(142, 216, 248)
				};
                // The result row uses ThirdLineOfTrialByIndex by default and ReturnCurrentResult()
                // for trials 0 to 2.
                string resultLine = _level.Achive.ThirdLineOfTrialByIndex(_level.Achive.indexOfLastTrial()-isLastComleted)+"";
                if (_level.Achive.indexOfLastTrial() - isLastComleted < 3)
                {
                    resultLine = _level.Achive.TrialList[_level.Achive.indexOfLastTrial() - isLastComleted].ReturnCurrentResult()+"";
                }
                // The order is title, second line, result, caption, matching children 3 to 6 as
                // laid out just below.
                string[] lines = new string[]{_level.Achive.TitleOfTrialByIndex(_level.Achive.indexOfLastTrial()-isLastComleted)+"",_level.Achive.SecondLineOfTrialByIndex(_level.Achive.indexOfLastTrial()-isLastComleted)+"",
                    resultLine,"Result:"};
                // Fewer than four children means the skip came before the lights-on step attached
                // the rows, so four rows are created here, all at (0, -40) until positioned.
                if (compleatedNowSprites[0].Children.Count<4)
                {
					for (int i = 0; i < 4; i++)
					{
						compleatedNowSprites[0].AddChild(new CCLabelTtf(lines[i],
							"Akashi-25", 25f)
					{
						AnchorPoint = CCPoint.AnchorMiddle,
						Position = new CCPoint(0, -40),
						Scale = .5f,
						Color = new CCColor3B(0, 192, 243)
					});
					}
                }
				
				// Standard row positions: title at y 20, second line at 0, result at -40, caption
				// at -20.
				compleatedNowSprites[0].Children[3].Position = new CCPoint (0, 20);
				compleatedNowSprites[0].Children[4].Position = new CCPoint (0, 0);
				compleatedNowSprites[0].Children[5].Position = new CCPoint (0, -40);
				compleatedNowSprites[0].Children[6].Position = new CCPoint (0, -20);

                    // Completed: the card looks as it does after the shrink and park steps. Its
                    // rows are at 0.7 × compleatedTrialScale in the deeper blue, child 1 is at
                    // scale 0, and children 0 and 2 are at 0.65.
                    if (isTrialCompleated)
                    {
						compleatedNowSprites[0].Children [3].Position = new CCPoint (0, 20*compleatedTrialScale);
						compleatedNowSprites[0].Children [3].Scale = .7f*compleatedTrialScale;
						compleatedNowSprites[0].Children [3].Color = new CCColor3B (0, 192, 243);
						compleatedNowSprites[0].Children [3].Opacity = 255;
						compleatedNowSprites[0].Children [4].Position = new CCPoint (0, 0*compleatedTrialScale);
						compleatedNowSprites[0].Children [4].Scale = .7f*compleatedTrialScale;
						compleatedNowSprites[0].Children [4].Color = new CCColor3B (0, 192, 243);
						compleatedNowSprites[0].Children [4].Opacity = 255;
						compleatedNowSprites[0].Children [5].Position = new CCPoint (0, -40*compleatedTrialScale);
						compleatedNowSprites[0].Children [5].Scale = .7f*compleatedTrialScale;
						compleatedNowSprites[0].Children [5].Color = new CCColor3B (0, 192, 243);
						compleatedNowSprites[0].Children [5].Opacity = 255;
						compleatedNowSprites[0].Children [6].Position = new CCPoint (0, -20*compleatedTrialScale);
						compleatedNowSprites[0].Children [6].Scale = .7f*compleatedTrialScale;
						compleatedNowSprites[0].Children [6].Color = new CCColor3B (0, 192, 243);
						compleatedNowSprites[0].Children [6].Opacity = 255;
						compleatedNowSprites [0].Children [1].Scale = 0f;
						compleatedNowSprites [0].Children [0].Scale = .65f;
						compleatedNowSprites [0].Children [2].Scale = .65f;
                        speed = roatateSpeed / (doneSprites.Count + 3);
                                    // playedIndex is the card's trial; summary and TakeStuff
                                    // trials keep only the centered title.
                                    var playedIndex = _level.Achive.indexOfLastTrial()-1;
                                    if (playedIndex>2)
                                    {
                                        compleatedNowSprites[0].Children[3].StopAllActions();
		                                compleatedNowSprites[0].Children[3].Position = CCPoint.Zero;
		                                compleatedNowSprites[0].Children[4].Visible = false;
		                                compleatedNowSprites[0].Children[5].Visible = false;
		                                compleatedNowSprites[0].Children[6].Visible = false;
                                        // Children 7 to 9 exist only when dots were attached; the
                                        // catch lets the step continue when they were not.
                                        try
                                        {
			                                compleatedNowSprites[0].Children[7].Visible = false;
			                                compleatedNowSprites[0].Children[8].Visible = false;
			                                compleatedNowSprites[0].Children[9].Visible = false;
                                        }
                                        catch{}
                                    }
                                    else if (_level.Achive.TrialList[playedIndex] is TakeStuff)
                                    {
                                    compleatedNowSprites[0].Children[3].StopAllActions();
		                            compleatedNowSprites[0].Children[3].Position = CCPoint.Zero;
		                            compleatedNowSprites[0].Children[4].Visible = false;
		                            compleatedNowSprites[0].Children[5].Visible = false;
		                            compleatedNowSprites[0].Children[6].Visible = false;
                                    }
                                // Gear alignment follows the park step, except that with no done
                                // cards gear1 is reset to zero rotation and the offset is 13
                                // rather than 25.
                                if (doneSprites.Count > 0)
                                {
                                    CCSprite alignByGear = gear1;
                                    if(doneSprites.Count>1)
                                    {
                                        alignByGear = doneSprites[doneSprites.Count - 2].Children[1] as CCSprite;
                                    }
                                    compleatedNowSprites[0].Children[2].RotationX = alignByGear.RotationX;
                                    compleatedNowSprites[0].Children[2].RotationY = alignByGear.RotationY;
                                }
                                else
                                {
                                    gear1.RotationY = 0f;
                                    gear1.RotationX = 0f;
                                compleatedNowSprites[0].Children[2].RotationX = gear1.RotationY+13;
                                compleatedNowSprites[0].Children[2].RotationY = gear1.RotationY+13;
                                }
					// Places the card directly at its parked position.
					compleatedNowSprites [0].Position = new CCPoint (StopPosition, 270);
						compleatedNowSprites [0].StopAllActions ();
						compleatedNowSprites [0].Children [2].RunAction (new CCRepeatForever (new CCRotateBy (speed, (compleatedNowSprites [0].Children [2].Tag) * 360F)));
                        // The first locked card is rebuilt as the newly unlocked card: its
                        // children are removed, and a shine and a black spinning gear are added.
                        // It sits at x 400, or 530 with more than two done cards.
                        if(lockedSprites.Count>0)
                        {
						lockedSprites [0].RemoveAllChildren (false);
						lockedSprites [0].PositionX = 400f;
						lockedSprites [0].StopAllActions ();
						var shine_n = new CCSprite (ResourseManager.Images.LevelObjects.BigBallShine_xnb, null) {
							Opacity = 255
						};
						var main_gear_n = new CCSprite (ResourseManager.Images.TrialsAnimation.Gear2_png, null) {
                                        Color = CCColor3B.Black
						};
						main_gear_n.RunAction (new CCRepeatForever (new CCRotateBy (roatateSpeed, 360)));
						lockedSprites [0].AddChild (shine_n);
						lockedSprites [0].AddChild (main_gear_n);
						if (doneSprites.Count > 2) {
							lockedSprites [0].PositionX += 130;
						}
						// The remaining locked cards line up to its right at first.X + W/2 + (i·W
						// + 20)·compleatedTrialScale, where W is the pixel width of this card's
						// gear texture. With first.X 400, W 100 and scale 0.65, card 1 lands at
						// 528 and card 2 at 593.
						for (int i = 1; i < lockedSprites.Count; i++) {
							lockedSprites [i].PositionX = lockedSprites [0].PositionX + (compleatedNowSprites [0].Children [2] as CCSprite).Texture.ContentSizeInPixels.Width / 2 + (i * (compleatedNowSprites [0].Children [2] as CCSprite).Texture.ContentSizeInPixels.Width + 20)* compleatedTrialScale ;
							lockedSprites [i].StopAllActions ();
						}
						shine_n.Scale = 5.5f;
					         // The new card's rows show the last trial's text at full opacity,
					         // with the same summary and TakeStuff variants as in the timeline.
					         var _index = _level.Achive.indexOfLastTrial();
						          _com_line1.Opacity = 255;
						          _com_line2.Opacity = 255;
						         _com_line3.Opacity = 255;
						         _com_lineResult.Opacity = 255;
						lockedSprites [0].AddChild (_com_line1);
						lockedSprites [0].AddChild (_com_line2);
						lockedSprites [0].AddChild (_com_line3);
						lockedSprites [0].AddChild (_com_lineResult);
						lockedSprites [0].AddChild (shine_n, -1);
						if (_index == 3 ||
							 _index == 4) {
							string[] titles = new string[3];
							
							for (int i = 0; i < _level.Achive.TrialList.Count; i++) {
								titles [i] = _level.Achive.TitleOfTrialByIndex (i);
							}
							_com_line1.Position = new CCPoint (0, 35);
							_com_line2.Text = titles [0];
							_com_line3.Text = titles [2];
							_com_lineResult.Text = titles [1];
							_com_line2.Color =
								_com_line3.Color = _com_lineResult.Color = CCColor3B.White;
							_com_line2.AnchorPoint =
								_com_line3.AnchorPoint = _com_lineResult.AnchorPoint = CCPoint.AnchorMiddleLeft;
							_com_line2.PositionX -= 45;
							_com_line3.PositionX -= 45;
							_com_lineResult.PositionX -= 45;
                                _com_line2.PositionY+= 10;
                                _com_line3.PositionY+= 10;
                                _com_lineResult.PositionY+= 10;
                                _com_line2.ScaleX-=0.1f;
                                _com_line3.ScaleX-=0.1f;
                                _com_lineResult.ScaleX-=0.1f;
                                _com_line2.ScaleY-=0.1f;
                                _com_line3.ScaleY-=0.1f;
                                _com_lineResult.ScaleY-=0.1f;
							
							circles = new CCDrawNode[3];
                            for (int i = 0; i < circles.Length; i++)
                            {
                                circles[i] = new CCDrawNode();
                             circles[i].DrawSolidCircle(CCPoint.Zero, 3, CCColor4B.White);
                                lockedSprites[0].AddChild(circles[i]);
                            }
                            circles[0].Position = _com_line2.Position + new CCPoint(90,0);
                                circles[1].Position = _com_line3.Position + new CCPoint(90,0);
                                circles[2].Position = _com_lineResult.Position + new CCPoint(90,0);
							
						} else if (_level.Achive.TrialList [_level.Achive.indexOfLastTrial ()] is TakeStuff) {
							_com_line2.Text = "";
							_com_line3.Text = "";
							_com_lineResult.Text = "";
						}
					}
                    }
                    else
                    {
				// Not completed: the card stays near the middle at x 400, or 530 with more than
				// three done cards.
				compleatedNowSprites[0].StopAllActions ();
				compleatedNowSprites [0].PositionX = 400f;
                var compeatedIndex = _level.Achive.indexOfLastTrial();
                if (doneSprites.Count > 3)
                {
                    compleatedNowSprites[0].PositionX += 130;
                }
                for (int i = 0; i < lockedSprites.Count; i++ )
				{

                    lockedSprites[i].StopAllActions();

                    // Locked card i goes to 150 + card.X + W/2 + (i·W + 20)·compleatedTrialScale.
                    // With card.X 400, W 100 and scale 0.65, card 0 lands at 613.
                    lockedSprites[i].PositionX = 150+compleatedNowSprites[0].PositionX + (compleatedNowSprites[0].Children[2] as CCSprite).Texture.ContentSizeInPixels.Width / 2 + (i * (compleatedNowSprites[0].Children[2] as CCSprite).Texture.ContentSizeInPixels.Width + 20) * compleatedTrialScale;
				}
                // A first-time card shows the placeholder instead of a result.
                if (isFirstTime)
                {
                    (compleatedNowSprites[0].Children[5] as CCLabelTtf).Text = "--";
                }
              // Summary layout applied directly to children 4 to 6; the dots are white on a
              // first-time card and gray otherwise.
              if (compeatedIndex == 3 ||
                    compeatedIndex == 4)
                {
                    string[] titles = new string[3];
                    
                    for (int i = 0; i < _level.Achive.TrialList.Count; i++)
                    {
                        titles[i] = _level.Achive.TitleOfTrialByIndex(i);
                    }
					compleatedNowSprites [0].Children [3].Position = new CCPoint (0, 35);
                    (compleatedNowSprites[0].Children[4] as CCLabelTtf).Text = titles[0];
                    (compleatedNowSprites[0].Children[6] as CCLabelTtf).Text = titles[2];
                    (compleatedNowSprites[0].Children[5] as CCLabelTtf).Text = titles[1];
					compleatedNowSprites [0].Children [4].AnchorPoint = 
									CCPoint.AnchorMiddleLeft;
					compleatedNowSprites [0].Children [5].AnchorPoint = 
									CCPoint.AnchorMiddleLeft;
					compleatedNowSprites [0].Children [6].AnchorPoint = 
									CCPoint.AnchorMiddleLeft;
					compleatedNowSprites [0].Children [4].PositionX -= 45;
					compleatedNowSprites [0].Children [5].PositionX -= 45;
					compleatedNowSprites [0].Children [6].PositionX -= 45;
					compleatedNowSprites [0].Children [4].PositionY += 10;
					compleatedNowSprites [0].Children [5].PositionY += 10;
					compleatedNowSprites [0].Children [6].PositionY += 10;
					compleatedNowSprites [0].Children [4].ScaleX -= 0.1f;
					compleatedNowSprites [0].Children [5].ScaleX -= 0.1f;
					compleatedNowSprites [0].Children [6].ScaleX -= 0.1f;
					compleatedNowSprites [0].Children [4].ScaleY -= 0.1f;
					compleatedNowSprites [0].Children [5].ScaleY -= 0.1f;
					compleatedNowSprites [0].Children [6].ScaleY -= 0.1f;
                    circles = new CCDrawNode[3];
                    for (int i = 0; i < circles.Length; i++)
                    {
                        circles[i] = new CCDrawNode();
                        if (isFirstTime)
                        {
                            circles[i].DrawSolidCircle(CCPoint.Zero, 3, CCColor4B.White);
                        }
                        else
                        {
                            circles[i].DrawSolidCircle(CCPoint.Zero, 3, CCColor4B.Gray);
                        }
                    }
					circles [0].Position = compleatedNowSprites [0].Children [4].Position + new CCPoint (90, 0);
					circles [1].Position = compleatedNowSprites [0].Children [5].Position + new CCPoint (90, 0);
					circles [2].Position = compleatedNowSprites [0].Children [6].Position + new CCPoint (90, 0);
                    compleatedNowSprites[0].AddChild(circles[0]);
                    compleatedNowSprites[0].AddChild(circles[1]);
                    compleatedNowSprites[0].AddChild(circles[2]);
                }
                else if (_level.Achive.TrialList[compeatedIndex] is TakeStuff)
                {
					(compleatedNowSprites [0].Children [4] as 
									CCLabelTtf).Text = "";
					(compleatedNowSprites [0].Children [5] as 
									CCLabelTtf).Text = "";
					(compleatedNowSprites [0].Children [6] as 
									CCLabelTtf).Text = "";
                                  
                }
                                  // The rows use the same dark gray as the failure path, or white
                                  // on a first-time card.
                                  var color = CCColor3B.DarkGray;
                                  if (isFirstTime)
                                  {
                                      color = CCColor3B.White;
                                  }
                                compleatedNowSprites[0].Children[3].Color = color;
                                compleatedNowSprites[0].Children[4].Color = color;
                                compleatedNowSprites[0].Children[5].Color = color;
                                compleatedNowSprites[0].Children[6].Color = color;
                                compleatedNowSprites[0].Children[3].Opacity = 255;
                                compleatedNowSprites[0].Children[4].Opacity = 255;
                                compleatedNowSprites[0].Children[5].Opacity = 255;
                                compleatedNowSprites[0].Children[6].Opacity = 255;
                                // Only a first-time card's gear spins, at the unshared
                                // roatateSpeed period.
                                if (isFirstTime)
                                {
                                      compleatedNowSprites[0].Children[2].RunAction(new CCRepeatForever(new CCRotateBy(roatateSpeed, 360)));
                                }
                    }

                // The rail gears restart at the chosen speed, and the share node, already snapped
                // to the origin, resumes its wobble.
                foreach (var sprite in doneSprites)
                {
                    sprite.Children[1].RunAction(new CCRepeatForever(new CCRotateBy(speed, sprite.Children[1].Tag*360)));
                }
                gear1.RunAction(new CCRepeatForever(new CCRotateBy(speed, gear1.Tag*360)));
                gear2.RunAction(new CCRepeatForever(new CCRotateBy(speed, gear2.Tag * 360)));
                shareNode.RepeatForever(new CCRotateBy(0.3f,1),new CCRotateBy(0.3f,-1));
            
				
			}
		}
		/// <summary>
		/// Timeline that shows only the locked cards. The rail slides up, the locked cards slide in
		/// from the right, and the first one drops its child 0, lights its gear and gets the last
		/// trial's text. The buttons appear half a second in, and isSkiped is set once the first
		/// card lights up.
		/// </summary>
		public void FirstTimeAnimation()
		{
			float delay = 1.5f;
			int i = 1;
			float fadeInDelay = .2f;
			TrialsNode.PositionY = -400;
			
			// Starting layout: the first locked card at (900, 270), and card i at 400 + 570 + i·(W
			// + 20)·compleatedTrialScale, where W is the width of the first card's gear texture.
			// With W 100 and scale 0.65, card 1 starts at 1048. Everything slides 500 units left,
			// so card 1 ends at 548 and the first card at 400.
			oldPosition = new CCPoint (400,270);
			for (i = 1; i < lockedSprites.Count; i++) 
			{
                lockedSprites[i].Position = oldPosition + new CCPoint(570 + i * ((lockedSprites[0].Children[1] as
                     CCSprite).Texture.ContentSizeInPixels.Width + 20)* compleatedTrialScale, 0);
            }
            lockedSprites[0].Position = oldPosition + new CCPoint(500, 0);
			TrialsNode.RunAction(new CCEaseExponentialOut( new CCMoveTo(delay,new CCPoint(0,0))));
            RutzAudio.GearLoop.Play(true);
            RutzAudio.Mech_Loop_2.Play(true, 0f, -0.05f, 0.1f);
            RutzAudio.Rail.Play();
			
			
            // Half a second in, the slides start, and in the same callback the buttons are added,
            // so the menu is usable while the cards still move.
            ScheduleOnce(item =>
            {
            if (lockedSprites.Count > 0)
            {
                RutzAudio.GearRightCenter.Play();
                lockedSprites[0].RunAction(new CCEaseExponentialOut(new CCMoveBy(2, new CCPoint(-500, 0))));
                // u copies i for the delayed lambda; i is reassigned later in this method, which
                // would change what the callbacks read.
                for (i = 1; i < lockedSprites.Count; i++ )
                {
                    var u = i;
                    ScheduleOnce(obj => lockedSprites[u].RunAction(new CCSequence(
                                                       new CCEaseExponentialOut(
                                                           new CCMoveBy(2, new CCPoint(-500, 0))))), 0.3f + u * 0.3f);
                   
                }
				var shine = new CCSprite(ResourseManager.Images.LevelObjects.BigBallShine_xnb) {Opacity = 255};
                var mainGear = lockedSprites[0].Children[1];
                var trail = lockedSprites[0].Children[2];
                // Child 0 of the first card falls 400 units, 1.6 seconds after the slides start.
                ScheduleOnce(obj =>
                    {
                        lockedSprites[0].Children[0].RunAction(new CCEaseExponentialIn(new CCMoveBy(0.7f, new CCPoint(0, -400))));
                    }, 1.6f);
                // 1.5 seconds after the slides start, skipping is disabled and the first card's
                // gear and child 2 grow to full size; a second later its text fades in over 0.2
                // seconds.
                ScheduleOnce(obj =>
                {
                    RutzAudio.TuneUp.Play();
                    isSkiped = true;
                    mainGear.RunAction(new CCEaseExponentialOut(new CCScaleTo(0.1f, 1f)));
                    trail.RunAction(new CCEaseExponentialOut(new CCScaleTo(0.1f, 1f)));
                    mainGear.RunAction(new CCSequence(new CCRotateBy(0.2f, -15), new CCRotateBy(0.4f, 15),
                                                          new CCRepeatForever(new CCRotateBy(roatateSpeed, 360))));
                    ScheduleOnce(obj3 =>
                    {
                    var _com_line1 = new CCLabelTtf(_level.Achive.TitleOfTrialByIndex(_level.Achive.indexOfLastTrial()), "Akashi-25", 36f)
                    {
                        AnchorPoint = CCPoint.AnchorMiddle,
                        Position = new CCPoint(0, 20),
                        Scale = .5f,
                        Color = CCColor3B.White
                    };
                    var _com_line2 = new CCLabelTtf(_level.Achive.SecondLineOfTrialByIndex(_level.Achive.indexOfLastTrial()),
                                                    "Akashi-25", 40f)
                    {
                        AnchorPoint = CCPoint.AnchorMiddle,
                        Position = new CCPoint(0, 0),
                        Scale = .5f,
                        Color = CCColor3B.White
                    };
                    var _com_lineResult = new CCLabelTtf("Result:","Akashi-25", 25f)
                    {
                        AnchorPoint = CCPoint.AnchorMiddle,
                        Position = new CCPoint(0,-20),
                        Scale = .5f,
                        Color = new CCColor3B(142,216,248)
                    };
                    var _com_line3 = new CCLabelTtf("--",
                                                    "Akashi-25", 25f)
                    {
                        AnchorPoint = CCPoint.AnchorMiddle,
                        Position = new CCPoint(0, -40),
                        Scale = .5f,
                        Color = new CCColor3B(142, 216, 248)
                    };
                    shine.RunAction(new CCScaleTo(0.01f, 5.5f));
                    var _index = _level.Achive.indexOfLastTrial();
                    _com_line1.Opacity = 0;
                    _com_line2.Opacity = 0;
                    _com_line3.Opacity = 0;
                    _com_lineResult.Opacity = 0;
                    _com_line1.RunAction(new CCFadeIn(fadeInDelay));
                    _com_line2.RunAction(new CCFadeIn(fadeInDelay));
                    _com_line3.RunAction(new CCFadeIn(fadeInDelay));
                    _com_lineResult.RunAction(new CCFadeIn(fadeInDelay));
                    lockedSprites[0].AddChild(_com_line1);
                    lockedSprites[0].AddChild(_com_line2);
                    lockedSprites[0].AddChild(_com_line3);
                    lockedSprites[0].AddChild(_com_lineResult);
                    lockedSprites[0].AddChild(shine,-1);
                    // Same summary layout as in TrialsAnimationRun, with the dots attached right
                    // away.
                    if (_index == 3 || _index == 4)
                    {
                        string[] strings = new string[3];
                        
                        for (i = 0; i < _level.Achive.TrialList.Count; i++)
                        {
                            strings[i] = _level.Achive.TitleOfTrialByIndex(i);
                        }
                        _com_line1.Position = new CCPoint(0,35);
                        _com_line2.Text = strings[0];
                        _com_line3.Text = strings[2];
                        _com_lineResult.Text = strings[1];
                        _com_line2.Color =
                        _com_line3.Color = _com_lineResult.Color = CCColor3B.White;
                        _com_line2.AnchorPoint =
                        _com_line3.AnchorPoint = _com_lineResult.AnchorPoint = CCPoint.AnchorMiddleLeft;
                        _com_line2.PositionX -= 45;
                        _com_line3.PositionX -= 45;
                        _com_lineResult.PositionX -= 45;
                        _com_line2.PositionY+= 10;
                        _com_line3.PositionY+= 10;
                        _com_lineResult.PositionY+= 10;
                        _com_line2.ScaleX-=0.1f;
                        _com_line3.ScaleX-=0.1f;
                        _com_lineResult.ScaleX-=0.1f;
                        _com_line2.ScaleY-=0.1f;
                        _com_line3.ScaleY-=0.1f;
                        _com_lineResult.ScaleY-=0.1f;
                        circles = new CCDrawNode[3];
                        for (i = 0; i < circles.Length; i++)
                        {
                            circles[i] = new CCDrawNode();
                            circles[i].DrawSolidCircle(CCPoint.Zero, 3, CCColor4B.White);
                            lockedSprites[0].AddChild(circles[i]);
                        }
                        circles[0].Position = _com_line2.Position + new CCPoint(90,0);
                        circles[1].Position = _com_line3.Position + new CCPoint(90,0);
                        circles[2].Position = _com_lineResult.Position + new CCPoint(90,0);
                        
                        }
                    else if (_level.Achive.TrialList[_level.Achive.indexOfLastTrial()] is TakeStuff)
                    {
                    _com_line2.Text = "";
                    _com_line3.Text = "";
                    _com_lineResult.Text = "";
                    }
                    }, 1f);
                }, 1.5f);
            }
                AddChild(menu);
                AddChild(new CCSprite("images/LevelResult/Replay"){Position=Retry.Position},1);
                AddChild(new CCSprite("images/LevelResult/MenuButton"){Position=Menu.Position},1);
                sound=new CCSprite();
                if (!AudioManager.AudioManager.DefaultManager.Mute)
                {
                    sound = new CCSprite("images/LevelResult/MenuSoundOn") { Position = Sound.Position};
                }
                else
                {
                    sound = new CCSprite("images/LevelResult/MenuSoundOff") { Position = Sound.Position };
                }
                AddChild(sound, 1);

            }, 0.5f);
		}
        
        #region Обработчики событий (меню запуска уровня)

        /// <summary>
        /// Обработчик кнопки выхода в меню выбора уровней
        /// </summary>
        private void ToLevelSelector_OnButtonTap(object sender)
	    {
	        // Logs the run as aborted with its time, stops music, quits the save zone, and puts a
	        // Loader on the parent at z-order 1 to reach the level selector. Parent must be set,
	        // so the layer has to be in a scene.
	        RutzAudio.ButtonPress.Play();
            MainPage.analyt.Level(_level.LevelTag.ToString(), _level._levelName, "AbortedAfter", null, _level.Statistics.currentTime);
            AudioManager.AudioManager.DefaultManager.StopAllMusic();
            zone.Quit(Window, false);
            Parent.AddChild(new Loader(WhereToGo.ToLevelSelector, 0), 1);
            Loader.AbortMusic();
	        System.GC.Collect();
	    }

	    /// <summary>
	    /// Quits the save zone, logs a replay for a waiting trial message, then replaces the scene
	    /// with this level rebuilt by LevelSelector.getLevelById.
	    /// </summary>
	    private void Retry_OnButtonTap(object sender)
        {
			zone.Quit(Window,false);
		

            // At -1 the message is logged once and the state goes back to 0 so it is not logged
            // again; 0 needs no log.
            switch (iscompleted)
            {
                case -1:
                    MainPage.analyt.Trial(_level.LevelTag, message + " replay");
                    iscompleted = 0;
                    message = "";
                break;
                case 0:
                break;
            }

            System.GC.Collect();
	        // The level is looked up by the same LevelTag, with isSpec: true.
	        Window.DefaultDirector.ReplaceScene(LevelSelector.getLevelById(_level.LevelTag, Window, isSpec:true));
        }
        #endregion
        /// <summary>
        /// Обработчик кнопки выключения звука
        /// </summary>
        private void Music_OnButtonTap(object sender)
        {
            // Swaps the icon: the old sprite is removed, and a new one for the opposite state is
            // created at Sound's position as Mute flips. Only switching sound off is logged.
            sound.RemoveFromParent(true);
            if (AudioManager.AudioManager.DefaultManager.Mute)
            {

                sound = new CCSprite("images/LevelResult/MenuSoundOn") { Position = Sound.Position};
                AudioManager.AudioManager.DefaultManager.Mute = false;
            }
            else
            {
                sound = new CCSprite("images/LevelResult/MenuSoundOff") { Position = Sound.Position};
                AudioManager.AudioManager.DefaultManager.Mute = true;

                MainPage.analyt.Level(_level.LevelTag.ToString(), _level._levelName, "SoundTurnedOff",null, 0);

            }
			// Settings are written after every toggle, and the new icon is then added at the
			// default z-order.
			GameSettings.WriteSettings(GlobalGameSettings.currentSettings);
            AddChild(sound);
        }
    }

}
