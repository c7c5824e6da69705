// Stand-in for the app store's billing: no purchase can be made here, so every purchase is
// answered unpaid.
using UnityEngine;

public static class Billing
{
    public static bool Purchase(string productId)
    {
        Debug.Log("Billing " + productId + ": unpaid");
        return false;
    }
}
