// Stand-in for the Android Native plugin (Stan's Assets): Google Play billing.
// BILLING ANSWERS UNPAID: Purchase raises ActionProductPurchased with IsSuccess false (the buyer
// did not pay), unless a test's own call to MarkPaidForTest(sku) has marked the next purchase of
// that product paid. No setting or start option can mark anything paid.
// A bought product is owned until consumed: buying it again fails, Consume succeeds once.
// Answers come at once, inside the call.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AndroidInAppPurchaseManager : SA.Common.Pattern.Singleton<AndroidInAppPurchaseManager>
{
    private static readonly List<string> paidForTest = new List<string>();
    private static readonly Dictionary<string, GooglePurchaseTemplate> owned = new Dictionary<string, GooglePurchaseTemplate>();
    private static int orderCounter;
    private bool connected;

    public static event Action<BillingResult> ActionBillingSetupFinished;
    public static event Action<BillingResult> ActionProductPurchased;
    public static event Action<BillingResult> ActionProductConsumed;
    public static event Action<BillingResult> ActionRetrieveProducsFinished;

    public static AndroidInAppPurchaseManager Client
    {
        get { return Instance; }
    }

    public AndroidInventory Inventory { get; } = new AndroidInventory();

    // Test-only: the next Purchase of sku is paid. Only tests call this.
    public static void MarkPaidForTest(string sku)
    {
        paidForTest.Add(sku);
    }

    public void Connect()
    {
        connected = true;
        Raise(ActionBillingSetupFinished, new BillingResult(true, null));
    }

    public void RetrieveProducDetails()
    {
        Raise(ActionRetrieveProducsFinished, new BillingResult(connected, null));
    }

    public void Purchase(string SKU)
    {
        GooglePurchaseTemplate purchase = new GooglePurchaseTemplate { SKU = SKU };
        bool paid = connected && !owned.ContainsKey(SKU) && paidForTest.Remove(SKU);
        if (paid)
        {
            orderCounter++;
            long time = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
            string token = "standin-token-" + orderCounter;
            purchase.OriginalJson = "{\"orderId\":\"GPA.0000-0000-0000-" + orderCounter.ToString("D5")
                + "\",\"productId\":\"" + SKU + "\",\"purchaseTime\":" + time
                + ",\"purchaseState\":0,\"purchaseToken\":\"" + token + "\"}";
            owned[SKU] = purchase;
        }
        Debug.Log("Google Play billing: purchase of " + SKU + (paid ? " paid" : " not paid"));
        Raise(ActionProductPurchased, new BillingResult(paid, purchase));
    }

    public void Consume(string SKU)
    {
        GooglePurchaseTemplate purchase;
        bool wasOwned = owned.TryGetValue(SKU, out purchase);
        owned.Remove(SKU);
        Raise(ActionProductConsumed, new BillingResult(wasOwned, wasOwned ? purchase : new GooglePurchaseTemplate { SKU = SKU }));
    }

    private static void Raise(Action<BillingResult> handler, BillingResult result)
    {
        if (handler != null)
        {
            handler(result);
        }
    }
}
