// The analytics binding (001) as an app uses it: its instance and trackers, a raw hit, opt-out, the
// SDK's log, a transaction with items, and tracker events. Hits and log lines print on standard output.
using System;
using System.Collections.Generic;
using Xamarin.GoogleAnalyticsV2.Tracking;

/// <summary>
/// Deriving from Java.Lang.Object gives the callback its own handle in JNIEnv's table as soon as it
/// is constructed, so it can be passed as a Java object to RequestAppOptOut.
/// </summary>
class OptOutCallback : Java.Lang.Object, GoogleAnalytics.IAppOptOutCallback
{
	public void ReportAppOptOut (bool optedOut)
	{
		Console.WriteLine ("opted out: " + optedOut);
	}
}

static class Program
{
	static void Main ()
	{
		var analytics = GoogleAnalytics.GetInstance (new Android.Content.Context ());
		var game = analytics.GetTracker ("UA-1000-1");
		var shop = analytics.GetTracker ("UA-2000-1");
		Console.WriteLine ("default tracker is the first: " + (analytics.DefaultTracker == game));
		analytics.DefaultTracker = shop;
		Console.WriteLine ("default tracker now the shop's: " + (analytics.DefaultTracker == shop));
		analytics.SetDebug (true);
		Console.WriteLine ("debug: " + analytics.IsDebugEnabled);

		var view = new Dictionary<string, string> {
			{ ModelFields.HitType, ModelFields.AppView }, { ModelFields.TrackingId, "UA-1000-1" }, { ModelFields.AppScreen, "Main menu" },
		};
		analytics.SendHit (view);
		analytics.SetAppOptOut (true);
		analytics.RequestAppOptOut (new OptOutCallback ());
		analytics.SendHit (view);	// opted out: not sent
		analytics.SetAppOptOut (false);

		Log.I ("started");
		Log.WDebug ("not shown: debug logging is off");
		Log.SetDebug (true);
		Log.DDebug ("debug logging is on");

		// Amounts are in micros, millionths of the currency unit. The total 5970000 is 5.97 EUR,
		// which equals the two items below: 2 × 1990000 + 1 × 1990000. Tax 950000 (0.95) and
		// shipping 0 are passed as separate values and are not worked out from the items.
		var transaction = new Transaction.Builder ("T-1", 5970000).SetAffiliation ("In-game shop").SetCurrencyCode ("EUR")
			.SetTotalTaxInMicros (950000).SetShippingCostInMicros (0).Build ();
		// The price is per unit and the last argument is the quantity, so this item stands for 2 ×
		// 1990000 = 3980000 micros.
		transaction.AddItem (new Transaction.Item.Builder ("HINT-5", "Five hints", 1990000, 2).SetProductCategory ("Hints").Build ());
		transaction.AddItem (new Transaction.Item.Builder ("LEVELS-2", "Second world", 1990000, 1).SetProductCategory ("Levels").Build ());
		Console.WriteLine ("transaction {0} ({1}, {2}): total {3}, tax {4}, shipping {5} micros", transaction.TransactionId, transaction.Affiliation,
			transaction.CurrencyCode, transaction.TotalCostInMicros, transaction.TotalTaxInMicros, transaction.ShippingCostInMicros);
		foreach (var item in transaction.Items)
			Console.WriteLine ("  item {0} {1} ({2}): {3} x {4} micros", item.SKU, item.Name, item.Category, item.Quantity, item.PriceInMicros);

		// The tracker holds dimension 6 and metric 16 and clears them after one send, so the event
		// below carries them and the screen view after it does not.
		game.SetCustomDimensionsAndMetrics (new Dictionary<Java.Lang.Integer, string> { { new Java.Lang.Integer (6), "player-42" } },
			new Dictionary<Java.Lang.Integer, Java.Lang.Long> { { new Java.Lang.Integer (16), new Java.Lang.Long (1) } });
		// The label repeats the player name set as dimension 6, and 33 is the event's value.
		game.TrackEvent ("Game", "Entered", "player-42", 33);
		game.SendView ("Level selector");
	}
}
