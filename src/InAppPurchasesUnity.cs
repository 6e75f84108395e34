using UnityEngine;
using System;
using System.Collections.Generic;
using System.Globalization;
using AppStore;

/// <summary>
/// The store's products: their prices, shown with their currency symbol, and their purchase.
/// </summary>
public class InAppPurchasesUnity : MonoBehaviour
{
    public static InAppPurchasesUnity instance;

    public Dictionary<string, string> ShopLiveOpPrice = new Dictionary<string, string>();

    void Awake()
    {
        instance = this;
        foreach (Product product in Store.products)
        {
            this.ShopLiveOpPrice[product.id] = CurrencyManager.GetSymbol(product.isoCurrencyCode) + product.price.ToString("0.00", CultureInfo.InvariantCulture);
        }
    }

    /// <summary>
    /// onPaid runs only when the store answers paid.
    /// </summary>
    public void BuyProduct(string productID, Action onPaid)
    {
        Store.Purchase(productID, paid => {
            if (paid)
                onPaid();
            else
                Debug.Log("Purchase not paid: " + productID);
        });
    }
}
