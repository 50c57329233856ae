/*
 * Checks the Google Analytics v2 binding as this program's tests see it, where each hit is printed
 * as one "hit" line of field=value pairs and read back through TestGame.Printed. The tests cover
 * opt-out and its callback, tracker lookup by id, custom dimensions and metrics carried onto later
 * events, log levels, transaction builders and the check on a JNI handle's class.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Xamarin.GoogleAnalyticsV2.Tracking;
using Xunit;

namespace Tests
{
	public class BindingTests
	{
		/// <summary>
		/// It derives from Java.Lang.Object because the binding's callback interface requires it.
		/// Reported stays null until the callback runs, so Assert.True fails if it is never told.
		/// </summary>
		class OptOutCallback : Java.Lang.Object, GoogleAnalytics.IAppOptOutCallback
		{
			public bool? Reported;
			public void ReportAppOptOut (bool optedOut) => Reported = optedOut;
		}

		/// <summary>
		/// Each call passes a new Context to GetInstance.
		/// </summary>
		static GoogleAnalytics NewAnalytics () => GoogleAnalytics.GetInstance (new Android.Content.Context ());

		/// <summary>
		/// Trim drops the trailing newline, so one printed line compares exactly and no output
		/// compares as "".
		/// </summary>
		static string Output (Action action) => TestGame.Printed (action).Trim ();

		static readonly Dictionary<string, string> view = new Dictionary<string, string> {
			{ ModelFields.HitType, ModelFields.AppView }, { ModelFields.AppScreen, "Main menu" },
		};

		[Fact]
		public void SentHitPrintsItsFields ()
		{
			// ModelFields.AppScreen is printed under the name description.
			Assert.Equal ("hit hitType=appview description=Main menu", Output (() => NewAnalytics ().SendHit (view)));
		}

		[Fact]
		public void OptedOutAppSendsNothingAndTheCallbackIsTold ()
		{
			var analytics = NewAnalytics ();
			var callback = new OptOutCallback ();
			analytics.SetAppOptOut (true);
			// Opt-out is set before the request, so the callback is expected to receive true.
			analytics.RequestAppOptOut (callback);
			Assert.Equal ("", Output (() => analytics.SendHit (view)));
			Assert.True (callback.Reported);
		}

		[Fact]
		public void SameIdGivesSameTrackerAndTheFirstIsDefault ()
		{
			var analytics = NewAnalytics ();
			var first = analytics.GetTracker ("UA-1-1");
			Assert.Same (first, analytics.GetTracker ("UA-1-1"));
			Assert.NotSame (first, analytics.GetTracker ("UA-2-1"));
			Assert.Same (first, analytics.DefaultTracker);
		}

		[Fact]
		public void TrackerEventIsSentWithTheCustomDimensionsSetBefore ()
		{
			var tracker = NewAnalytics ().GetTracker ("UA-1-1");
			// Dimension index 6 and metric index 16 appear as customDimension6 and customMetric16
			// after the event's own fields.
			tracker.SetCustomDimensionsAndMetrics (new Dictionary<Java.Lang.Integer, string> { { new Java.Lang.Integer (6), "p1" } },
				new Dictionary<Java.Lang.Integer, Java.Lang.Long> { { new Java.Lang.Integer (16), new Java.Lang.Long (1) } });
			Assert.Equal ("hit hitType=event trackingId=UA-1-1 eventCategory=Game eventAction=Entered eventLabel=p1 eventValue=33 customDimension6=p1 customMetric16=1",
				Output (() => tracker.TrackEvent ("Game", "Entered", "p1", 33)));
		}

		[Fact]
		public void LogPrintsByLevelAndDebugLinesOnlyInDebug ()
		{
			// With debug off, DDebug prints nothing and W prints with the "GAV2 W:" prefix.
			Log.SetDebug (false);
			Assert.Equal ("GAV2 W: shown", Output (() => { Log.DDebug ("hidden"); Log.W ("shown"); }));
		}

		[Fact]
		public void TransactionReadsBackItsValuesAndItems ()
		{
			var transaction = new Transaction.Builder ("T-1", 3980000).SetAffiliation ("shop").SetCurrencyCode ("EUR").SetTotalTaxInMicros (500000).Build ();
			transaction.AddItem (new Transaction.Item.Builder ("SKU-1", "Hints", 1990000, 2).SetProductCategory ("Extras").Build ());
			// Amounts are in micros, so 3980000 is 3.98. Shipping was never set and reads back as
			// 0.
			Assert.Equal (("T-1", "shop", "EUR", 3980000L, 500000L, 0L), (transaction.TransactionId, transaction.Affiliation, transaction.CurrencyCode,
				transaction.TotalCostInMicros, transaction.TotalTaxInMicros, transaction.ShippingCostInMicros));
			var item = Assert.Single (transaction.Items);
			Assert.Equal (("SKU-1", "Hints", "Extras", 1990000L, 2L), (item.SKU, item.Name, item.Category, item.PriceInMicros, item.Quantity));
		}

		[Fact]
		public void InvokerRefusesAHandleOfAnotherClass ()
		{
			var tracker = NewAnalytics ().GetTracker ("UA-1-1");
			// The tracker's handle belongs to the Java class Tracker. Asking for IServiceManager
			// through it throws, and the message names that class.
			var e = Assert.Throws<InvalidCastException> (() => Java.Lang.Object.GetObject<IServiceManager> (tracker.Handle, JniHandleOwnership.DoNotTransfer));
			Assert.Contains ("com.google.analytics.tracking.android.Tracker", e.Message);
		}
	}
}
