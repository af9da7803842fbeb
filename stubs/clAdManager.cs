// Stand-in for the ad network: a banner that is shown or hidden, and an interstitial that is
// always loaded, prints when shown and closes on the manager's next Update, which then asks the
// game manager for the results.
using System;
using UnityEngine;

public class clAdManager : MonoBehaviour
{
	public struct stRequest
	{
		public bool 		pInterstitial;
	}

	public stRequest 		pRequest;
	public bool 			pBannerShown;
	private bool 			pInterstitialShown;

	//-----------------------------------------------
	public void mShowBanner ()
	{
		pBannerShown 		= true;
		Console.WriteLine ("[ads] banner shown");
	}

	//-----------------------------------------------
	public void mHideBanner ()
	{
		pBannerShown 		= false;
		Console.WriteLine ("[ads] banner hidden");
	}

	//-----------------------------------------------
	/// <summary>
	/// Asks for an interstitial unless the profile owns no-ads.
	/// </summary>
	public void mAvaliate ()
	{
		pRequest.pInterstitial 	= !clGameRefs.pProfileManager.mGetNoAds ();
	}

	//-----------------------------------------------
	public bool mIsInterstitialLoaded ()
	{
		return true;
	}

	//-----------------------------------------------
	public void mShowInterstitial ()
	{
		pInterstitialShown 	= true;
		Console.WriteLine ("[ads] interstitial shown");
	}

	//-----------------------------------------------
	void Update ()
	{
		if (pInterstitialShown)
		{
			pInterstitialShown 	= false;
			Console.WriteLine ("[ads] interstitial closed");
			clGameRefs.pGameManager.mShowGameResults ();
		}
	}
}
