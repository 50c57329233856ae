using Android.Content;

namespace LANVOLIX
{
	/// <summary>
	/// The main menu's links and exit, through the running activity.
	/// </summary>
	public static class IntroLayer
	{
		public static void Rate()
		{
			Open("https://play.google.com/store/apps/details?id=com.lorsatix.rutz");
		}

		public static void OurVkUriLink()
		{
			Open("https://vk.com/rutzgame");
		}

		/// <summary>
		/// The tree holds no Facebook page address, so nothing is opened.
		/// </summary>
		public static void OurFbUriLink()
		{
		}

		public static void Exit()
		{
			MainActivity.m.Finish();
		}

		static void Open(string address)
		{
			MainActivity.m.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(address)));
		}
	}
}
