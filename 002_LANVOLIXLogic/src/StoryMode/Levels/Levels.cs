namespace LANVOLIX.Logic.StoryMode.Levels
{
    /// <summary>
    /// Level tags named after their level classes: the tag is the level's number less one.
    /// </summary>
    public static class Levels
    {
        public const int Level32 = 31;
        public const int Level33 = 32;
    }
}
