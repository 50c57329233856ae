
/*
 * Tracks one story level's star rule and the per-attempt counters. Stars are computed on each read
 * from currentDeathes against the StarsDeathes thresholds. ResetAll clears the counters for line
 * and border use, the time and the pickup flag. It leaves deaths, best time, completion and the
 * thresholds as they are.
 */
namespace LANVOLIX.Logic.StoryMode
{
    public class SMLevelStatistics
    {
        public int[] StarsDeathes { get; set; }
        public int[] TimeDeathes { get; set; }
        public int currentDeathes { get; set; }       
        public int currentTime { get; set; }
        public int BestWalkthroughSeconds { get; set; }
        public bool AlreadyDone { get; set; }


        public int TimeFromBornToDeath { get; set; }
        public int TimeFromDeathToComplete { get; set; }

        /// <summary>
        /// Starts at 3 and loses one for each threshold that currentDeathes exceeds. With {2, 4, 9}
        /// and 5 deaths, 5 exceeds both 2 and 4, so 1 star remains. Because the count can drop by
        /// as many as there are thresholds, more than three thresholds can give a negative value.
        /// </summary>
        public int Stars
        {
            get {
                int stars = 3;
                for (int i = 0; i < StarsDeathes.Length; i++)
                {
                    if (currentDeathes > StarsDeathes[i])
                        stars--;
                }
                return stars;
            }
        }

        public int TouchesWithBorders { get; set; }
        public int TotalLines { get; set; }

        public int TouchesWithLine { get; set; }
        public int MinTouches { get; set; }

        public float TotalLineLength { get; set; }

        public bool StuffTaked { get; set; }
        public int MaxLineLength { get; set; }

        /// <summary>
        /// timeDeathes defaults to null. Level02 instead passes an empty array.
        /// </summary>
        public SMLevelStatistics(int[] starsDeathes, int[] timeDeathes = null)
        {
            this.StarsDeathes = starsDeathes;
            this.TimeDeathes = timeDeathes;
        }

        /// <summary>
        /// currentDeathes, BestWalkthroughSeconds, AlreadyDone and the two time-span counters are
        /// not reset here.
        /// </summary>
        public void ResetAll()
        {
            StuffTaked = false;
            currentTime = 0;
            MaxLineLength = 0;
            TotalLineLength = 0;
            TouchesWithBorders = 0;
            TouchesWithLine = 0;
        }

    }
}
