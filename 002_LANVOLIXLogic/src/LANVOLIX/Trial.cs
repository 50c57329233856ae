/*
 * Defines four level challenges, each tracking one measure of a run against a limit: elapsed time,
 * wall hits, line hits, or total drawn line length. During play, Consider copies the latest
 * ResultData value into a private current field and calls AnimationDead once that value passes the
 * limit while the challenge is active. GetStartSkin builds a tappable badge whose tap opens or
 * closes an info popup, and GetSkin adds the current value beneath it. CountPoints, GetRecord,
 * ThirdLine and the record checks read the stored best result from
 * GlobalGameSettings.currentSettings.LevelResults, keyed by _level.LevelTag. Only the constructors
 * that take a Level assign _level here.
 */
using CocosSharp;
using LANVOLIX.Logic.StoryMode;

namespace LANVOLIX
{
	namespace Logic
	{
		/// <summary>
		/// Challenge limited by elapsed time, shown as m:ss on the badge.
		/// </summary>
		public class TimeTrial : AnyTrial
		{
			/// <summary>
			/// Limit in seconds. UpdateWithRecord can replace it with the stored best time.
			/// </summary>
			public int Time = 0;
			/// <summary>
			/// Latest time passed in by Consider. GetSkin displays it and CountPoints scores it.
			/// </summary>
			private int CurrentTime;

			public TimeTrial(int time, double difficulty, int price)
			{
				Time = time;
				Price = price;
				this.difficulty = difficulty;
				// Scoring weight for CountPoints. A is at most 100 here, so a zero time gives 10 *
				// 100 = 1000 times difficulty, before Price.
				a = 10;
			}

			public TimeTrial(float time, double difficulty, int price, Level level)
			{
				// The float limit is truncated, so 45.9 becomes 45.
				Time = (int)time;
				Price = price;
				this.difficulty = difficulty;
				a = 10;
				_level = level;
			}

			/// <summary>
			/// Returns the stored best time for this level, or -1 when LevelResults has no entry
			/// for its tag.
			/// </summary>
			public override int GetRecord ()
			{
				int toResult;
				if (isRecordExist ()) {
					toResult = GlobalGameSettings.currentSettings.LevelResults [_level.LevelTag].Time;
				} else {
					toResult = -1;
				}
				return toResult;
			}

			public override void Consider (ResultData rd)
			{
				CurrentTime = rd.Time;
				// Fires only while the challenge is active and only when the time strictly exceeds
				// the limit. An equal time stays within it, matching isComplited.
				if (IsExist && rd.Time > Time) {
					AnimationDead ();
				}
			}

			public override CCMenuItem GetSkin ()
			{
				// Formats the time as m:ss. For 125 seconds, 125 / 60 = 2 and 125 % 60 = 5, which
				// is padded to "2:05".
				string text = (CurrentTime / 60).ToString () + ":";
				if (CurrentTime % 60 < 10) {
					text += "0";
				}
				text = text + (CurrentTime % 60).ToString ();
				// Starts from the badge and adds the current time in gray, 25 units below centre
				// and under the limit label.
				CCMenuItem skin = GetStartSkin();
				skin.AddChild (new CCLabelTtf (text, "Microsoft_Yi_Baiti", 37f){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = skin.ContentSize.Center + new CCPoint (0, -25),
					Color = CCColor3B.Gray,
					Scale = 0.5f
				});
				return skin;
			}

			public override CCMenuItem GetStartSkin ()
			{
				CCSprite badgeImage;
				// IsExist picks DoneAch. Failing that, IsWasExist picks WasDoneAch. If neither is
				// set, UndoneAch is used.
				if (IsWasExist || IsExist) {
					if (IsExist) {
						badgeImage = new CCSprite ("images/DoneAch");
					} else {
						badgeImage = new CCSprite ("images/WasDoneAch");
					}
				} else {
					badgeImage = new CCSprite ("images/UndoneAch");
				}
				// The same sprite serves as both the normal and the selected image, so pressing
				// shows no change of picture.
				var toResult = new CCMenuItemImage (badgeImage, badgeImage, null);

				toResult.AddChild (new CCLabelTtf ("Time", "Microsoft_Yi_Baiti", 37F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = toResult.ContentSize.Center + new CCPoint (0, 25),
					Scale = 0.5F
				});
				// Tag holds the state of this badge's popup: 0 means closed and 1 means open.
				toResult.Tag = 0;
				toResult.Target = delegate(object item) {
					// A tap on an open badge removes its popup (tag 999) and marks the badge
					// closed.
					if (!(toResult.Tag == 0)) {
						toResult.RemoveAllChildrenByTag (999, true);
						toResult.Tag = 0;
						return;
					}
					// Opening first clears popups from every sibling badge and resets their Tag,
					// so an open sibling is closed.
					foreach (CCNode node in toResult.Parent.Children) {
						node.RemoveAllChildrenByTag (999, true);
						node.Tag = 0;
					}
					AchiveInfo achiveInfo = new AchiveInfo ();
					achiveInfo.Tag = 999;
					
					// Removing and re-adding the badge moves it to the end of the parent's
					// children, so it is drawn after its siblings and its popup is not covered by
					// them.
					CCNode parent = toResult.Parent;
					toResult.RemoveFromParent (true);
					parent.AddChild (toResult);
					// z-order -1 puts the popup behind the badge's own image and labels.
					toResult.AddChild (achiveInfo, -1);
					achiveInfo.Show ("Compleate'em all", "Compleate all challenges during one try.111", new CCSprite ("images/AchIcons/ChallengesTime"));
					// Subtracting the badge's position cancels where the badge sits, so the popup
					// lands at the same spot relative to the parent whichever badge was tapped.
					achiveInfo.Position = -toResult.Position + toResult.ContentSize.Center;
					// Marks the badge open, so the next tap takes the closing branch.
					toResult.Tag++;
				};

				// Uses the same m:ss formatting as GetSkin, applied to the limit: a limit of 60
				// gives "1:00".
				string text = (Time / 60).ToString () + ":";
				if (Time % 60 < 10) {
					text += "0";
				}
				text += (Time % 60).ToString ();
				toResult.AddChild (new CCLabelTtf (text, "Microsoft_Yi_Baiti", 37F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = toResult.ContentSize.Center,
					Scale = 0.8F
				});
				// The badge starts at one fifth of its size and bounces to full size over a random
				// 0.2 to 0.6 seconds, so badges built together settle at different moments.
				toResult.Scale = 0.2F;
				toResult.RunAction (new CCEaseBounceOut (new CCScaleTo (CCRandom.GetRandomFloat (0.2F, 0.6F), 1)));
				return toResult;
			}

			/// <summary>
			/// Score = a * difficulty * A + Price, where A falls linearly from 100 at zero time to
			/// 0 at the limit, and goes negative past it. Example: Time = 120, CurrentTime = 90
			/// gives slope = -0.8333 and A = 25. With difficulty 1 and Price 50 that is 10 * 1 * 25 +
			/// 50 = 300.
			/// </summary>
			public override void CountPoints ()
			{
				double slope;
				if (isRecordExist ()) {
					// Time must be non-zero for a finite slope. The double cast keeps the division
					// fractional.
					slope = -100 / (double)Time;
					A = slope * (double)CurrentTime + 100;
					// The int cast truncates toward zero, so 300.9 becomes 300 and -12.7 becomes
					// -12.
					Result = (int)(a * difficulty * A + (double)Price);
					return;
				}
				// Reached only when no stored record exists. isNewRecord requires that same entry,
				// so this path returns with Result 0.
				if (!isNewRecord ()) {
					Result = 0;
					return;
				}
				slope = -100 / (double)Time;
				A = slope * (double)CurrentTime + 100;
				Result = (int)(a * difficulty * A + (double)Price);
				double recordA = slope * (double)_level.Statistics.currentTime + 100;
				int recordResult = (int)(this.a * difficulty * recordA + (double)Price);
				Result -= recordResult;
			}

			public override bool isRecordExist ()
			{
				// True when LevelResults has an entry for this level's tag. Every stored-record
				// lookup in this class depends on that entry.
				return GlobalGameSettings.currentSettings.LevelResults.ContainsKey (_level.LevelTag);
			}

			public override bool isNewRecord ()
			{
				// A new record needs a stored time strictly greater than the current one. A tie is
				// not a record.
				return GlobalGameSettings.currentSettings.LevelResults.ContainsKey (_level.LevelTag) && GlobalGameSettings.currentSettings.LevelResults [_level.LevelTag].Time > CurrentTime;
			}

			public override bool isComplited (SMLevelStatistics statistics)
			{
				// Meeting the limit exactly counts as complete: 120 against a limit of 120 passes.
				return statistics.currentTime <= Time;
			}

			public override int ReturnCurrentResult ()
			{
				// Reads the level's statistics, not CurrentTime, so the value comes from
				// _level.Statistics rather than from the last Consider call.
				return _level.Statistics.currentTime;
			}

			public override string GetTitle ()
			{
				return "Time limit:";
			}

			public override void UpdateWithRecord (Level level)
			{
				// When a result is stored, the limit becomes that best time, and Consider and
				// isComplited then measure against it.
				if (GlobalGameSettings.currentSettings.LevelResults.ContainsKey (level.LevelTag)) {
					Time = GlobalGameSettings.currentSettings.LevelResults [level.LevelTag].Time;
				}
			}

            public override string SecondLine()
            {
                // Returns raw seconds, unlike the m:ss text on the badge.
                return Time.ToString();
            }

            public override int ThirdLine()
            {
                // Returns the stored best when present, otherwise the level's current time.
                if (isRecordExist())
                    return GlobalGameSettings.currentSettings.LevelResults[_level.LevelTag].Time;
                else
                    return _level.Statistics.currentTime;
            }
		}

		/// <summary>
		/// Challenge limiting wall hits. Consider reads TouchesWithWall from ResultData, while
		/// ReturnCurrentResult, isComplited, ThirdLine and CountPoints' record branch read
		/// TouchesWithBorders from the level statistics.
		/// </summary>
		public class TouchesWithWallTrial : AnyTrial
		{
			/// <summary>
			/// Maximum allowed hits. UpdateWithRecord can replace it with the stored best.
			/// </summary>
			public int Touches = 0;
			private int CurrentTouches;

			public TouchesWithWallTrial (int touches, double difficulty, int price)
			{
				Price = price;
				Touches = touches;
				this.difficulty = difficulty;
				// A is at most 1 here, so zero hits give 1000 times difficulty before Price.
				a = 1000;
			}

			public TouchesWithWallTrial (int touches, double difficulty, int price, Level level)
			{
				_level = level;
				Price = price;
				Touches = touches;
				this.difficulty = difficulty;
				a = 1000;
			}

			public override void Consider (ResultData rd)
			{
				CurrentTouches = rd.TouchesWithWall;
				// Strictly more hits than allowed ends the challenge. An equal count is still
				// allowed.
				if (IsExist && rd.TouchesWithWall > Touches) {
					AnimationDead ();
				}
			}

			/// <summary>
			/// Returns the stored wall-hit record, or -1 when the level has no entry.
			/// </summary>
			public override int GetRecord ()
			{
				int toResult;
				if (isRecordExist ()) {
					toResult = GlobalGameSettings.currentSettings.LevelResults [_level.LevelTag].TouchesWithWall;
				} else {
					toResult = -1;
				}
				return toResult;
			}

			public override CCMenuItem GetSkin ()
			{
				// Builds on the badge and adds the current hit count in gray below the limit.
				CCMenuItem skin = GetStartSkin();
				skin.AddChild (new CCLabelTtf (string.Concat (CurrentTouches), "Microsoft_Yi_Baiti", 37F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = skin.ContentSize.Center + new CCPoint (0, -25),
					Color = CCColor3B.Gray,
					Scale = 0.5F
				});
				// Sets the scale back to one fifth and starts another bounce alongside the one
				// GetStartSkin began.
				skin.Scale = 0.2F;
				skin.RunAction (new CCEaseBounceOut (new CCScaleTo (CCRandom.GetRandomFloat (0.2F, 0.6F), 1)));
				return skin;
			}

			public override CCMenuItem GetStartSkin ()
			{
				CCSprite badgeImage;
				if (IsWasExist || IsExist) {
					if (IsExist) {
						badgeImage = new CCSprite ("images/DoneAch");
					} else {
						badgeImage = new CCSprite ("images/WasDoneAch");
					}
				} else {
					badgeImage = new CCSprite ("images/UndoneAch");
				}
				var toResult = new CCMenuItemImage (badgeImage, badgeImage, null);
				toResult.Tag = 0;
				// Uses the same open/close toggle as the time badge, with the branches in the
				// other order.
				toResult.Target = delegate(object item) {
					if (toResult.Tag == 0) {
						foreach (CCNode node in toResult.Parent.Children) {
						node.RemoveAllChildrenByTag (999, true);
							node.Tag = 0;
						}
						AchiveInfo achiveInfo = new AchiveInfo ();
						achiveInfo.Tag = 999;
					
						CCNode parent = toResult.Parent;
						toResult.RemoveFromParent (true);
						parent.AddChild (toResult);
						toResult.AddChild (achiveInfo, -1);
						achiveInfo.Show ("Compleate'em all", "Compleate all challenges during one try.", new CCSprite ("images/AchIcons/ChallengesHits(walls)"));
						achiveInfo.Position = -toResult.Position + toResult.ContentSize.Center;
					} else {
						toResult.RemoveAllChildrenByTag (999, true);
						toResult.Tag = 0;
						return;
					}
					toResult.Tag++;
				};
				toResult.AddChild (new CCLabelTtf ("Wall", "Microsoft_Yi_Baiti", 37F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = toResult.ContentSize.Center + new CCPoint (0, 25),
					Scale = 0.5F
				});
				// The limit is drawn at the centre in a 22-point font scaled to 0.8.
				toResult.AddChild (new CCLabelTtf (string.Concat (Touches), "Microsoft_Yi_Baiti", 22F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = toResult.ContentSize.Center + new CCPoint (0, 0F),
					Scale = 0.8F
				});
				toResult.Scale = 0.2F;
				toResult.RunAction (new CCEaseBounceOut (new CCScaleTo (CCRandom.GetRandomFloat (0.2F, 0.6F), 1)));
				return toResult;
			}

			public override void CountPoints ()
			{
				if (isRecordExist()) {
					// The double cast keeps the ratio fractional. 2 hits against a limit of 5 give
					// A = 1 - 0.4 = 0.6, so with difficulty 1 and Price 50, Result = 1000 * 0.6 +
					// 50 = 650. 7 hits give A = -0.4.
					A = 1 - CurrentTouches / (double)Touches;
					Result = (int)(a * difficulty * A + Price);
					return;
				}
				// Reached only without a stored record, where isNewRecord is also false, so Result
				// is 0.
				if (!isNewRecord()) {
					Result = 0;
					return;
				}
                A = 1 - CurrentTouches / (double)Touches;
                Result = (int)(a * difficulty * A + Price);
                double recordA = 1 - _level.Statistics.TouchesWithBorders / (double)Touches;
				int recordResult = (int)(a * difficulty * recordA + Price);
				Result -= recordResult;
			}

			public override int ReturnCurrentResult ()
			{
				return _level.Statistics.TouchesWithBorders;
			}

			public override bool isRecordExist ()
			{
				return GlobalGameSettings.currentSettings.LevelResults.ContainsKey (_level.LevelTag);
			}

			public override bool isNewRecord ()
			{
				// Strictly fewer hits than the stored best counts as a new record.
				return GlobalGameSettings.currentSettings.LevelResults.ContainsKey (_level.LevelTag) && GlobalGameSettings.currentSettings.LevelResults [_level.LevelTag].TouchesWithWall > CurrentTouches;
			}

			public override string ToString ()
			{
				// Gives a readable description of the limit, e.g. "Complete level for 3
				// WallTouches".
				return string.Format ("Complete level for {0} WallTouches", Touches);
			}

			public override bool isComplited (SMLevelStatistics statistics)
			{
				// Any count up to and including the limit passes.
				return statistics.TouchesWithBorders <= Touches;
			}

			public override string GetTitle ()
			{
				return "Wall Hits";
			}

			public override void UpdateWithRecord (Level level)
			{
				if (GlobalGameSettings.currentSettings.LevelResults.ContainsKey (level.LevelTag)) {
					// The stored best count becomes the new limit.
					Touches = GlobalGameSettings.currentSettings.LevelResults [level.LevelTag].TouchesWithWall;
				}
			}

            public override string SecondLine()
            {
                return Touches.ToString();
            }

            public override int ThirdLine()
            {
                // Returns the stored record when present, otherwise the level's border-hit count.
                if (isRecordExist())
                    return GlobalGameSettings.currentSettings.LevelResults[_level.LevelTag].TouchesWithWall;
                else
                    return _level.Statistics.TouchesWithBorders;
            }
		}

		/// <summary>
		/// Challenge limiting touches with the line. It follows the wall trial's structure but
		/// reads TouchesWithLine from both ResultData and the level statistics.
		/// </summary>
		public class TouchesWithLineTrial : AnyTrial
		{
			public int Touches = 0;
			private int CurrentTouches;

			public TouchesWithLineTrial (int touches, double difficulty, int price)
			{
				Touches = touches;
				this.difficulty = difficulty;
				a=1000;
				Price = price;
			}

			public TouchesWithLineTrial (int touches, double difficulty, int price, Level level)
			{
				_level = level;
				Touches = touches;
				this.difficulty = difficulty;
				a=1000;
				Price = price;
			}

			public override void Consider (ResultData rd)
			{
				CurrentTouches = rd.TouchesWithLine;
				// Strictly more line touches than the limit ends the challenge while it is active.
				if (IsExist && rd.TouchesWithLine > Touches) {
					AnimationDead ();
				}
			}

			public override CCMenuItem GetSkin ()
			{
				CCMenuItem skin = GetStartSkin();
				// Adds the current touch count in gray under the limit label.
				skin.AddChild (new CCLabelTtf (string.Concat (CurrentTouches), "Microsoft_Yi_Baiti", 37F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = skin.ContentSize.Center + new CCPoint (0, -25),
					Color = CCColor3B.Gray,
					Scale = 0.5F
				});
				skin.Scale = 0.2F;
				skin.RunAction (new CCEaseBounceOut (new CCScaleTo (CCRandom.GetRandomFloat (0.2F, 0.6F), 1)));
				return skin;
			}

			public override CCMenuItem GetStartSkin ()
			{
				CCSprite badgeImage;
				if (IsWasExist || IsExist) {
					if (IsExist) {
						badgeImage = new CCSprite ("images/DoneAch");
					} else {
						badgeImage = new CCSprite ("images/WasDoneAch");
					}
				} else {
					badgeImage = new CCSprite ("images/UndoneAch");
				}
				var toResult = new CCMenuItemImage (badgeImage, badgeImage, null);
				toResult.Tag = 0;
				toResult.Target = delegate(object item) {
					if (toResult.Tag == 0) {
						foreach (CCNode node in toResult.Parent.Children) {
						node.RemoveAllChildrenByTag (999, true);
							node.Tag = 0;
						}
						AchiveInfo achiveInfo = new AchiveInfo ();
						achiveInfo.Tag = 999;
					
						CCNode parent = toResult.Parent;
						toResult.RemoveFromParent (true);
						parent.AddChild (toResult);
						toResult.AddChild (achiveInfo, -1);
						// Each trial shows its own icon in the popup, while the title and text are
						// shared.
						achiveInfo.Show ("Compleate'em all", "Compleate all challenges during one try.", new CCSprite ("images/AchIcons/ChallengesHits(Line)"));
						achiveInfo.Position = -toResult.Position + toResult.ContentSize.Center;
					} else {
						toResult.RemoveAllChildrenByTag (999, true);
						toResult.Tag = 0;
						return;
					}
					toResult.Tag++;
				};
				toResult.AddChild (new CCLabelTtf ("LineHit", "Microsoft_Yi_Baiti", 37F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = toResult.ContentSize.Center + new CCPoint (0, 25),
					Scale = 0.5F
				});
				toResult.AddChild (new CCLabelTtf (string.Concat (Touches), "Microsoft_Yi_Baiti", 22F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = toResult.ContentSize.Center + new CCPoint (0, 0F),
					Scale = 0.8F
				});
				toResult.Scale = 0.2F;
				toResult.RunAction (new CCEaseBounceOut (new CCScaleTo (CCRandom.GetRandomFloat (0.2F, 0.6F), 1)));
				return toResult;
			}

			public override void CountPoints ()
			{
				if (isRecordExist()) {
					// Zero touches give the maximum A = 1. At the limit A = 0 and Result is just
					// Price. Past the limit A turns negative.
					A = 1 - CurrentTouches / (double)Touches;
					Result = (int)(a * difficulty * A + Price);
					return;
				}
				// Reached only without a stored record, so Result is 0.
				if (!isNewRecord()) {
					Result = 0;
					return;
				}
                A = 1 - CurrentTouches / (double)Touches;
                Result = (int)(a * difficulty * A + Price);
                double recordA = 1 - _level.Statistics.TouchesWithLine / (double)Touches;
				int recordResult = (int)(a * difficulty * recordA + Price);
				Result -= recordResult;
			}

			public override int ReturnCurrentResult ()
			{
				return _level.Statistics.TouchesWithLine;
			}

			/// <summary>
			/// Returns the stored line-touch record, or -1 when the level has no entry.
			/// </summary>
			public override int GetRecord ()
			{
				int toResult;
				if (isRecordExist ()) {
					toResult = GlobalGameSettings.currentSettings.LevelResults [_level.LevelTag].TouchesWithLine;
				} else {
					toResult = -1;
				}
				return toResult;
			}

			public override bool isRecordExist ()
			{
				return GlobalGameSettings.currentSettings.LevelResults.ContainsKey (_level.LevelTag);
			}

			/// <summary>
			/// Unlike the other trials, this check does not call ContainsKey first. Any exception
			/// from the lookup is caught and gives false, and a stored count not above the current
			/// one also gives false.
			/// </summary>
			public override bool isNewRecord ()
			{
				try {
					if (GlobalGameSettings.currentSettings.LevelResults [_level.LevelTag].TouchesWithLine > CurrentTouches) {
						return true;
					}
				} catch {
					return false;
				}
				return false;
			}

			public override string ToString ()
			{
				return string.Format ("Complete level for {0} LineTouches", Touches);
			}

			public override bool isComplited (SMLevelStatistics statistics)
			{
				// Any count up to and including the limit passes.
				return statistics.TouchesWithLine <= Touches;
			}

			public override string GetTitle ()
			{
				return "Line Hits";
			}

			public override void UpdateWithRecord (Level level)
			{
				if (GlobalGameSettings.currentSettings.LevelResults.ContainsKey (level.LevelTag)) {
					// The stored best line-touch count becomes the new limit.
					Touches = GlobalGameSettings.currentSettings.LevelResults [level.LevelTag].TouchesWithLine;
				}
			}

            public override string SecondLine()
            {
                return Touches.ToString();
            }

            public override int ThirdLine()
            {
                // Returns the stored record when present, otherwise the level's line-touch count.
                if (isRecordExist())
                    return GlobalGameSettings.currentSettings.LevelResults[_level.LevelTag].TouchesWithLine;
                else
                    return _level.Statistics.TouchesWithLine;
            }
		}

		/// <summary>
		/// Challenge limiting the total length of drawn lines. The current value counts the line
		/// still being drawn.
		/// </summary>
		public class TotalLineLengthTrial : AnyTrial
		{
			public int Length = 0;
			private int CurrentLength;

			/// <summary>
			/// difficulty is taken as an int here and stored in the double field.
			/// </summary>
			public TotalLineLengthTrial (int length, int difficulty, int price)
			{
				Length = length;
				this.difficulty = difficulty;
				a = 1000;
				Price = price;
			}

			public TotalLineLengthTrial (float length, int difficulty, int price, Level level)
			{
				_level = level;
				// The float limit is truncated: 250.8 becomes 250.
				Length = (int)length;
				this.difficulty = difficulty;
				a=1000;
				Price = price;
			}

			public override void Consider (ResultData rd)
			{
				// Adds finished lines to the one in progress, then truncates: 120.7 + 30.5 = 151.2
				// becomes 151.
				CurrentLength = (int)(rd.TotalLinesLength + rd.LineLength);
				if (IsExist && CurrentLength > Length) {
					AnimationDead ();
				}
			}

			public override CCMenuItem GetSkin ()
			{
				CCMenuItem skin = GetStartSkin();
				// Shows the current length in gray under the limit label.
				skin.AddChild (new CCLabelTtf (string.Concat (CurrentLength), "Microsoft_Yi_Baiti", 37F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = skin.ContentSize.Center + new CCPoint (0f, -25f),
					Color = CCColor3B.Gray,
					Scale = 0.5F
				});
				skin.Scale = 0.2F;
				skin.RunAction (new CCEaseBounceOut (new CCScaleTo (CCRandom.GetRandomFloat (0.2F, 0.6F), 1)));
				return skin;
			}

			public override CCMenuItem GetStartSkin ()
			{
				CCSprite badgeImage;
				if (IsWasExist || IsExist) {
					if (IsExist) {
						badgeImage = new CCSprite ("images/DoneAch");
					} else {
						badgeImage = new CCSprite ("images/WasDoneAch");
					}
				} else {
					badgeImage = new CCSprite ("images/UndoneAch");
				}
				var toResult = new CCMenuItemImage (badgeImage, badgeImage, null);
				toResult.Tag = 0;
				toResult.Target = delegate(object item) {
					if (toResult.Tag == 0) {
						foreach (CCNode node in toResult.Parent.Children) {
						node.RemoveAllChildrenByTag (999, true);
							node.Tag = 0;
						}
						AchiveInfo achiveInfo = new AchiveInfo ();
						achiveInfo.Tag = 999;
					
						CCNode parent = toResult.Parent;
						toResult.RemoveFromParent (true);
						parent.AddChild (toResult);
						toResult.AddChild (achiveInfo, -1);
						achiveInfo.Show ("Compleate'em all", "Compleate all challenges during one try.", new CCSprite ("images/AchIcons/ChallengesLimitedLine"));
						achiveInfo.Position = -toResult.Position + toResult.ContentSize.Center;
					} else {
						toResult.RemoveAllChildrenByTag (999, true);
						toResult.Tag = 0;
						return;
					}
					toResult.Tag++;
				};
				// Scale and bounce are set before the labels are added. The labels are children,
				// so they scale with the badge either way.
				toResult.Scale = 0.2F;
				toResult.RunAction (new CCEaseBounceOut (new CCScaleTo (CCRandom.GetRandomFloat (0.2F, 0.6F), 1)));
				toResult.AddChild (new CCLabelTtf ("Length", "Microsoft_Yi_Baiti", 37F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = toResult.ContentSize.Center + new CCPoint (0, 25),
					Scale = 0.5F
				});
				toResult.AddChild (new CCLabelTtf (string.Concat (Length), "Microsoft_Yi_Baiti", 22F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = toResult.ContentSize.Center  + new CCPoint (0, 0F),
					Scale = 0.8F
				});
				return toResult;
			}

			public override void CountPoints ()
			{
				if (isRecordExist()) {
					// A current length of 0 would divide by zero, so A is set to Length itself: a
					// limit of 300 gives A = 300.
					if (CurrentLength == 0) {
						A = (double)Length;
					} else {
						// Limit 300 with 200 drawn gives A = 1.5 - 1 = 0.5. With difficulty 2 and
						// Price 10, Result = 1000 * 2 * 0.5 + 10 = 1010. Drawing exactly the limit
						// gives A = 0, and drawing more makes A negative.
						A = Length / (double)CurrentLength - 1;
					}
					Result = (int)(a * difficulty * A + Price);
					return;
				}
				// Reached only without a stored record, so Result is 0.
				if (!isNewRecord()) {
					Result = 0;
					return;
				}
				if (CurrentLength == 0) {
					A = (double)Length;
				} else {
					A = Length / (double)CurrentLength - 1;
				}
				Result = (int)(a * difficulty * A + Price);
				double recordA = _level.Statistics.TotalLineLength / (double)CurrentLength - 1;
				int recordResult = (int)(a * difficulty * recordA + Price);
				Result -= recordResult;
			}

			public override int ReturnCurrentResult ()
			{
				// Truncates the level's total length to an int.
				return (int)_level.Statistics.TotalLineLength;
			}

			public override int GetRecord ()
			{
				int toResult;
				if (isRecordExist()) {
					// The stored length is truncated to int, e.g. 151.9 becomes 151.
					toResult = (int)GlobalGameSettings.currentSettings.LevelResults [_level.LevelTag].TotalLinesLength;
				} else {
					toResult = -1;
				}
				return toResult;
			}

			public override bool isRecordExist ()
			{
				return GlobalGameSettings.currentSettings.LevelResults.ContainsKey (_level.LevelTag);
			}

			public override bool isNewRecord ()
			{
				// A new record needs a stored length strictly greater than CurrentLength.
				return GlobalGameSettings.currentSettings.LevelResults.ContainsKey (_level.LevelTag) && GlobalGameSettings.currentSettings.LevelResults [_level.LevelTag].TotalLinesLength > CurrentLength;
			}

			public override string ToString ()
			{
				return string.Format ("Complete level for {0} TotalLinesLength", Length);
			}

			public override bool isComplited (SMLevelStatistics statistics)
			{
				// Compares the untruncated statistic against the int limit, so 300.4 against a
				// limit of 300 fails.
				return statistics.TotalLineLength <= Length;
			}

			public override string GetTitle ()
			{
				return "Line Limit";
			}

			public override void UpdateWithRecord (Level level)
			{
				if (GlobalGameSettings.currentSettings.LevelResults.ContainsKey (level.LevelTag)) {
					// The stored length is truncated and becomes the new limit.
					Length = (int)GlobalGameSettings.currentSettings.LevelResults [level.LevelTag].TotalLinesLength;
				}
			}

            public override string SecondLine()
            {
                return Length.ToString();
            }

            public override int ThirdLine()
            {
                // Returns the stored record when present, otherwise the level's total length,
                // truncated either way.
                if (isRecordExist())
                    return (int)GlobalGameSettings.currentSettings.LevelResults[_level.LevelTag].TotalLinesLength;
                else
                    return (int)_level.Statistics.TotalLineLength;
            }
		}
	}
}
