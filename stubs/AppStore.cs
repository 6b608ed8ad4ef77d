// Stand-in for the app store's billing service, not a store: no payment can be made, so every
// purchase answers unpaid and a restore finds nothing. Only a test's own call (internal, visible
// to the tests alone) can make it answer paid.
using System.Collections.Generic;
using UnityEngine;

public static class AppStore
{
	static bool answersPaid;
	static readonly List<string> owned = new List<string> ();

	// Asks for one product; true when it is paid for.
	public static bool Purchase(string productId)
	{
		Debug.Log ("App store: purchase of " + productId + (answersPaid ? " paid" : " not paid"));
		if (answersPaid && !owned.Contains (productId)) {
			owned.Add (productId);
		}
		return answersPaid;
	}

	// The products already bought.
	public static string[] Restore()
	{
		return owned.ToArray ();
	}

	internal static void AnswerPaidInTest(bool paid)
	{
		answersPaid = paid;
		owned.Clear ();
	}
}
