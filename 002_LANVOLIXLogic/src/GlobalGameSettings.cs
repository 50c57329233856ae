namespace LANVOLIX.Logic
{
	/// <summary>
	/// The game's state while it runs: the saved game in play and the zone the level selector last
	/// showed (not saved).
	/// </summary>
	public static class GlobalGameSettings
	{
		public static GameSettings currentSettings;

		public static int lastZone;

		public static ZoneInfo getZoneById(int id)
		{
			return currentSettings.SharedZoneDirector.Zones[id];
		}
	}
}
