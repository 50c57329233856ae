// Stand-in for the Java analytics SDK's GoogleAnalytics class (com/google/analytics/tracking/android),
// which the binding calls through JNIEnv by its Java method names. There is no server: a hit sent is
// printed as one line of its fields on standard output.
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Runtime;

namespace AnalyticsSdk
{
	[Register ("com/google/analytics/tracking/android/GoogleAnalytics")]
	public class GoogleAnalytics
	{
		static readonly Dictionary<object, GoogleAnalytics> instances = new Dictionary<object, GoogleAnalytics> ();

		readonly Dictionary<string, Tracker> trackers = new Dictionary<string, Tracker> ();
		Tracker defaultTracker;
		bool debug;
		bool appOptOut;

		/// <summary>
		/// One instance for each context.
		/// </summary>
		public static GoogleAnalytics getInstance (object context)
		{
			lock (instances) {
				if (!instances.TryGetValue (context, out var instance))
					instances [context] = instance = new GoogleAnalytics ();
				return instance;
			}
		}

		/// <summary>
		/// The same tracker for the same id; the first one made becomes the default.
		/// </summary>
		public Tracker getTracker (string trackingId)
		{
			if (!trackers.TryGetValue (trackingId, out var tracker)) {
				trackers [trackingId] = tracker = new Tracker (this, trackingId);
				defaultTracker ??= tracker;
			}
			return tracker;
		}

		public Tracker getDefaultTracker () => defaultTracker;

		public void setDefaultTracker (Tracker tracker) => defaultTracker = tracker;

		public void closeTracker (Tracker tracker)
		{
			trackers.Remove (tracker.TrackingId);
			if (defaultTracker == tracker)
				defaultTracker = null;
		}

		public void setDebug (bool debug) => this.debug = debug;

		public bool isDebugEnabled () => debug;

		public void setAppOptOut (bool optOut) => appOptOut = optOut;

		/// <summary>
		/// Tells the callback (reportAppOptOut) whether the app is opted out.
		/// </summary>
		public void requestAppOptOut (object callback) => JNIEnv.CallJava (callback, "reportAppOptOut", "(Z)V", appOptOut);

		/// <summary>
		/// Prints the hit's fields as one line; nothing while the app is opted out.
		/// </summary>
		public void sendHit (IDictionary<object, object> hit)
		{
			if (!appOptOut)
				Console.WriteLine ("hit " + string.Join (" ", hit.Select (field => field.Key + "=" + field.Value)));
		}
	}
}
