using System;


//Business Object Class to store result of Buying item from inApp Shop.
public class InAppResponseBO
{
    /// <summary>
    /// Gold and cash as returned for the gang after an in-app buy.
    /// </summary>
    public long gangId;
    public string status;
    public int gold;
    public double CashInHand;
}
