// Stand-in for the app store's billing service: it knows the game's products and their prices and
// answers every purchase and restore as unpaid. Only the tests can switch it to paid.
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

[assembly: InternalsVisibleTo("Game.Tests")]

public static class Store
{
    static readonly Dictionary<string, string> prices = new Dictionary<string, string>
    {
        { "unlimited", "$4.99" },
        { "discount", "$2.99" },
        { "coins40", "$0.99" },
        { "coins100", "$1.99" }
    };

    internal static bool Paid;
    internal static readonly List<string> Owned = new List<string>();

    public static string Price(string productId)
    {
        return prices[productId];
    }

    public static bool Buy(string productId)
    {
        Debug.Log("Store: purchase of " + productId + (Paid ? " paid" : " not paid"));
        if (Paid)
        {
            Owned.Add(productId);
        }
        return Paid;
    }

    public static List<string> Restore()
    {
        Debug.Log("Store: restore, " + Owned.Count + " owned");
        return new List<string>(Owned);
    }
}
