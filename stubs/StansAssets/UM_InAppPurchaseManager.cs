// Stand-in for Stan's Assets' Ultimate Mobile billing, written for this project from the game's callers (IAP).
// Connect always connects; every purchase answers unpaid (isSuccess false) unless a test has called
// UM_InAppPurchaseManager.SucceedNextPurchaseForTest() just before, which makes only the next one paid.
// As in the real asset the answers come later: each is raised on the next frame (IAP shows its popup after the call);
// the game service's sign-in answers the same way (Later).
// Every product asked for is recorded in Purchases.
using System;
using System.Collections.Generic;
using UnityEngine;

public class UM_BillingConnectionResult
{
	public readonly bool isSuccess;

	public UM_BillingConnectionResult(bool success) { isSuccess = success; }
}

public class UM_InAppProduct
{
	public readonly string id;

	public UM_InAppProduct(string productId) { id = productId; }
}

public class UM_PurchaseResult
{
	public readonly bool isSuccess;
	public readonly UM_InAppProduct product;

	public UM_PurchaseResult(bool success, UM_InAppProduct purchased)
	{
		isSuccess = success;
		product = purchased;
	}
}

public class UM_InAppPurchaseManager
{
	static UM_InAppPurchaseManager client;
	public static UM_InAppPurchaseManager Client { get { return client ?? (client = new UM_InAppPurchaseManager()); } }

	static bool succeedNextPurchase;
	static readonly Queue<Action> pending = new Queue<Action>();
	static Relay relay;

	public event Action<UM_BillingConnectionResult> OnServiceConnected = delegate { };
	public event Action<UM_PurchaseResult> OnPurchaseFinished = delegate { };

	public readonly List<string> Purchases = new List<string>();

	public static void SucceedNextPurchaseForTest() { succeedNextPurchase = true; }

	public void Connect()
	{
		Later(() => OnServiceConnected(new UM_BillingConnectionResult(true)));
	}

	public void Purchase(string productId)
	{
		Purchases.Add(productId);
		bool paid = succeedNextPurchase;
		succeedNextPurchase = false;
		Later(() => OnPurchaseFinished(new UM_PurchaseResult(paid, new UM_InAppProduct(productId))));
	}

	internal static void Later(Action action)
	{
		pending.Enqueue(action);
		if (relay == null)
			relay = new GameObject("UM_InAppPurchaseManager").AddComponent<Relay>();
	}

	class Relay : MonoBehaviour
	{
		void Update()
		{
			for (int n = pending.Count; n > 0; n--)
				pending.Dequeue()();
		}
	}
}
