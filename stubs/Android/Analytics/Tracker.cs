// Stand-in for the Java analytics SDK's Tracker class: events, custom dimensions and metrics, and
// screen views become hits sent through its GoogleAnalytics instance, under the SDK's field names.
using System.Collections.Generic;
using Android.Runtime;

namespace AnalyticsSdk
{
	[Register ("com/google/analytics/tracking/android/Tracker")]
	public class Tracker
	{
		readonly GoogleAnalytics analytics;
		readonly Dictionary<object, object> custom = new Dictionary<object, object> ();

		internal Tracker (GoogleAnalytics analytics, string trackingId)
		{
			this.analytics = analytics;
			TrackingId = trackingId;
		}

		internal string TrackingId { get; }

		public void trackEvent (string category, string action, string label, object value)
		{
			Send ("event", new Dictionary<object, object> {
				{ "eventCategory", category }, { "eventAction", action }, { "eventLabel", label }, { "eventValue", value },
			});
		}

		/// <summary>
		/// Kept until the tracker's next hit, which carries them as customDimension{index} and
		/// customMetric{index}.
		/// </summary>
		public void setCustomDimensionsAndMetrics (IDictionary<object, object> dimensions, IDictionary<object, object> metrics)
		{
			if (dimensions != null)
				foreach (var d in dimensions)
					custom ["customDimension" + d.Key] = d.Value;
			if (metrics != null)
				foreach (var m in metrics)
					custom ["customMetric" + m.Key] = m.Value;
		}

		public void sendView (string screenName)
		{
			Send ("appview", new Dictionary<object, object> { { "description", screenName } });
		}

		void Send (string hitType, Dictionary<object, object> fields)
		{
			var hit = new Dictionary<object, object> { { "hitType", hitType }, { "trackingId", TrackingId } };
			foreach (var field in fields)
				if (field.Value != null)
					hit [field.Key] = field.Value;
			foreach (var field in custom)
				hit [field.Key] = field.Value;
			custom.Clear ();
			analytics.sendHit (hit);
		}
	}
}
