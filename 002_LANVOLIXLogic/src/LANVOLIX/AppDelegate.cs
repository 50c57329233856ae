using CocosSharp;
using LANVOLIX.Logic;
using LANVOLIX.Logic.Menu;

namespace LANVOLIX
{
	/// <summary>
	/// The engine's application delegate: sets the 800x480 design size and shows the main menu.
	/// </summary>
	public class AppDelegate : CCApplicationDelegate
	{
		public static int desiredWidth = 800;
		public static int desiredHeight = 480;

		public override void ApplicationDidFinishLaunching(CCApplication application, CCWindow mainWindow)
		{
			mainWindow.SetDesignResolutionSize(desiredWidth, desiredHeight, CCSceneResolutionPolicy.ShowAll);
			GraphicsManager.InitGraphicsManager();
			// As the loader does before it builds the main menu.
			GraphicsManager.LoadMainMenu();
			mainWindow.RunWithScene(new MainPage(mainWindow));
		}
	}
}
