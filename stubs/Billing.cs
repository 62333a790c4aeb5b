// Stand-in for app-store billing: every purchase is answered unpaid; only a test's own call to
// AnswerPaidForTest makes it answer paid.
using UnityEngine;

public static class Billing
{
	static bool paid;

	public static void AnswerPaidForTest(bool answer) => paid = answer;

	public static bool Purchase(string productId)
	{
		Debug.Log("purchase " + productId + ": " + (paid ? "paid" : "unpaid"));
		return paid;
	}
}
