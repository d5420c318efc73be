// Stand-in for the billing plug-ins (the Android billing manager GPaymnetManagerExample and the iOS
// StoreKit PaymentManager): no store is reached and nothing is paid, so every purchase is refused
// and nothing is granted, and a restore finds nothing. Each call is written to Debug.Log.
using UnityEngine;

public static class GPaymnetManagerExample
{
	public static void init() => Debug.Log("Billing: started");

	public static void Purchase(string SKU) => Debug.Log("Billing: purchase of " + SKU + " refused, not paid");
}

namespace SA.IOSNative.StoreKit
{
	public class PaymentManager
	{
		public void RestorePurchases() => Debug.Log("Billing: restore found no purchases");
	}
}
