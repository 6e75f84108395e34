// Stand-in for the app store's billing service: no store and no payment. It lists the products it
// is given, each with its price and currency code. Every purchase answers unpaid; only a test's own
// call to PayNextPurchase makes the next one pay.
using System;
using System.Collections.Generic;

namespace AppStore
{
    public class Product
    {
        public string id;
        public decimal price;
        public string isoCurrencyCode;
    }

    public static class Store
    {
        public static readonly List<Product> products = new List<Product>();
        static bool _payNext;

        public static void PayNextPurchase()
        {
            _payNext = true;
        }

        public static void Purchase(string productId, Action<bool> onFinished)
        {
            bool paid = _payNext;
            _payNext = false;
            onFinished(paid);
        }
    }
}
