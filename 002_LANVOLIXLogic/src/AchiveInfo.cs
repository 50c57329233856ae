using CocosSharp;

namespace LANVOLIX.Logic
{
	/// <summary>
	/// The pop-up a challenge badge opens: the challenge's icon with its title above and its text
	/// below. It fades in, stays three seconds and fades out; the badge removes it (tag 999).
	/// </summary>
	public class AchiveInfo : CCNode
	{
		public void Show(string title, string text, CCSprite icon)
		{
			CCNode[] parts = {
				icon,
				new CCLabelTtf(title, "Microsoft_Yi_Baiti", 37f) { AnchorPoint = CCPoint.AnchorMiddle, Position = new CCPoint(0, 90), Scale = 0.6f },
				new CCLabelTtf(text, "Microsoft_Yi_Baiti", 37f) { AnchorPoint = CCPoint.AnchorMiddle, Position = new CCPoint(0, -90), Scale = 0.45f }
			};
			foreach (CCNode part in parts)
			{
				part.Opacity = 0;
				part.RunAction(new CCSequence(new CCFadeIn(0.2f), new CCFadeTo(3f, 255), new CCFadeOut(0.5f)));
				AddChild(part);
			}
		}
	}
}
