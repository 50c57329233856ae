// Stand-in for the Java analytics SDK's Transaction, Transaction.Builder, Transaction.Item and
// Transaction.Item.Builder: an e-commerce transaction and its items, keeping the values they are
// built with (money in micros).
using System.Collections.Generic;
using Android.Runtime;

namespace AnalyticsSdk
{
	[Register ("com/google/analytics/tracking/android/Transaction")]
	public sealed class Transaction
	{
		readonly string transactionId, affiliation, currencyCode;
		readonly long totalCostInMicros, totalTaxInMicros, shippingCostInMicros;
		readonly List<Item> items = new List<Item> ();

		Transaction (Builder b)
		{
			transactionId = b.transactionId;
			totalCostInMicros = b.totalCostInMicros;
			affiliation = b.affiliation;
			currencyCode = b.currencyCode;
			totalTaxInMicros = b.totalTaxInMicros;
			shippingCostInMicros = b.shippingCostInMicros;
		}

		public string getTransactionId () => transactionId;
		public string getAffiliation () => affiliation;
		public string getCurrencyCode () => currencyCode;
		public long getTotalCostInMicros () => totalCostInMicros;
		public long getTotalTaxInMicros () => totalTaxInMicros;
		public long getShippingCostInMicros () => shippingCostInMicros;
		public List<Item> getItems () => new List<Item> (items);
		public void addItem (Item item) => items.Add (item);

		[Register ("com/google/analytics/tracking/android/Transaction$Builder")]
		public sealed class Builder
		{
			internal readonly string transactionId;
			internal readonly long totalCostInMicros;
			internal string affiliation, currencyCode;
			internal long totalTaxInMicros, shippingCostInMicros;

			public Builder (string transactionId, long totalCostInMicros)
			{
				this.transactionId = transactionId;
				this.totalCostInMicros = totalCostInMicros;
			}

			public Builder setAffiliation (string affiliation) { this.affiliation = affiliation; return this; }
			public Builder setCurrencyCode (string currencyCode) { this.currencyCode = currencyCode; return this; }
			public Builder setTotalTaxInMicros (long totalTaxInMicros) { this.totalTaxInMicros = totalTaxInMicros; return this; }
			public Builder setShippingCostInMicros (long shippingCostInMicros) { this.shippingCostInMicros = shippingCostInMicros; return this; }
			public Transaction build () => new Transaction (this);
		}

		[Register ("com/google/analytics/tracking/android/Transaction$Item")]
		public sealed class Item
		{
			readonly string sku, name, category;
			readonly long priceInMicros, quantity;

			Item (Builder b)
			{
				sku = b.sku;
				name = b.name;
				priceInMicros = b.priceInMicros;
				quantity = b.quantity;
				category = b.category;
			}

			public string getSKU () => sku;
			public string getName () => name;
			public string getCategory () => category;
			public long getPriceInMicros () => priceInMicros;
			public long getQuantity () => quantity;

			[Register ("com/google/analytics/tracking/android/Transaction$Item$Builder")]
			public sealed class Builder
			{
				internal readonly string sku, name;
				internal readonly long priceInMicros, quantity;
				internal string category;

				public Builder (string sku, string name, long priceInMicros, long quantity)
				{
					this.sku = sku;
					this.name = name;
					this.priceInMicros = priceInMicros;
					this.quantity = quantity;
				}

				public Builder setProductCategory (string category) { this.category = category; return this; }
				public Item build () => new Item (this);
			}
		}
	}
}
