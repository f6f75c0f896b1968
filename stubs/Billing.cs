// Stand-in for the Ultimate Mobile billing plug-in (UM_InAppPurchaseManager, UM_InAppProduct): no store
// is reached. Every purchase finishes unpaid and the result goes to OnPurchaseFinished; only a test's
// own call to PayNext makes the next purchase succeed. Restore finds nothing purchased.
using System;
using System.Collections.Generic;

public class UM_InAppProduct
{
    public string id;
    public bool IsConsumable = true;
}

public class UM_PurchaseResult
{
    public string productId;
    public bool isSuccess;
}

public class UM_InAppPurchaseManager
{
    static readonly UM_InAppPurchaseManager client = new UM_InAppPurchaseManager();
    static bool payNext;
    public static UM_InAppPurchaseManager Client { get { return client; } }
    public static List<UM_InAppProduct> InAppProducts = new List<UM_InAppProduct>();
    public event Action<UM_PurchaseResult> OnPurchaseFinished;

    /// <summary>For a test only: the next purchase is paid.</summary>
    public static void PayNext() { payNext = true; }

    public void Purchase(string productId)
    {
        var result = new UM_PurchaseResult { productId = productId, isSuccess = payNext };
        payNext = false;
        UnityEngine.Debug.Log("Store: " + productId + (result.isSuccess ? " paid" : " not paid"));
        OnPurchaseFinished?.Invoke(result);
    }

    public bool IsProductPurchased(string productId) { return false; }

    /// <summary>Drops the listeners, for a new run of the engine.</summary>
    public static void Reset() { client.OnPurchaseFinished = null; payNext = false; }
}
