// Stand-in for the app store's billing service. It takes no payment: every purchase and every restore
// answers unpaid. Only a test's own call to MarkOwned may make a product owned.
using System;
using System.Collections.Generic;

public static class AppStoreBilling {
	static readonly List<string> owned = new List<string> ();

	public static void MarkOwned (string productId) => owned.Add (productId);

	/// <summary>True when the product is paid for.</summary>
	public static bool Buy (string productId) {
		bool paid = owned.Contains (productId);
		Console.WriteLine ("Billing: purchase of " + productId + (paid ? " paid" : " not paid"));
		return paid;
	}

	/// <summary>The products that the store says are owned.</summary>
	public static List<string> Restore () {
		Console.WriteLine ("Billing: restore finds " + owned.Count + " owned");
		return new List<string> (owned);
	}
}
