/*
 * Holds font file names as public static strings in namespace ResoursesManager, which differs from
 * the ResourseManager namespace used for Images.
 */
namespace ResoursesManager
{
    public static class Fonts
    {
        public static string Akashi_25_xnb = "Akashi-25.xnb";
        public static string Akashi_30_xnb = "Akashi-30.xnb";
        public static string Akashi_40_xnb = "Akashi-40.xnb";
        public static string Font_xnb = "Font.xnb";
        public static string Font50_xnb = "Font50.xnb";
        public static string Microsoft_Yi_Baiti_xnb = "Microsoft_Yi_Baiti.xnb";
    }
}
