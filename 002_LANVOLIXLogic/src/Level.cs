/*
 * Runs one playable level as a CocosSharp layer. The level is built in order: the constructor
 * makes a zero-gravity Box2D world, the caller fills the skins, Balls, BorderList, LevelObjects,
 * SaveZone, Achive and LevelTag, and then calls AddAll. AddAll adds the nodes, reads the trials
 * into limits for line count, wall count, line length and time, and waits for a first touch that
 * starts play through StoryMode_OnButtonTap. After that, touches draw a line as DotsController
 * dots and feed Statistics, and OnStep moves physics bodies into node positions every frame. When
 * a ball reaches the save zone, isEndingAnimationRunning is set, which stops touches, physics and
 * collision checks. The static LetItGo, levelRunning and TrialTimer are shared by every Level
 * instance.
 */
using System;
using System.Collections.Generic;
using CocosSharp;
using LANVOLIX.Logic.StoryMode;
using LANVOLIX.Logic.Menu;
using System.Linq;
using LANVOLIX.Logic.Walls;
using LANVOLIX.Logic.Effects;
using Box2D.Dynamics;
using Box2D.Collision.Shapes;
using Box2D.Common;
using LANVOLIX.Logic.LevelObjects;
using LANVOLIX.Logic.AudioManager;

namespace LANVOLIX.Logic
{
	/// <summary>
	/// Most collections and sprites below must be filled before AddAll runs, because AddAll adds
	/// each of them as a child only once.
	/// </summary>
	public class Level : CCLayerColor
	{
		/// <summary>
		/// Length in points of the stroke being drawn. TouchesMoved adds each segment to it, and
		/// TouchesEnded moves it into Statistics.TotalLineLength and sets it back to zero.
		/// </summary>
		public float currentLineLength=0f;

		/// <summary>
		/// Set once a ball overlaps the save zone. From then on touches are ignored, the world is
		/// no longer stepped, collisions are not checked and the back key no longer pauses.
		/// </summary>
		public bool isEndingAnimationRunning=false;

		/// <summary>
		/// True for 2 seconds after a touch begins inside the save zone (the first touch of the
		/// level is excluded). If the touch ends inside the zone while this is still true, the
		/// pause menu opens.
		/// </summary>
		private bool _PrevStateIsHold = false;

		/// <summary>
		/// When true, TouchesMoved adds the next point even if it lies within 5 points of the
		/// previous one. It is cleared after each added point and when a touch ends.
		/// </summary>
		private bool _PointIsWaiting;

		public CCSprite bgSkin1;

		public CCSprite bgSkin2;

		public CCSprite wallsSprite;

		public BulletFactory bulletFactory;

		public DotsController dotsController;

		public CCSpriteBatchNode leukNode;

		public CCSpriteBatchNode mineParticleNode;

		public CCSpriteBatchNode bulletNode;

		public EduNode eduNode;

		/// <summary>
		/// Pixels per Box2D meter. With this ratio the 800x480 screen is 25 by 15 meters.
		/// </summary>
		private float _PTM_Ratio = 32f;

		private bool _isRepeated;

		public Trials Achive;

		private b2Body _groundBody;

		private b2Fixture _bottomFixture;

		private CCSprite trollface;

		private bool isPauseEnable = false;

		private CCPoint _prevLoc;

		/// <summary>
		/// Turns 360 degrees every 600 seconds. Its rotation drives the circular drift of bgSkin1.
		/// </summary>
		private CCNode _circleNode = new CCNode();

		/// <summary>
		/// Whole seconds counted by step while the level waits for the first tap.
		/// </summary>
		private int timebeforelevelstarted=0;

		/// <summary>
		/// Radius in points of bgSkin1's orbit around (400, 240).
		/// </summary>
		public int radius = 10;

		private LevelStartMessage _startMessage;

		/// <summary>
		/// Stays false from construction until the first tap, and step uses it to know when play
		/// has begun.
		/// </summary>
		public static bool LetItGo = false;

		private CCEventListenerTouchAllAtOnce _touchListener;

		private CCEventListenerTouchAllAtOnce _touchListenerForLook;

		public List<Ball> Balls = new List<Ball>();

		public List<HeavyMine> Mines = new List<HeavyMine>();

		public List<Zone> Zones = new List<Zone>();

		public List<Wall> BorderList = new List<Wall>();

		public List<LevelObject> BrokenItems = new List<LevelObject>();

		public List<LevelObject> LevelObjects = new List<LevelObject>();

		public SMLevelStatistics Statistics { get; set; }

		public CCLayer FrontLayer { get; set; }

		public SaveZone SaveZone { get; set; }

		public BackgroundFlash bf = new BackgroundFlash();

		public string _levelName;

		public int LevelTag { get; set; }

		public bool isPaused { get; set; }

		public b2World _world;

		/// <summary>
		/// Static, so one label is shared by all levels. StoryMode_OnButtonTap resets its text,
		/// actions, color and position each time a level starts.
		/// </summary>
		public static CCLabelTtf TrialTimer = new CCLabelTtf("", "Akashi-25", 10);

		/// <summary>
		/// 1-based position of LevelTag when the levels of all zones are counted in order. AddAll
		/// uses it to build _levelName.
		/// </summary>
		public static int numberoflevel = 0;

		//// Show how much length can you wrote
		public CCSprite LineLengthCircle = new CCSprite("images/LineCount");
		/// <summary>
		/// Line length left, shown inside LineLengthCircle. TouchesMoved parses the text as a
		/// number, and "0" means there is no limit or it is used up.
		/// </summary>
		public CCLabelTtf linelen = new CCLabelTtf("0", "Font", 20);

		public static int COLLISION_PERFORMING_COUNT {
			get;
			set;
		}
		/// <summary>
		/// Set true when play starts. The two born-to timers count only while it is true.
		/// </summary>
		public static bool levelRunning = false;
		/// <summary>
		/// Total line length allowed by a TotalLineLengthTrial. TouchesBegan and TouchesEnded
		/// refill linelen from it while isOneLine holds.
		/// </summary>
		public int linelength=0;
		/// <summary>
		/// timer and count both start at the TimeTrial seconds. TimeKeeper counts count down to
		/// zero.
		/// </summary>
		public int timer=0;
		public int wallc=0;
		public int linec = 0;
		/// <summary>
		/// True when a LineLengthTrial applies. TouchesEnded clears it for the rest of the level
		/// once a stroke goes past 150 points.
		/// </summary>
		public bool isOneLine;
		public int count = 0;
		/// <summary>
		/// Wires the touch handlers, but the touch listener is only registered in AddAll. Schedules
		/// step once per second so the delay before the first tap can be measured.
		/// </summary>
		public Level(bool isRepeated = false)
			: base(null)
		{
			_isRepeated = isRepeated;
			_touchListener = new CCEventListenerTouchAllAtOnce();
			CCEventListenerKeyboard keyListener = new CCEventListenerKeyboard();
			keyListener.OnKeyPressed = OnKeyPressed;
			AddEventListener(keyListener, this);
			_touchListener.OnTouchesBegan = TouchesBegan;
			_touchListener.OnTouchesEnded = TouchesEnded;
			_touchListener.OnTouchesMoved = TouchesMoved;

			// Zero gravity, so bodies move only by their own velocities and by contacts.
			_world = new b2World(new b2Vec2(0f, 0f));
			dotsController = new DotsController(_world, Zones);
			_world.SetContactListener(new MyContactListener(this));
			Opacity = 0;
			leukNode = new CCSpriteBatchNode("images/RedShine1", 29);

			bulletFactory = new BulletFactory(20, this);
			LetItGo = false;
			Schedule (step, 1f);
			AddChild(dotsController, 2);

		}

		/// <summary>
		/// Counts one per second until LetItGo is true. The next tick reports the count with the
		/// level tag and name and unschedules itself. Example: a tap at 3.5 s comes after ticks at
		/// 1, 2 and 3, so the tick at 4 reports 3.
		/// </summary>
		void step (float dt) {
			if(LetItGo==false){
				timebeforelevelstarted++;
			}else{
				MainPage.analyt.Level(LevelTag.ToString(),_levelName, "DelayBeforeStart", null, timebeforelevelstarted);
				timebeforelevelstarted=0;
				Unschedule (step);
			}
		}

		/// <summary>
		/// Must run once, after the level's collections, SaveZone, Achive and LevelTag are set. The
		/// child order set here also sets the drawing order of skins, borders, balls, objects and
		/// effects.
		/// </summary>
		public void AddAll()
		{
			if (bgSkin1 != null)
			{
				_circleNode.Position = new CCPoint(240f, 480f);
				_circleNode.RunAction(new CCRepeatForever(new CCRotateBy(600f, 360f)));
				AddChild(_circleNode);
				bgSkin1.Scale = 1.1f;
				bgSkin1.Position = new CCPoint(400f, 240f);
				bgSkin1.AnchorPoint = CCPoint.AnchorMiddle;
				bgSkin1.Schedule(delegate
				{
					// Places the skin on a circle of the given radius, driven by _circleNode's
					// rotation. With a rotation of 0 and a radius of 10 it sits at (410, 240).
					bgSkin1.Position = new CCPoint(400f + CCMathHelper.Cos(_circleNode.RotationX) * (float)radius, 240f + (float)radius * CCMathHelper.Sin(_circleNode.RotationX));
				});
				AddChild(bgSkin1);
			}
			if (bgSkin2 != null)
			{
				bgSkin2.Scale = 1.001f;
				AddChild(bgSkin2);
			}

			//////////////Define Level Name

			int levelIndex = 1;
			bool found=false;
			// Numbers levels from 1 across every zone in order and stops at the first match. If
			// LevelTag is not found, numberoflevel keeps the value it already had.
			for (int i = 0; i < GlobalGameSettings.currentSettings.SharedZoneDirector.Zones.Count; i++)
			{
				for (int j = 0; j < GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[i].ZoneLevels.Count; j++)
				{
					if (GlobalGameSettings.currentSettings.SharedZoneDirector.Zones[i].ZoneLevels[j] == LevelTag)
					{
						numberoflevel = levelIndex;
						found = true;
						break;
					}
					levelIndex++;
				}
				if (found)
				{
					break;
				}
			}
			// Positions 1 to 5 take a letter from the string, so 3 gives "C". Positions from 6 on
			// give the position minus 5, so 7 gives "2".
			_levelName =numberoflevel>5?(numberoflevel-5).ToString():"0ABCDE"[numberoflevel].ToString();

			for (int l = 0; l < BorderList.Count; l++)
			{
				AddChild(BorderList[l], 1);
			}
			AddChild(bulletFactory);
			bool flagTIME = false;
			bool flagLINES = false;
			if (Achive != null)
			{
				Achive.ShowInStartMessage(this);
			}
			// Trials are read only when LevelResults already holds this LevelTag. Otherwise the
			// notifications and the linec and wallc limits stay unset.
			for (int m = 0; m < Balls.Count; m++)
			{
				// Each ball searches the trials anew.
				flagTIME = flagLINES = false;
				// flagLINES marks that the line-touch trial was found and flagTIME that the
				// wall-touch trial was found. The inner loop stops once both are set.
				if (Achive != null&&GlobalGameSettings.currentSettings.LevelResults.ContainsKey(LevelTag))
				{
					for (int k = 0; k < Achive.TrialList.Count&&(!flagLINES||!flagTIME); k++)
					{
						// A trial of the type counts if it is the last trial (indexOfLastTrial) or
						// if that index is 3 or more. Example: with a last index of 1, only a
						// trial at index 1 counts. With a last index of 3, the first trial of the
						// type anywhere counts.
						if ((Achive.TrialList[k] is TouchesWithLineTrial)&&k==Achive.indexOfLastTrial()||(Achive.TrialList[k] is TouchesWithLineTrial)&&Achive.indexOfLastTrial()>=3)
						{
							Balls[m].LineNotification.Text = ((Achive.TrialList[k]) as TouchesWithLineTrial).Touches.ToString();
							linec = ((Achive.TrialList[k]) as TouchesWithLineTrial).Touches;
							flagLINES = true;
						}
						if ((Achive.TrialList[k] is TouchesWithWallTrial)&&k==Achive.indexOfLastTrial()||(Achive.TrialList[k] is TouchesWithWallTrial)&&Achive.indexOfLastTrial()>=3)
						{
							Balls[m].WallNotification.Text = ((Achive.TrialList[k]) as TouchesWithWallTrial).Touches.ToString();
							// linec and wallc end up holding the values read for the last ball.
							wallc = ((Achive.TrialList[k]) as TouchesWithWallTrial).Touches;
							flagTIME = true;
						}
					}
				}
				AddChild(Balls[m]);
			}
			// The same trial rule as for the balls picks the one-line limit and the total length
			// limit.
			if (Achive != null&&GlobalGameSettings.currentSettings.LevelResults.ContainsKey(LevelTag))
			{
				for(int i=0;i<Achive.TrialList.Count;i++){
					if ((Achive.TrialList[i] is LineLengthTrial)&&i==Achive.indexOfLastTrial()||(Achive.TrialList[i] is LineLengthTrial)&&Achive.indexOfLastTrial()>=3) {
						isOneLine=true;
						break;
					}
				}
				for(int i=0;i<Achive.TrialList.Count;i++){
					if ((Achive.TrialList[i] is TotalLineLengthTrial)&&i==Achive.indexOfLastTrial()||(Achive.TrialList[i] is TotalLineLengthTrial)&&Achive.indexOfLastTrial()>=3) {
						linelen.Text=((Achive.TrialList[i]) as TotalLineLengthTrial).Length.ToString();
						linelength=((Achive.TrialList[i]) as TotalLineLengthTrial).Length;
						break;
					}
				}
			}
			for (int n = 0; n < LevelObjects.Count; n++)
			{
				// Mines keeps the HeavyMine objects separately, but they are still added as
				// ordinary level objects.
				if (LevelObjects[n] is HeavyMine)
				{
					Mines.Add(LevelObjects[n] as HeavyMine);
				}
				AddChild(LevelObjects[n]);
			}
			mineParticleNode = new CCSpriteBatchNode("images/LevelObjects/Piece0", 29);
			AddChild(mineParticleNode);
			AddChild(SaveZone, 1);
			if (wallsSprite != null)
			{
				wallsSprite.AnchorPoint = CCPoint.AnchorMiddle;
				wallsSprite.Position = new CCPoint(400f, 240f);
				AddChild(wallsSprite);
			}
			AddChild(leukNode);


			// This listener only waits for the first touch to start the level.
			// StoryMode_OnButtonTap removes it after that touch.
			_touchListenerForLook = new CCEventListenerTouchAllAtOnce();
			_touchListenerForLook.OnTouchesBegan = TouchesBeganForLook;
			AddEventListener(_touchListenerForLook, null);

			AddEventListener(_touchListener, null);

			// Starts feeding the trials every 0.3 s from here, so the feeding also runs before the
			// first tap.
			Schedule((float item) =>
				{
					UpdateResultsForAchive();
				}, 0.3f);
			_startMessage = new LevelStartMessage(this);
			trollface = new CCSprite("images/trollface");
			trollface.Position = new CCPoint(-200f, -200f);
			trollface.Opacity = 0;
			// Must come after the BorderList loop above, because each border builds its body in
			// the world here.
			CreatePhisycsBodies();
			// Offsets the label inside the circle. TouchesEnded puts it back at this same offset
			// when it refills the one-line length.
			linelen.Position += new CCPoint (LineLengthCircle.ContentSize.Width/2-25, LineLengthCircle.ContentSize.Height/2-24);
			linelen.Opacity = 0;
			LineLengthCircle.AddChild (linelen);
			LineLengthCircle.Opacity = 0;
			LineLengthCircle.Position = new CCPoint (0, 0);
			AddChild(LineLengthCircle, 1);
			AddChild(trollface, 1);
		}

		/// <summary>
		/// Pauses on the Back key, except while the ending animation runs.
		/// </summary>
		void OnKeyPressed(CCEventKeyboard Event) {
			if (Event.KeyboardState.IsKeyDown(CCKeys.Back)&&isEndingAnimationRunning==false) {
				OpenPauseMenu();
			}
		}

		protected override void Dispose(bool disposing)
		{
			base.Dispose(disposing);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Any touch while the start message is shown starts the level.
		/// </summary>
		public virtual void TouchesBeganForLook(List<CCTouch> touches, CCEvent touchEvent)
		{
			StoryMode_OnButtonTap(null);
		}

		/// <summary>
		/// Hides the start message, starts the edu node and mines, then schedules OnStep every
		/// frame and three one-second timers. Must be called only once, because it clears
		/// _startMessage and removes the look listener.
		/// </summary>
		private void StoryMode_OnButtonTap(object obj)
		{
			_startMessage.Hide();
			_startMessage = null;
			LetItGo = true;
			if (eduNode != null)
			{
				eduNode.Run();
			}
			foreach (LevelObject levelObject in LevelObjects)
			{
				if (levelObject is HeavyMine)
				{
					(levelObject as HeavyMine).Run();
				}
			}
			Schedule(OnStep);
			Schedule(TimeKeeper, 1f);
			levelRunning = true;
			Schedule(TimeKeeperFromBornToDeath, 1f);
			Schedule(TimeKeeperFromBornToComplete, 1f);
			RemoveEventListener(_touchListenerForLook);
			int i=0;
			// Reporting is skipped when LevelSelector.messageSent is true, and the flag is cleared
			// below. "Started" is reported when the zone's LastLevel equals this level's index and
			// either this is not the zone's final level or the zone is not yet oncepassed, in
			// which case oncepassed is then set. Every other case reports "StartedAgain".
			if(LevelSelector.messageSent==false)
			if (
				GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone.LastLevel ==
				GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone.ZoneLevels.IndexOf(LevelTag)) {
				if(GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone.ZoneLevels.IndexOf(LevelTag)!=GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone.ZoneLevels.Count-1)
				MainPage.analyt.Level(LevelTag.ToString(), _levelName, "Started", null, 0);	else{
					if(GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone.oncepassed==false)
					{MainPage.analyt.Level(LevelTag.ToString(), _levelName, "Started", null, 0);
					GlobalGameSettings.currentSettings.SharedZoneDirector.SelectedZone.oncepassed=true;
						;}else{
						MainPage.analyt.Level(LevelTag.ToString(), _levelName, "StartedAgain", null, 0);}
				}
			}else{
				MainPage.analyt.Level(LevelTag.ToString(), _levelName, "StartedAgain", null, 0);
			}

			TrialTimer.Text = "";
			if (Achive != null && GlobalGameSettings.currentSettings.LevelResults.ContainsKey(LevelTag))
			{
				for (i = 0; i < Achive.TrialList.Count; i++)
				{
					// Uses the same last-trial rule to pick a TimeTrial. A Time of 9 or less is
					// padded, so 7 shows as "0:07" and 25 as "0:25".
					if (Achive.TrialList[i] is TimeTrial&&i==Achive.indexOfLastTrial()&&GlobalGameSettings.currentSettings.LevelResults.ContainsKey(LevelTag)||Achive.TrialList[i] is TimeTrial&&Achive.indexOfLastTrial()>=3&&GlobalGameSettings.currentSettings.LevelResults.ContainsKey(LevelTag))
					{
						if (((Achive.TrialList[i]) as TimeTrial).Time <= 9)
						{
							TrialTimer.Text = "0:0" + ((Achive.TrialList[i]) as TimeTrial).Time.ToString();
						}
						else
						{
							TrialTimer.Text = "0:" + ((Achive.TrialList[i]) as TimeTrial).Time.ToString();
						}
						timer= ((Achive.TrialList[i]) as TimeTrial).Time; 
						count=((Achive.TrialList[i]) as TimeTrial).Time;
						break;
					}
				}
			}
			// Hides the timer and zeroes count when there is no time trial, its time is zero or it
			// is negative. TimeKeeper then does no countdown.
			if (TrialTimer.Text == "0:00"||TrialTimer.Text.Contains("-")||TrialTimer.Text=="")
			{
				TrialTimer.Opacity = 0;
				timer = 0; count = 0;
			}
			else
			{
				TrialTimer.Opacity = 255;
			}
			TrialTimer.StopAllActions();
			TrialTimer.Color = CCColor3B.White;
			TrialTimer.Position = new CCPoint(380, 430);
			TrialTimer.Scale = 0.6f;
			AddChild(TrialTimer);
			LevelSelector.messageSent = false;
			RutzAudio.PlayPreLevel.Play();
		}

		/// <summary>
		/// Runs every second. When count is 1 it first moves the label down and then away upward.
		/// It then lowers count by one and formats it, and flashes red at 5 to 1 seconds left.
		/// Example: 6 becomes "0:05" with a flash, while 1 becomes "0:00" with no flash. It also
		/// counts Statistics.currentTime.
		/// </summary>
		private void TimeKeeper(float dt)
		{
			if (count == 1)
			{
				TrialTimer.StopAllActions();
				TrialTimer.RunAction(new CCSequence(new CCMoveBy(0.4f, new CCPoint(0, -20)),
					new CCMoveBy(0.5f, new CCPoint(0, 120))));
			}
			if (count > 0)
			{
				count--;
				if (count >= 10)
				{
					TrialTimer.Text = "0:" + count;
				}
				else
				{
					TrialTimer.Text = "0:0" + count;
				}
			}
			if (count <= 5 && count != 0)
			{
				TrialTimer.RunAction(new CCSequence(new CCTintTo(0.25f, 255, 0, 0), new CCTintTo(0.25f, 255, 255, 255), new CCTintTo(0.25f, 255, 0, 0), new CCTintTo(0.25f, 255, 255, 255)));
			}
			if (Statistics != null)
			{
				Statistics.currentTime++;
			}
			else
			{
				Unschedule(TimeKeeper);
			}
		}

		/// <summary>
		/// Adds one second per tick while levelRunning. Entering the save zone unschedules this
		/// timer but not TimeKeeperFromBornToDeath.
		/// </summary>
		private void TimeKeeperFromBornToComplete(float dt)
		{
				if (Statistics != null)
				{
				if(levelRunning)
					Statistics.TimeFromDeathToComplete++;
				}
				else
				{
					Unschedule(TimeKeeperFromBornToComplete);
				}
		}

		/// <summary>
		/// Stops itself only when Statistics is null. Entering the save zone leaves it running.
		/// </summary>
		private void TimeKeeperFromBornToDeath(float dt)
		{
				if (Statistics != null)
				{
				if(levelRunning)
					Statistics.TimeFromBornToDeath++;
				}
				else
				{
					Unschedule(TimeKeeperFromBornToDeath);
				}
		}
			
		/// <summary>
		/// Builds the bottom, left, top and right edges of the 25 by 15 meter screen as fixtures of
		/// one ground body. _bottomFixture ends up holding the last edge made, the right one.
		/// </summary>
		public void CreatePhisycsBodies()
		{
			b2BodyDef bodyDef = new b2BodyDef();
			bodyDef.position = new b2Vec2(0f, 0f);
			_groundBody = _world.CreateBody(bodyDef);
			b2EdgeShape shape = new b2EdgeShape();
			b2FixtureDef fixDef = new b2FixtureDef();
			fixDef.shape = shape;
			shape.Set(new b2Vec2(0f, 0f), new b2Vec2(new CCSize(800, 480).Width / _PTM_Ratio, 0f));
			_bottomFixture = _groundBody.CreateFixture(fixDef);
			shape.Set(b2Vec2.Zero, new b2Vec2(0f, new CCSize(800, 480).Height / _PTM_Ratio));
			_groundBody.CreateFixture(fixDef);
			shape.Set(new b2Vec2(0f, new CCSize(800, 480).Height / _PTM_Ratio), new b2Vec2(new CCSize(800, 480).Width / _PTM_Ratio, new CCSize(800, 480).Height / _PTM_Ratio));
			_bottomFixture = _groundBody.CreateFixture(fixDef);
			shape.Set(new b2Vec2(new CCSize(800, 480).Width / _PTM_Ratio, new CCSize(800, 480).Height / _PTM_Ratio), new b2Vec2(new CCSize(800, 480).Width / _PTM_Ratio, 0f));
			_bottomFixture = _groundBody.CreateFixture(fixDef);
			// Because of this, the body loop in OnStep also treats the level as a node and sets
			// its position from this body, which was placed at (0, 0).
			_groundBody.UserData = this;
			foreach (Wall border in BorderList)
			{
				border.CreatePhisBody(_world);
			}
		}

		/// <summary>
		/// Clears the drawn line and resets every level object. Balls are not reset here.
		/// </summary>
		public virtual void Reset()
		{
			KillLine(0f);
			RutzAudio.Ressurection.Play();
			for (int i = 0; i < LevelObjects.Count; i++)
			{
				LevelObjects[i].Reset();
			}
		}

		/// <summary>
		/// Runs every frame once play starts. It checks deaths and the save zone per ball, checks
		/// object collisions, then steps physics.
		/// </summary>
		public void OnStep(float dt)
		{
			for (int i = 0; i < Balls.Count; i++)
			{
				var ball = Balls[i];
				// One ball that is dead with its death animation flagged resets the statistics and
				// every ball, then skips the rest of the frame, physics included.
				if (ball.isDead && ball.AnimOfDead)
				{
					Statistics.ResetAll();
					for (int j = 0; j < Balls.Count; j++)
					{
						Balls[j].ToDefault();
					}
					return;
				}
				// The ball is in the zone when its circle overlaps the zone's circle, that is when
				// the center distance is less than the sum of the radii. isEndingAnimationRunning
				// makes this fire only once.
				if ((CCPoint.Distance(ball.Position, SaveZone.Position) < ball.Radius + SaveZone.Radius)&&isEndingAnimationRunning==false)
				{
					KillLine(0f);
					RutzAudio.SafeZoneIn.Play();
					SaveZone.AnchorPoint = CCPoint.AnchorMiddle;
					Unschedule(TimeKeeper);
					Unschedule(TimeKeeperFromBornToComplete);
					SaveZone.ActivationAnimationRun();
					ball.RunAction(new CCScaleTo(1f, 0.2f));
					if (ball.shine != null)
					{
						ball.shine.RunAction(new CCFadeTo(1f, 0));
					}
					ball.RunAction(new CCSequence(new CCMoveTo(0.3f, SaveZone.Position), new CCCallFunc(delegate
						{
							ball.Visible = false;
						})));
					isEndingAnimationRunning = true;

					// After 0.5 s the flash fades over 2 s. The move to its own position then only
					// adds a 0.2 s wait before the result screen.
					ScheduleOnce((float item1) =>
						{
							bf.Opacity=0;
							bf.RunAction(new CCSequence(new CCFadeOut(2f),new CCMoveTo(0.2f,bf.Position),	new CCCallFunc(delegate
								{
									SaveZone.ShowResultScreen(this);
								})))
								;
							AddChild(bf,1);
						
						}, .5f);
				}
				if (!isEndingAnimationRunning)
				{
					for (int j = 0; j < LevelObjects.Count; j++)
					{
						LevelObjects[j].CheckCollision(Balls[i], this);
					}
				}

			}
			try
			{
				if (isEndingAnimationRunning == false)
				{
					// Steps with 10 velocity and 10 position iterations, then copies each body's
					// meters times 32 into its node.
					_world.Step(dt, 10, 10);
					for (b2Body body = _world.BodyList; body != null; body = body.Next)
					{
						if (body.UserData != null)
						{
							CCNode node = (CCNode)body.UserData;
							if (node is Ball)
							{
								(node as Ball).ScaleVelocity();
								(node as Ball).currentposition=node.Position;
								if((node as Ball).currentposition==(node as Ball).lastposition)
									dotsController.ClearDots();
								(node as Ball).lastposition=(node as Ball).currentposition;
							}
							node.PositionX = body.Position.x * _PTM_Ratio;
							node.PositionY = body.Position.y * _PTM_Ratio;
							if (body.UserData is DinamicWall)
							{
								(body.UserData as DinamicWall).Update();
								// Negated because Box2D angles are counterclockwise radians while
								// cocos Rotation is clockwise degrees.
								node.Rotation = -1f * CCMathHelper.ToDegrees(body.Angle);
							}
						}
					}
				}

			}
			catch
			{
				// Any exception while stepping or syncing clears the line, and the frame goes on
				// without rethrowing.
				KillLine(0f);
			}
		}

		/// <summary>
		/// A second finger cancels the line. Otherwise each touch clears the previous line and
		/// starts a new one, unless it lands within 1.2 ball radii of a ball.
		/// </summary>
		public virtual void TouchesBegan(List<CCTouch> touches, CCEvent touchEvent)
		{
			if (touches.Count > 1)
			{
				KillLine(0f);
				return;
			}
			if (!isEndingAnimationRunning)
			{
				if (CCPoint.Distance(touches[0].Location, SaveZone.Position) <= SaveZone.Radius&&isPauseEnable==true)
				{
					_PrevStateIsHold = true;
					ScheduleOnce(delegate
						{
							_PrevStateIsHold = false;
						}, 2f);
				}
				isPauseEnable = true;
				Unschedule (KillLine);
				KillLine (0);
				bool touchesBall = false;
				for (int i = 0; i < Balls.Count; i++)
				{
					if (CCPoint.Distance(Balls[i].Position, touches[0].Location) < 1.2f * Balls[i].Radius)
					{
						touchesBall = true;
					}
				}
				if (!touchesBall)
				{
					_prevLoc = touches[0].Location;
					dotsController.AddDot(_prevLoc, CCPoint.Distance(touches[0].Location, _prevLoc));
					if(_PrevStateIsHold==false&&linelen.Text!="0")
					{
						// Puts the counter circle up and to the left of the finger and clamps it
						// so its top stays at or below 480 and its left edge at or above 0.
						// Example: with a 60x60 circle and a touch at (10, 460), (-20, 490) is
						// clamped to (30, 450).
						CCPoint circlePosition=(touches[0].Location+new CCPoint(-LineLengthCircle.ContentSize.Width/2f,LineLengthCircle.ContentSize.Height/2f));
						if(isOneLine==true)
							linelen.Text=linelength.ToString();
						if(circlePosition.Y+LineLengthCircle.ContentSize.Height/2f>=480)
							circlePosition.Y=480-LineLengthCircle.ContentSize.Height/2f;
						if(circlePosition.X-LineLengthCircle.ContentSize.Width/2f<=0)
							circlePosition.X=LineLengthCircle.ContentSize.Width/2f;
						LineLengthCircle.Position=circlePosition;
					}
				}
			}
		}

		/// <summary>
		/// Adds stroke length, counts down the length label and adds a dot after each move of more
		/// than 5 points.
		/// </summary>
		public virtual void TouchesMoved(List<CCTouch> touches, CCEvent touchEvent)
		{
			if (touches.Count > 1)
			{
				KillLine(0f);
				return;
			}
			if (!isEndingAnimationRunning)
			{
				// Resets the tint target for the under-150 color blend on every move, so the
				// starting red value is never used.
				orange=new CCColor3B(158,255,54);
				currentLineLength+=CCPoint.Distance(touches[0].PreviousLocation,touches[0].Location);
				if (linelen.Text != "0") {
					// Shifts the label right by 9 once it reaches two digits and by 8 more at one
					// digit. shift1 and shift2 are never cleared, so each shift happens once per
					// level.
					if (int.Parse (linelen.Text) <= 99&&!shift1) {
						linelen.Position+=new CCPoint(9f,0f);
						shift1 = true;
					}
					if (int.Parse (linelen.Text) <= 9&&!shift2) {
						linelen.Position+=new CCPoint (8f, 0f);
						shift2 = true;
					}
					if (linelen.Opacity == 0&&moving==false) {
						linelen.StopAllActions ();
						LineLengthCircle.StopAllActions ();
						linelen.AddAction (new CCFadeIn (0.1f), false);
						LineLengthCircle.AddAction (new CCFadeIn (0.1f), false);
						moving = true;
					}
					// Subtracts the segment length and keeps the whole part. Example: "40" minus
					// 12.7 gives "27". At zero or below, the label shows "0", flashes and fades,
					// and counting stops for the level.
					if((int)(float.Parse (linelen.Text) - CCPoint.Distance (touches [0].PreviousLocation, touches [0].Location))<=0){
						linelen.Text = "0";
						linelen.StopAllActions();
						LineLengthCircle.StopAllActions();
						linelen.AddAction(new CCSequence(new CCScaleTo(0.5f, 1.0f), new CCTintTo(0.2f, 241,90,34),new CCTintTo(0.2f, 255,211,211),new CCTintTo(0.2f, 241,90,34),new CCTintTo(0.2f, 255,211,211),new CCFadeOut(0.4f)),false);
						LineLengthCircle.AddAction(new CCSequence(new CCScaleTo(0.5f, 1.2f), new CCTintTo(0.2f, 241,90,34),new CCTintTo(0.2f, 255,211,211),new CCTintTo(0.2f, 241,90,34),new CCTintTo(0.2f, 255,211,211),new CCFadeOut(0.4f)),false);
						moving=false;
					}else{
						linelen.Text = ((int)(float.Parse (linelen.Text) - CCPoint.Distance (touches [0].PreviousLocation, touches [0].Location))).ToString();
					}
				}
				if (currentLineLength > Statistics.MaxLineLength)
				{
					Statistics.MaxLineLength = (int)currentLineLength;
				}
				CCPoint location = touches[0].Location;
				if (CCPoint.Distance(location, _prevLoc) > 5f || _PointIsWaiting)
				{
					// While a short one-line stroke is under 150 points, the target's color moves
					// from white toward (158, 255, 54) by o + (255 - o) * (150 - L) / 150. At L =
					// 75 this gives (206, 255, 154).
					if (150f - currentLineLength>0&&isLineShort==true&&isOneLine==true)
					{
						dotsController.target.Sprite.Color = new CCColor3B((byte)(orange.R + (byte)((255 - orange.R) * ((150 - currentLineLength) / 150))), (byte)(orange.G + (byte)((255 - orange.G) * ((150 - currentLineLength) / 150))), (byte)(orange.B + (byte)((255 - orange.B) * ((150 - currentLineLength) / 150))));
					}
					else
					{
						dotsController.brush.Color=CCColor3B.White;
						dotsController.LineColor = dotsController.brush.Color;
						if(isLineShort==true&&isOneLine==true)
							dotsController.target.Sprite.RunAction(new CCSequence(new CCTintTo(0.2f, 255, 182, 153), new CCTintTo(0.2f, 255, 84, 17), new CCTintTo(0.2f, 255, 182, 153), new CCTintTo(0.2f, 255, 84, 17),new CCTintTo(0.3f,255,255,255)));
						if(isOneLine==true){
							dotsController.target.Sprite.AnchorPoint=CCPoint.AnchorMiddle;
						}
						// Going past 150 pixels clears isLineShort, and when the touch ends that clears
						// isOneLine for the rest of the level.
						isLineShort=false;
					}
					dotsController.AddDot(location, CCPoint.Distance(location, _prevLoc));
					_PointIsWaiting = false;
					_prevLoc = location;
				}
			}
		}
		/// <summary>
		/// orange is the tint target for the under-150 color blend. isLineShort stays true until
		/// one stroke passes 150 points. moving marks that the length label was faded in during the
		/// current stroke.
		/// </summary>
		CCColor3B orange=new CCColor3B(255,0,0);
		private bool isLineShort=true;
		private bool moving = false; 
		private bool shift1 = false;
		private bool shift2 = false;
		/// <summary>
		/// A multi-finger end cancels the line. Otherwise it closes the stroke into Statistics,
		/// fades the counter and counts one line unless the level is ending.
		/// </summary>
		public virtual void TouchesEnded(List<CCTouch> touches, CCEvent touchEvent)
		{
			if (touches.Count > 1)
			{
				KillLine(0f);
				return;
			}

			if (isLineShort==false) {
				isOneLine = false;
			}
			Statistics.TotalLineLength += currentLineLength;
			currentLineLength = 0f;
			_PointIsWaiting = false;
			if (linelen.Text != "0" && linelen.Opacity != 0)
			{
				linelen.StopAllActions ();
				LineLengthCircle.StopAllActions ();
				// Rotating by 0 over 1 s only serves as a delay before the fade and before the
				// one-line refill below.
				linelen.RunAction (new CCSequence (new CCRotateBy (1.0f, 0f, 0f), new CCFadeOut (0.4f)));
				linelen.RunAction (new CCSequence (new CCRotateBy (1.0f, 0f, 0f), new CCCallFunc (delegate {
					if (isOneLine == true) {
						linelen.Text = linelength.ToString ();
						linelen.Position=new CCPoint (LineLengthCircle.ContentSize.Width/2-25, LineLengthCircle.ContentSize.Height/2-24);
					}
				})));
				LineLengthCircle.RunAction (new CCSequence (new CCRotateBy (1.0f, 0f, 0f), new CCFadeOut (0.4f)));
				moving = false;
			}
			if (!isEndingAnimationRunning&&Statistics!=null)
			{
				Statistics.MinTouches++;
				GlobalGameSettings.currentSettings.TotalLines += 1;
				Statistics.TotalLines += 1;
			}
			// Opens the pause menu when a touch that began within the 2 s save-zone hold window
			// ends inside the zone.
			if (CCPoint.Distance(touches[0].Location, SaveZone.Position) <= SaveZone.Radius && _PrevStateIsHold)
			{
				_PrevStateIsHold = false;
				OpenPauseMenu();
			}
		}

		/// <summary>
		/// Draws the layer into a render texture of the visible size through Visit between Begin
		/// and End. It then pushes the pause scene with that snapshot on top.
		/// </summary>
		public void OpenPauseMenu() {
			KillLine(0);
			RutzAudio.ButtonPress.Play ();
			CCSize size=Layer.VisibleBoundsWorldspace.Size;
			CCRenderTexture renderTexture=new CCRenderTexture(size, size, CCSurfaceFormat.Color, CCDepthFormat.None, CCRenderTargetUsage.PreserveContents);
			renderTexture.Clear (0f, 0f, 0f, 0f);
			renderTexture.Begin ();
			Visit ();
			renderTexture.End ();
			Window.DefaultDirector.PushScene (new GameIsPaused (Window, LevelTag, this, renderTexture));
		}

		/// <summary>
		/// Takes dt so it can also be scheduled, as the Unschedule in TouchesBegan expects. Turns
		/// the line into fading sparks, then clears the dots.
		/// </summary>
		public void KillLine(float dt = 0f)
		{
			if (dotsController != null)
			{
				// Limits the sparks to about 30. Example: 95 dots give a step of 4, so indices 0,
				// 4 up to 92 make 24 sparks, while 29 dots give a step of 1 and 29 sparks.
				int dotStep = 1 + dotsController.dots.Count / 30;
				for (int i = 0; i < dotsController.dots.Count; i += dotStep)
				{
					CCPoint dot = dotsController.dots [i];
					CCSprite brush = new CCSprite("images/LevelSelector/FirstZone/Light");
					CCBlendFunc blendFunc = new CCBlendFunc (CCOGLES.GL_ONE, CCOGLES.GL_ONE_MINUS_SRC_ALPHA);
					brush.BlendFunc = blendFunc;
					brush.Position = dot;
					brush.Scale = 0.3f;
					brush.Opacity = 225;
					brush.Color = dotsController.LineColor;
					// Each spark drifts by a random offset of up to about 20 points per axis while
					// fading over 0.5 to 1 s, then removes itself.
					brush.RunAction(new CCSpawn(new CCMoveBy(CCRandom.GetRandomFloat(0.5f, 1f), new CCPoint(CCRandom.GetRandomInt(-20, 20), CCRandom.GetRandomInt(-20, 20))), new CCSequence(new CCFadeOut(CCRandom.GetRandomFloat(0.5f, 1f)), new CCCallFunc(delegate
						{
							brush.RemoveFromParent(true);
							brush = null;
						}))));
					dotsController.node.AddChild(brush);
				}
				dotsController.ClearDots();
				dotsController.Opacity = 255;
			}
		}

		/// <summary>
		/// Raises the face from y -80 to 0 at a random x between 150 and 650. Scaling to 1 from its
		/// unchanged scale of 1 only holds it for 1.5 s before it is hidden again at (-200, -200).
		/// </summary>
		public void TrollfaceAnimationRun()
		{
			if (trollface != null)
			{
				trollface.StopAllActions();
				trollface.Opacity = 255;
				trollface.PositionY = -80f;
				trollface.PositionX = CCRandom.GetRandomInt(150, 650);
				trollface.RunAction(new CCSequence(new CCMoveBy(1f, new CCPoint(0f, 80f)), new CCScaleTo(1.5f, 1f), new CCCallFunc(delegate
					{
						trollface.Opacity = 0;
						trollface.Position = new CCPoint(-200f, -200f);
					})));
			}
		}

		/// <summary>
		/// Destroys each body in the world through the body's own World, and logs a line for each
		/// one.
		/// </summary>
		public void CleanLevel()
		{
			for (b2Body body = _world.BodyList; body != null; body = body.Next)
			{
				CCLog.Log("nodes found");
				if (body != null)
				{
					body.World.DestroyBody(body);
				}
			}
		}

		/// <summary>
		/// Called every 0.3 s. Builds a snapshot of the run's statistics and hands it to each
		/// trial. LineLength is the stroke still being drawn, not a finished one.
		/// </summary>
		public void UpdateResultsForAchive()
		{
			if (Achive == null)
			{
				return;
			}
			ResultData rd = new ResultData
			{
				Time = Statistics.currentTime,
				TouchesWithWall = Statistics.TouchesWithBorders,
				TouchesWithLine = Statistics.TouchesWithLine,
				TotalLinesLength = Statistics.TotalLineLength,
				LineLength = currentLineLength
			};
			// Every challenge keeps the run's values, so the earlier ones are scored on them too.
			foreach (AnyTrial t in Achive.TrialList)
			{
				t.Consider(rd);
			}
		}
	}
}
