// Stand-in for the leaderboard service: keeps the best score reported per tag and prints them
// when the leaderboard is shown.
using System;
using System.Collections.Generic;

public class clGameCenterWrapper
{
	public static clGameCenterWrapper 	pInstance = new clGameCenterWrapper ();

	public Dictionary<string, long> 	pBest = new Dictionary<string, long> ();

	//-----------------------------------------------
	public void mReportScore (long aScore, string aTag)
	{
		long lBest;
		if (!pBest.TryGetValue (aTag, out lBest) || aScore > lBest) pBest[aTag] = aScore;
		Console.WriteLine ("[leaderboard] report " + aTag + " " + aScore);
	}

	//-----------------------------------------------
	public void mShowLeaderboard ()
	{
		Console.WriteLine ("[leaderboard] shown");
		foreach (KeyValuePair<string, long> lEntry in pBest) Console.WriteLine ("[leaderboard] " + lEntry.Key + " " + lEntry.Value);
	}
}
