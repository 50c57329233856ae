namespace LANVOLIX.Logic.LevelObjects
{
	/// <summary>
	/// Tags of the nodes a level adds while it runs.
	/// </summary>
	public enum LevelNodTags
	{
		MineParticle
	}
}
