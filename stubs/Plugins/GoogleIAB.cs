// Stand-in for the Google in-app billing plugin: only the members the game's scripts use. Nothing
// is paid here: a purchase fails one frame later unless a test approved it beforehand.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Carries only productId here; the billing plugin's purchase object also has fields such as the
/// order id, purchase token and signature.
/// </summary>
public class GooglePurchase
{
	public string productId;

	public override string ToString()
	{
		return "GooglePurchase " + productId;
	}
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string> purchaseFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void Purchased(GooglePurchase purchase, string error)
	{
		if (purchase != null) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
		else if (purchaseFailedEvent != null) purchaseFailedEvent(error);
	}

	internal static void Consumed(GooglePurchase purchase, string error)
	{
		if (purchase != null) { if (consumePurchaseSucceededEvent != null) consumePurchaseSucceededEvent(purchase); }
		else if (consumePurchaseFailedEvent != null) consumePurchaseFailedEvent(error);
	}
}

public static class GoogleIAB
{
	static bool approveNext;
	static List<string> owned = new List<string>();

	// For tests only: the next purchaseProduct succeeds.
	public static void approveNextPurchase()
	{
		approveNext = true;
	}

	public static void purchaseProduct(string sku)
	{
		bool paid = approveNext;
		approveNext = false;
		EngineHost.Record("billing purchaseProduct " + sku + (paid ? " (approved)" : " (unpaid)"));
		EngineHost.Later(() => {
			if (paid)
				owned.Add(sku);
			GoogleIABManager.Purchased(paid ? new GooglePurchase { productId = sku } : null, "purchase not paid: " + sku);
		});
	}

	public static void consumeProduct(string sku)
	{
		EngineHost.Record("billing consumeProduct " + sku);
		EngineHost.Later(() => {
			bool had = owned.Remove(sku);
			GoogleIABManager.Consumed(had ? new GooglePurchase { productId = sku } : null, "product not owned: " + sku);
		});
	}
}
