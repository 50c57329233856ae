/*
 * Enumerates two selector fill layouts: Standard and SnakeLike.
 */
namespace LANVOLIX.Logic.StoryMode
{
    public enum SelectorFillType { Standard, SnakeLike }
}
