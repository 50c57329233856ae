/*
 * Holds the source and target item tags for a selector transition.
 */
namespace LANVOLIX.Logic.StoryMode
{
	public class LevelSelectorTransitionInfo
	{
		public int TagFrom { get; set; }

		public int TagTo { get; set; }
	}
}
