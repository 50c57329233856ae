/*
 * Enumerates three selector modes: Normal, isFromTutorial and InnerTransition.
 */
using CocosSharp;

namespace LANVOLIX.Logic.StoryMode
{
    public enum   LevelSelectorUsingType { Normal, isFromTutorial, InnerTransition }
}
