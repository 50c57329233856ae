// Stand-in for Android's Context (Android.Content.Context): the app's handle on the system, here only
// a Java object the analytics SDK keys its instance by.
namespace Android.Content
{
	public class Context : Java.Lang.Object
	{
		public Context ()
		{
		}
	}
}
