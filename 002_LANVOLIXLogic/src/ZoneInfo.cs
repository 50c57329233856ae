using System.Collections.Generic;
using System.Linq;

namespace LANVOLIX.Logic
{
	/// <summary>
	/// One zone: its level tags in play order, whether it is open (bought), how far the player has
	/// got in it (LastLevel, an index into ZoneLevels) and the level being played (SelectedLevel).
	/// A closed zone lets only its trial levels be played, up to LastLevel.
	/// </summary>
	public class ZoneInfo
	{
		public List<int> ZoneLevels;

		public List<int> TrialLevels;

		public bool isOpened;

		public int LastLevel;

		public int SelectedLevel;

		public int Price;

		/// <summary>
		/// Set once the zone's last level has been started.
		/// </summary>
		public bool oncepassed;

		public ZoneInfo()
		{
		}

		public ZoneInfo(IEnumerable<int> levels, IEnumerable<int> trialLevels, bool opened, int price)
		{
			ZoneLevels = levels.ToList();
			TrialLevels = trialLevels.ToList();
			isOpened = opened;
			Price = price;
		}

		public bool HasTrialLevels
		{
			get { return TrialLevels.Count > 0; }
		}

		public int CurrentLevelTag
		{
			get { return ZoneLevels[SelectedLevel]; }
		}

		/// <summary>
		/// The tag of the zone's last level, the one with no next level to go to.
		/// </summary>
		public int LastLevelTag
		{
			get { return ZoneLevels[ZoneLevels.Count - 1]; }
		}

		public void Open()
		{
			isOpened = true;
		}

		/// <summary>
		/// After the selected level is passed: unless stayHere, the level after it becomes
		/// reachable (LastLevel moves up to it, never down). Returns whether the zone has a level
		/// after the selected one.
		/// </summary>
		public bool OpenNextLevel(bool stayHere)
		{
			if (SelectedLevel + 1 >= ZoneLevels.Count)
			{
				return false;
			}
			if (!stayHere && LastLevel < SelectedLevel + 1)
			{
				LastLevel = SelectedLevel + 1;
			}
			return true;
		}
	}
}
