using System.Collections.Generic;

namespace LANVOLIX.Logic
{
	/// <summary>
	/// A level's saved best results (lower is better for each counter) and its five challenge
	/// marks: three challenges, the 2x combo and the 3x combo.
	/// </summary>
	public class StoryModeLevelResults
	{
		public int Time;

		public int Deathes;

		public int LineCount;

		public bool StuffTaked;

		public float TotalLinesLength;

		public int TouchesWithLine;

		public int TouchesWithWall;

		public List<bool> Scores;
	}
}
