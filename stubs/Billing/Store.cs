// Stand-in for the app store's billing service: it lists the products it is asked for with the
// prices its catalogue holds, reports none owned and answers every purchase as not paid. Only a
// test adds to Owned (as if the store had taken the payment); nothing in the game or the start does.
using System.Collections.Generic;

namespace Billing
{
	public static class Store
	{
		static readonly Dictionary<string, string> Catalogue = new Dictionary<string, string>
		{
			{ "zone1", "59,00" }, { "zone2", "59,00" }, { "full", "99,00" }
		};

		public static readonly HashSet<string> Owned = new HashSet<string>();

		/// <summary>The asked-for products the catalogue holds, with their prices.</summary>
		public static List<KeyValuePair<string, string>> GetProducts(IEnumerable<string> ids)
		{
			var products = new List<KeyValuePair<string, string>>();
			foreach (string id in ids)
			{
				if (Catalogue.ContainsKey(id))
					products.Add(new KeyValuePair<string, string>(id, Catalogue[id]));
			}
			return products;
		}

		public static bool IsOwned(string id)
		{
			return Owned.Contains(id);
		}

		/// <summary>Whether the purchase was paid: never, here.</summary>
		public static bool Purchase(string id)
		{
			return false;
		}
	}
}
