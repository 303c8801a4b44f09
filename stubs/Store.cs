// Stand-in for the app store's billing: there is no store here, so a purchase is answered unpaid.
using System;

public static class Store
{
    // Only a test sets it, to buy.
    public static bool Paid;

    public static bool Purchase(string productId)
    {
        Console.WriteLine("store: " + productId + (Paid ? " paid" : " not paid"));
        return Paid;
    }
}
