// Stand-in for the Android Native plugin (Stan's Assets): the answer of a billing request.
public class BillingResult
{
    public BillingResult(bool isSuccess, GooglePurchaseTemplate purchase)
    {
        IsSuccess = isSuccess;
        Purchase = purchase;
    }

    public bool IsSuccess { get; private set; }
    public GooglePurchaseTemplate Purchase { get; private set; }
}
