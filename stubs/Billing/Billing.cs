// Stand-in for the app store's billing: records each purchase request and answers it unpaid, unless a test has set AnswerPaid.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Billing
{
	public static bool AnswerPaid;
	public static List<string> Requests = new List<string>();

	public static void Purchase(string productId, Action<string, bool> onResult)
	{
		Requests.Add(productId);
		Engine.Request("Billing", "purchase " + productId + (AnswerPaid ? " paid" : " not paid"));
		onResult(productId, AnswerPaid);
	}
}
