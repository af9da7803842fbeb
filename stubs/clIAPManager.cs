// Stand-in for the app store's in-app purchases. A purchase answers 2 (failed: unpaid) unless a
// test's own call set pPurchaseAnswer; restoring answers 1 with nothing owned.
using System;
using UnityEngine;

public class clIAPManager : MonoBehaviour
{
	public const string 	cPRODUCT_NOADS = "noads";

	public int 				pPurchaseAnswer = 2;

	//-----------------------------------------------
	public void mPurchaseProduct (string aProduct, Action<int> aCallback)
	{
		Console.WriteLine ("[store] purchase " + aProduct + ": answer " + pPurchaseAnswer);
		aCallback (pPurchaseAnswer);
	}

	//-----------------------------------------------
	public void mRestoreTransactions (Action<int> aCallback)
	{
		Console.WriteLine ("[store] restore: nothing owned");
		aCallback (1);
	}
}
