/*
 * A challenge that fails once any single line of the run grows longer than Length. Consider keeps
 * CurrentLength as the longest line so far, counting the one still being drawn, and starts the
 * failure animation when it passes Length. GetSkin and CountPoints read CurrentLength, so Consider
 * must run before them. GetStartSkin builds the badge, whose taps open and close an AchiveInfo
 * pop-up.
 */
using System;
using CocosSharp;
using LANVOLIX.Logic.StoryMode;

namespace LANVOLIX
{
	namespace Logic
	{
		/// <summary>
		/// No single line longer than Length (the "one line" challenge; the level shows it as the
		/// line colour fading over the first 150 pixels). The saved results keep no line length,
		/// so this challenge has no record to show or beat.
		/// </summary>
		public class LineLengthTrial : AnyTrial
		{
			public int Length = 0;
			private int CurrentLength;

			public LineLengthTrial (float length, double difficulty, int price, Level level)
			{
				_level = level;
				// The cast drops the fraction: 149.9 becomes 149.
				Length = (int)length;
				this.difficulty = difficulty;
				a = 1000;
				Price = price;
			}

			public override void Consider (ResultData rd)
			{
				// The longest line of the run, the one being drawn included.
				CurrentLength = Math.Max (_level.Statistics.MaxLineLength, (int)rd.LineLength);
				// With Length 300, a stroke reaching 320 pixels fails the challenge before the
				// finger lifts.
				if (IsExist && CurrentLength > Length) {
					AnimationDead ();
				}
			}

			public override CCMenuItem GetSkin ()
			{
				CCMenuItem skin = GetStartSkin();
				skin.AddChild (new CCLabelTtf (string.Concat (CurrentLength), "Microsoft_Yi_Baiti", 37F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = skin.ContentSize.Center + new CCPoint (0f, -25f),
					Color = CCColor3B.Gray,
					Scale = 0.5F
				});
				return skin;
			}

			public override CCMenuItem GetStartSkin ()
			{
				CCSprite badgeImage;
				// Three badge images: met in this run, met before, or never met.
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
				// Tag is the pop-up switch: 0 means closed and the next tap opens it, 1 means open
				// and the next tap closes it.
				toResult.Tag = 0;
				toResult.Target = delegate(object item) {
					if (toResult.Tag == 0) {
						// Closes any pop-up another badge has open and resets its switch, so at
						// most one shows.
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
						achiveInfo.Show ("One line", "Draw no line longer than " + Length + ".", new CCSprite ("images/AchIcons/ChallengesShortLine"));
						// Subtracting the badge's own position cancels it, so where the pop-up
						// appears does not depend on where the badge sits.
						achiveInfo.Position = -toResult.Position + toResult.ContentSize.Center;
					} else {
						toResult.RemoveAllChildrenByTag (999, true);
						toResult.Tag = 0;
						return;
					}
					toResult.Tag++;
				};
				toResult.AddChild (new CCLabelTtf ("Line", "Microsoft_Yi_Baiti", 37F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = toResult.ContentSize.Center + new CCPoint (0, 25),
					Scale = 0.5F
				});
				toResult.AddChild (new CCLabelTtf (string.Concat (Length), "Microsoft_Yi_Baiti", 22F){
					AnchorPoint = CCPoint.AnchorMiddle,
					Position = toResult.ContentSize.Center,
					Scale = 0.8F
				});
				toResult.Scale = 0.2F;
				// Each badge bounces in over a random 0.2 to 0.6 seconds, so badges shown together
				// do not land in step.
				toResult.RunAction (new CCEaseBounceOut (new CCScaleTo (CCRandom.GetRandomFloat (0.2F, 0.6F), 1)));
				return toResult;
			}

			/// <summary>
			/// Scored like the total length: A = Length / CurrentLength - 1, and only once the level
			/// has a saved result.
			/// </summary>
			public override void CountPoints ()
			{
				if (!isRecordExist ()) {
					Result = 0;
					return;
				}
				// If no line was drawn, A = Length, which avoids a division by zero. With Length
				// 300 and CurrentLength 200, A = 0.5, and at difficulty 1 and Price 10, Result =
				// 510. A 400-pixel line gives A = -0.25 and Result = -240.
				if (CurrentLength == 0) {
					A = (double)Length;
				} else {
					A = Length / (double)CurrentLength - 1;
				}
				Result = (int)(a * difficulty * A + Price);
			}

			public override int ReturnCurrentResult ()
			{
				// Reads the saved statistic, not CurrentLength, so the line being drawn is not
				// counted here.
				return _level.Statistics.MaxLineLength;
			}

			public override int GetRecord ()
			{
				return -1;
			}

			public override bool isRecordExist ()
			{
				return GlobalGameSettings.currentSettings.LevelResults.ContainsKey (_level.LevelTag);
			}

			public override bool isNewRecord ()
			{
				return false;
			}

			public override bool isComplited (SMLevelStatistics statistics)
			{
				// The limit is inclusive: a longest line of exactly Length still meets the
				// challenge.
				return statistics.MaxLineLength <= Length;
			}

			public override string GetTitle ()
			{
				return "One Line";
			}

			public override void UpdateWithRecord (Level level)
			{
			}

			public override string SecondLine ()
			{
				return Length.ToString ();
			}

			public override int ThirdLine ()
			{
				return _level.Statistics.MaxLineLength;
			}
		}
	}
}
