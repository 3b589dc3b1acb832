// Stand-in for the app store's billing that Purchaser buys through: nothing is charged, and every
// purchase is answered unpaid. Only a test's own call may set paid.
using UnityEngine;

public static class Store
{
    public static bool paid;

    public static bool Buy(string productId)
    {
        Debug.Log("Store: " + productId + (paid ? " paid" : " unpaid"));
        return paid;
    }
}
