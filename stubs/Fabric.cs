// Stand-in for Fabric Answers (Fabric.Answers), an analytics service that cannot be had here:
// logs each event and its values.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Fabric.Answers
{
    public static class Answers
    {
        static void Log(string what, IEnumerable<object> values)
        {
            Debug.Log("Answers: " + what + " " + string.Join(", ", values.Select(v => v is KeyValuePair<string, object> p ? p.Key + "=" + p.Value : v ?? "null")));
        }

        public static void LogCustom(string eventName, Dictionary<string, object> customAttributes = null)
        {
            Log(eventName, (customAttributes ?? new Dictionary<string, object>()).Cast<object>());
        }

        public static void LogPurchase(decimal? price, string currency, bool? success, string itemName, string itemType, string itemId)
        {
            Log("Purchase", new object[] { price, currency, success, itemName, itemType, itemId });
        }

        public static void LogAddToCart(decimal? itemPrice, string currency, string itemName, string itemType, string itemId)
        {
            Log("AddToCart", new object[] { itemPrice, currency, itemName, itemType, itemId });
        }
    }
}
