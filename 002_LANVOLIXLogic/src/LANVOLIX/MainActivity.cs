using Android.App;
using Android.OS;
using CocosSharp;
using LANVOLIX.Logic;
using LANVOLIX.Logic.Menu;
using Xamarin.GoogleAnalyticsV2.Tracking;

namespace LANVOLIX
{
	/// <summary>
	/// The activity Android creates: it makes the analytics tracker, loads the saved game and runs the
	/// engine with the game's AppDelegate.
	/// </summary>
	public class MainActivity : Activity
	{
		public static Tracker tracker;
		public static MainActivity m;

		protected override void OnCreate(Bundle bundle)
		{
			base.OnCreate(bundle);
			m = this;
			// The game's tracking id is not in the tree; this is a placeholder.
			tracker = GoogleAnalytics.GetInstance(this).GetTracker("UA-XXXXX-Y");
			GlobalGameSettings.currentSettings = GameSettings.ReadSettings();
			MainPage.analyt.GameMonitoring(true);

			var application = new CCApplication();
			application.ApplicationDelegate = new AppDelegate();
			application.StartGame();
		}

		protected override void OnPause()
		{
			base.OnPause();
			GameSettings.WriteSettings(GlobalGameSettings.currentSettings);
			// Metric 16 goes out with the next hit when the player leaves without having played.
			if (MainMenuLayer.EnteredGameNoPlay)
			{
				MainPage.analyt.EnteredMenuNoGame();
			}
			MainPage.analyt.GameHide();
			if (IsFinishing)
			{
				MainPage.analyt.GameMonitoring(false);
				CCApplication.SharedApplication.ExitGame();
			}
		}
	}
}
