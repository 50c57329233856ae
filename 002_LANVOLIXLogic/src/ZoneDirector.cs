using System.Collections.Generic;

namespace LANVOLIX.Logic
{
	/// <summary>
	/// The zones of the game in order (0 the tutorial, then zones I and II) and the one in play.
	/// </summary>
	public class ZoneDirector
	{
		public List<ZoneInfo> Zones;

		/// <summary>
		/// The zone shown in the level selector, whose levels are being played.
		/// </summary>
		public int SelectedZonePointer;

		public ZoneInfo SelectedZone
		{
			get { return Zones[SelectedZonePointer]; }
		}

		/// <summary>
		/// The code reads the zone in play under this name too; it is the same zone.
		/// </summary>
		public int CurrentZonePointer
		{
			get { return SelectedZonePointer; }
		}

		public ZoneInfo CurrentZone
		{
			get { return SelectedZone; }
		}
	}
}
