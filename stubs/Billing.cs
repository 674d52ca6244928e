// Stand-in for the Google Play billing plug-in: the store logs each request and answers unpaid; only a test's own call makes it answer paid.
using System;
using UnityEngine;

public class GooglePurchase
{
	public string productId;
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	internal static void Succeed(GooglePurchase purchase) => purchaseSucceededEvent?.Invoke(purchase);

	internal static void Reset()
	{
		purchaseSucceededEvent = null;
		GoogleIAB.answerPaid = false;
	}
}

public static class GoogleIAB
{
	/// <summary>Set by a test alone.</summary>
	public static bool answerPaid;

	public static void purchaseProduct(string sku)
	{
		Debug.Log("billing: purchase " + sku);
		if (answerPaid) GoogleIABManager.Succeed(new GooglePurchase { productId = sku });
		else Debug.Log("billing: not paid");
	}
}
