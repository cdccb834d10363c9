// Stand-in for the app store's billing plugin. It never charges anyone: every purchase is answered
// unpaid, unless a test has called ApproveNextPurchaseForTest. Like a native plugin, it answers
// through UnitySendMessage, so the answer reaches the listener on the next frame.
using System;
using UnityEngine;

public static class StoreBilling
{
	public const int PENDING = 0, PAID = 1, REFUSED = -1;

	static string[] products = new string[0];
	static string listener, paidMethod, refusedMethod;
	static bool approveNext;

	public static int lastResult { get; private set; }

	public static void Init(string[] productIds) { products = productIds; }

	public static void SetListener(string objectName, string onPaid, string onRefused)
	{
		listener = objectName; paidMethod = onPaid; refusedMethod = onRefused;
	}

	public static void Purchase(string productId)
	{
		bool paid = approveNext && Array.IndexOf(products, productId) >= 0;
		approveNext = false;
		lastResult = paid ? PAID : REFUSED;
		if (listener != null) Engine.UnitySendMessage(listener, paid ? paidMethod : refusedMethod, productId);
	}

	// Only a test calls this: the next purchase of a known product is then answered as paid.
	public static void ApproveNextPurchaseForTest() { approveNext = true; }
}
