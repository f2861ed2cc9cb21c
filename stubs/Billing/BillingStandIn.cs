// Stand-in for the platform's in-app billing (the store's purchase plugin behind
// csSolrofenInAppManager). No store is reached: every purchase is answered "not paid". Only a
// test may make the next purchase answer "paid", through the internal PayNextPurchaseForTest,
// which only the test assembly can see; the start (host/) has no way to switch it.
using System;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("Game.Tests")]

namespace Billing
{
	public static class BillingStandIn
	{
		private static bool sPayNext = false;

		/// <summary>Answers the purchase at once: (product id, paid).</summary>
		public static void Purchase(string _productId, Action<string, bool> _answer)
		{
			bool paid = sPayNext;
			sPayNext = false;
			_answer(_productId, paid);
		}

		/// <summary>The next purchase only is answered paid.</summary>
		internal static void PayNextPurchaseForTest()
		{
			sPayNext = true;
		}
	}
}
