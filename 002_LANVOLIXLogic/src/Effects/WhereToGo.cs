/*
 * Enumerates four navigation targets, one being a selector for a new zone.
 */
using CocosSharp;

namespace LANVOLIX.Logic.Effects
{
    public enum WhereToGo{ ToLevelSelector, ToSomeLevel, ToMainMenu, ToLevelSelectorNewZone}
}
