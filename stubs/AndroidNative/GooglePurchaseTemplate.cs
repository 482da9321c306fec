// Stand-in for the Android Native plugin (Stan's Assets): a Google Play purchase.
public class GooglePurchaseTemplate
{
    public string SKU;
    // The purchase as Google Play's JSON (orderId, productId, purchaseTime,
    // purchaseState, purchaseToken); empty for a purchase that was not made.
    public string OriginalJson = string.Empty;
    // Google signs real purchases; the stand-in cannot, so this stays empty, as for Google's
    // own test purchases.
    public string Signature = string.Empty;
}
