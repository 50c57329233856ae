using Billing;

namespace LANVOLIX.Logic.Menu
{
    /// <summary>
    /// Связь магазина с покупками в сторе: продукты, их цены и купленные.
    /// </summary>
    public static class PurchasesServer
    {
        static readonly string[] Products = { "zone1", "zone2", "full" };
        static Shop _shop;

        public static void CreateConnection(Shop shop)
        {
            _shop = shop;
            foreach (var product in Store.GetProducts(Products))
            {
                shop.Items.Add(new PurchaseItem(product.Key, product.Value));
            }
            UpdatePurchases();
        }

        /// <summary>
        /// The store's answer arrives when the app is back from the purchase, so the shop then
        /// asks again and frees its buttons (OnForeground).
        /// </summary>
        public static void Buy(string name)
        {
            if (Store.Purchase(name))
            {
                _shop.Items.Find(item => item.name == name).condition = Condition.buy;
            }
            _shop.OnForeground();
        }

        public static void UpdatePurchases()
        {
            foreach (var item in _shop.Items)
            {
                if (Store.IsOwned(item.name))
                {
                    item.condition = Condition.buy;
                }
            }
            _shop.UpdateData();
        }
    }
}
