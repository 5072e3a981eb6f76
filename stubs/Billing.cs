// Stand-in for the in-app billing plug-in (outside code): called members only. It answers unpaid:
// the inventory holds no purchases and every purchase fails. Nothing here raises a success.
using System;
using System.Collections.Generic;
using UnityEngine;

public class GooglePurchase
{
    public string productId { get; set; }
}

public class GoogleSkuInfo
{
    public string productId { get; set; }
}

public static class GoogleIABManager
{
    public static event Action<GooglePurchase> purchaseSucceededEvent;
    public static event Action<string, int> purchaseFailedEvent;
    public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
    public static event Action<string> queryInventoryFailedEvent;

    internal static void InventoryQueried() =>
        queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), new List<GoogleSkuInfo>());
    internal static void PurchaseFailed(string sku) => purchaseFailedEvent?.Invoke("Billing is not available: " + sku, 3);
}

public static class GoogleIAB
{
    public static void init(string publicKey) { }
    public static void queryInventory(string[] skus) => GoogleIABManager.InventoryQueried();
    public static void purchaseProduct(string sku, string developerPayload) => GoogleIABManager.PurchaseFailed(sku);
}

namespace Prime31
{
    public static class Utils
    {
        public static void logObject(object obj) => Debug.Log(obj);
    }
}

namespace P31
{
    // The scripts import this namespace and call nothing in it.
    internal static class P31Namespace { }
}
