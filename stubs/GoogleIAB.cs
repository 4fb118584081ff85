// Stand-in for Google Play in-app billing (GoogleIAB). There is no store here: every purchase
// stays unpaid and unlocks nothing.
using System;

public static class GoogleIAB
{
	public static void purchaseProduct(string sku)
	{
		Console.WriteLine("purchase " + sku + ": unpaid");
	}
}
