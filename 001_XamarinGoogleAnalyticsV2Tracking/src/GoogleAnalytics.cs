using Android.Runtime;
using Android.Content;

namespace Xamarin.GoogleAnalyticsV2.Tracking {
	public partial class GoogleAnalytics {
	}
}
