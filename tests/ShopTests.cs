/*
 * Each test starts the game, drives the shop and checks its products, purchase outcomes and the
 * currency unlock. OpenShop taps the gear and finds the Shop node in the running scene. TapBuy
 * finds the product's index in shop.Items and reads the matching button from the private
 * BuyButtons list, so the items and the buttons must keep the same order. Store.Owned is static,
 * so the purchase test empties it again for the tests that follow. The currency test calls the
 * private purchase handler directly, then restarts from the saved file to check that the unlock
 * persisted.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Billing;
using CocosSharp;
using LANVOLIX.Logic;
using LANVOLIX.Logic.Menu;
using LANVOLIX.Logic.StoryMode;
using Xunit;
using static Tests.TestGame;

namespace Tests
{
    public class ShopTests
    {
        // Opens the shop with the main menu's gear, as a player does.
        static Shop OpenShop(CCApplication app)
        {
            app.Tap(678, 360);
            app.Wait(0.5f);
            return Find<Shop>(app.MainWindow.DefaultDirector.RunningScene);
        }

        // Taps the product's Buy button where the shop lays it out on the opened panel.
        static void TapBuy(CCApplication app, Shop shop, string name, out CCMenuItemImage button)
        {
            int i = shop.Items.FindIndex(item => item.name == name);
            // Rows are 130 apart from the top row. Index 0 taps y 325, and index 2 taps y 65.
            button = ((List<CCMenuItemImage>)typeof(Shop).GetField("BuyButtons", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(shop))[i];
            app.Tap(655, 325 - i * 130);
        }

        [Fact]
        public void ShopListsTheStoresProducts()
        {
            var app = TestGame.Start();
            Shop shop = OpenShop(app);
            var products = Store.GetProducts(new[] { "zone1", "zone2", "full" });
            // Items must match the store's products in order, each as its key and price joined by
            // a space.
            Assert.Equal(products.Select(p => p.Key + " " + p.Value), shop.Items.Select(item => item.name + " " + item.cost));
            Assert.All(shop.Items, item => Assert.Equal(Condition.notHave, item.condition));
            // Each Buy button shows its price.
            string screen = app.Screen();
            // The price loses ",00" and gains " RUB"; a value of 99,00 would be shown as "99 RUB".
            Assert.All(products, p => Assert.Contains(p.Value.Replace(",00", "") + " RUB", screen));
        }

        [Fact]
        public void UnpaidPurchaseOpensNothingAndFreesTheButton()
        {
            var app = TestGame.Start();
            Shop shop = OpenShop(app);
            // Store.Owned is empty here, so the purchase does not complete. No zone opens, the
            // product stays not owned, and the button is enabled again.
            TapBuy(app, shop, "full", out CCMenuItemImage button);
            Assert.False(GlobalGameSettings.getZoneById(1).isOpened);
            Assert.False(GlobalGameSettings.getZoneById(2).isOpened);
            Assert.Equal(Condition.notHave, shop.Items.Single(item => item.name == "full").condition);
            Assert.True(button.Enabled);
        }

        [Theory]
        [InlineData("zone1", true, false)]
        [InlineData("zone2", false, true)]
        [InlineData("full", true, true)]
        public void PurchaseMarkedOwnedOpensItsZones(string name, bool zone1, bool zone2)
        {
            var app = TestGame.Start();
            Shop shop = OpenShop(app);
            // Adding the name before the tap makes the store report the product as owned. Per the
            // inline data, zone1 opens zone I, zone2 opens zone II and full opens both.
            Store.Owned.Add(name);
            try
            {
                TapBuy(app, shop, name, out _);
                Assert.Equal(zone1, GlobalGameSettings.getZoneById(1).isOpened);
                Assert.Equal(zone2, GlobalGameSettings.getZoneById(2).isOpened);
            }
            finally
            {
                // Clearing in finally keeps a failed assertion from leaving the product owned for
                // later tests.
                Store.Owned.Clear();
            }
        }

        [Fact]
        public void CurrencyUnlockRefusesTooLittleAndOpensWithEnough()
        {
            var app = TestGame.Start();
            GlobalGameSettings.lastZone = 1;
            app.MainWindow.DefaultDirector.ReplaceScene(new LevelSelector(app.MainWindow));
            app.Wait(0.5f);
            var menu = Find<ScrollablePartMenu>(app.MainWindow.DefaultDirector.RunningScene);
            // The handler is private, so it is invoked by reflection with a single null argument.
            MethodInfo buyWithCurrency = typeof(ScrollablePartMenu).GetMethod("onBuyBulatinButtonTap", BindingFlags.NonPublic | BindingFlags.Instance);
            var settings = GlobalGameSettings.currentSettings;
            ZoneInfo zone = settings.SharedZoneDirector.Zones[1];

            // One coin short, the unlock is refused and the balance stays untouched. With exactly
            // Price coins, the zone opens and the balance drops to 0, so the full price is taken.
            settings.Boolatin = zone.Price - 1;
            buyWithCurrency.Invoke(menu, new object[] { null });
            Assert.False(zone.isOpened);
            Assert.Equal(zone.Price - 1, settings.Boolatin);

            settings.Boolatin = zone.Price;
            buyWithCurrency.Invoke(menu, new object[] { null });
            Assert.True(zone.isOpened);
            Assert.Equal(0, settings.Boolatin);

            // Closing the app saves the unlock.
            LANVOLIX.MainActivity.m.Finish();
            TestGame.Start(StateTests.SavedXml());
            Assert.True(GlobalGameSettings.getZoneById(1).isOpened);
            Assert.Equal(0, GlobalGameSettings.currentSettings.Boolatin);
        }
    }
}
