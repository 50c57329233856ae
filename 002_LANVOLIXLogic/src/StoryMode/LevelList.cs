/*
 * Holds a static list of available levels and a fixed count of 50.
 */
using System.Collections.Generic;

namespace LANVOLIX.Logic.StoryMode
{
    public static class LevelList
    {
        public static List<int> AvalibleLevels { get; set; }
        public static int LevelCount = 50;
    }
}
