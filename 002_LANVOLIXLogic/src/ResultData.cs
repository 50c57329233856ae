namespace LANVOLIX.Logic
{
	/// <summary>
	/// One run's results so far, handed to the challenge being played (Level.UpdateResultsForAchive).
	/// </summary>
	public class ResultData
	{
		public int Time;

		public int TouchesWithWall;

		public int TouchesWithLine;

		/// <summary>
		/// Finished lines; LineLength is the line still being drawn.
		/// </summary>
		public float TotalLinesLength;

		public float LineLength;
	}
}
