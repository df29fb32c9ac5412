// Stand-in for the platform billing service (the app store's in-app purchases). Nothing is
// charged here: every purchase is answered unpaid. Only a test's own call may set PaysPurchases.
using UnityEngine;

namespace Billing
{
    public static class BillingService
    {
        public static bool PaysPurchases = false;

        public static void Purchase(string productId, System.Action<bool> onResult)
        {
            Debug.Log("Billing: purchase of " + productId + (PaysPurchases ? " paid." : " answered unpaid."));
            onResult(PaysPurchases);
        }
    }
}
