//Class to hold details of a purchased item
public class Purchase
{
    /// <summary>
    /// Field names follow the store's purchase JSON keys, so renaming them can break parsing.
    /// </summary>
    public string orderId;
    public string packageName;
    public string productId;
    public long purchaseTime;
    public int purchaseState;
    public string developerPayload;
    public string purchaseToken;
}
