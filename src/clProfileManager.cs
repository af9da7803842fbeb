/*
 * Holds the player's profile in private fields and persists it through PlayerPrefs. mLoadData runs
 * once in Awake. The setters change only memory, and nothing is written until mSaveData stores
 * every key and calls PlayerPrefs.Save. mSetScore also keeps the previous best and a new-best flag
 * for mGetScore, which are not saved.
 */
using UnityEngine;

/// <summary>
/// The player's saved profile, kept in PlayerPrefs: loaded in Awake, written by mSaveData.
/// </summary>
public class clProfileManager : MonoBehaviour
{
	//-----------------------------------------------
	// keys
	//-----------------------------------------------
	private const string cKEY_SCORE_BEST 	= "ScoreBest";
	private const string cKEY_SCORE_LAST 	= "ScoreLast";
	private const string cKEY_TOKENS 		= "Tokens";
	private const string cKEY_TUTORIAL 		= "Tutorial";
	private const string cKEY_RATED 		= "Rated";
	private const string cKEY_NO_ADS 		= "NoAds";
	private const string cKEY_SHOP_INDEX 	= "ShopIndex";
	private const string cKEY_LANGUAGE 		= "Language";

	//-----------------------------------------------
	// profile
	//-----------------------------------------------
	private int 			pScoreBest;
	private int 			pScoreLast;
	/// <summary>
	/// The best score as it stood before the latest mSetScore. It stays 0 until mSetScore is called
	/// in this run.
	/// </summary>
	private int 			pScorePrevious;
	/// <summary>
	/// True only when the last score was strictly higher than the best. It is not saved, so it is
	/// false after a restart.
	/// </summary>
	private bool 			pNewBest;
	private int 			pTokens;
	private bool 			pTutorial;
	private int 			pRated;
	private bool 			pNoAds;
	private int 			pShopIndex;
	private int 			pLanguage;

	//-----------------------------------------------
	// load and save
	//-----------------------------------------------
	private void mLoadData ()
	{
		pScoreBest 			= PlayerPrefs.GetInt (cKEY_SCORE_BEST, 0);
		pScoreLast 			= PlayerPrefs.GetInt (cKEY_SCORE_LAST, 0);
		pTokens 			= PlayerPrefs.GetInt (cKEY_TOKENS, 0);
		// A new profile still has the tutorial to show.
		pTutorial 			= PlayerPrefs.GetInt (cKEY_TUTORIAL, 1) == 1;
		pRated 				= PlayerPrefs.GetInt (cKEY_RATED, 0);
		pNoAds 				= PlayerPrefs.GetInt (cKEY_NO_ADS, 0) == 1;
		pShopIndex 			= PlayerPrefs.GetInt (cKEY_SHOP_INDEX, 0);
		// The stored language index is only loaded here. It reaches clGameData.pLocalization only
		// through mSetPrefsLanguage.
		pLanguage 			= PlayerPrefs.GetInt (cKEY_LANGUAGE, 0);
	}

	//-----------------------------------------------
	public void mSaveData ()
	{
		PlayerPrefs.SetInt (cKEY_SCORE_BEST, pScoreBest);
		PlayerPrefs.SetInt (cKEY_SCORE_LAST, pScoreLast);
		PlayerPrefs.SetInt (cKEY_TOKENS, pTokens);
		PlayerPrefs.SetInt (cKEY_TUTORIAL, pTutorial ? 1 : 0);
		PlayerPrefs.SetInt (cKEY_RATED, pRated);
		PlayerPrefs.SetInt (cKEY_NO_ADS, pNoAds ? 1 : 0);
		PlayerPrefs.SetInt (cKEY_SHOP_INDEX, pShopIndex);
		PlayerPrefs.SetInt (cKEY_LANGUAGE, pLanguage);
		// Without this call, the values are written to disk whenever Unity next saves PlayerPrefs
		// on its own.
		PlayerPrefs.Save ();
	}

	//-----------------------------------------------
	// score
	//-----------------------------------------------
	public void mSetScore (int aScore)
	{
		// With a best of 100, a score of 120 gives previous 100, last 120, new best true and best
		// 120. A score of 100 then gives previous 120 and new best false, because equal does not
		// count.
		pScorePrevious 		= pScoreBest;
		pScoreLast 			= aScore;
		pNewBest 			= aScore > pScoreBest;
		if (pNewBest) pScoreBest = aScore;
	}

	//-----------------------------------------------
	public void mGetScore (ref int aPrevious, ref int aCurrent, ref int aBest, ref bool aNewBest)
	{
		aPrevious 			= pScorePrevious;
		aCurrent 			= pScoreLast;
		aBest 				= pScoreBest;
		aNewBest 			= pNewBest;
	}

	//-----------------------------------------------
	public int mGetScoreBest ()
	{
		return pScoreBest;
	}

	//-----------------------------------------------
	// shop, tutorial, rating, ads
	//-----------------------------------------------
	public void mAddShopTokens (int aTokens)
	{
		// No bound is kept, so a negative aTokens lowers the count and may take it below zero.
		pTokens 			+= aTokens;
	}

	//-----------------------------------------------
	public int mGetShopIndex ()
	{
		return pShopIndex;
	}

	//-----------------------------------------------
	public bool mGetTutorial ()
	{
		return pTutorial;
	}

	//-----------------------------------------------
	public void mSetTutorial (bool aShow)
	{
		pTutorial 			= aShow;
	}

	//-----------------------------------------------
	public void mSetRate (int aRated)
	{
		pRated 				= aRated;
	}

	//-----------------------------------------------
	public bool mGetNoAds ()
	{
		return pNoAds;
	}

	//-----------------------------------------------
	public void mSetNoAds ()
	{
		// Once set, the no-ads flag has no way back to false in this class.
		pNoAds 				= true;
	}

	//-----------------------------------------------
	// language
	//-----------------------------------------------
	public void mSetPrefsLanguage (int aIdx)
	{
		// The index is stored before the country lookup, so an index outside cLST_COUNTRY throws
		// after pLanguage and pLanguageIdx have already changed.
		pLanguage 									= aIdx;
		clGameData.pLocalization.pLanguageIdx 		= aIdx;
		clGameData.pLocalization.pLanguage 			= clLocStrings.cLST_COUNTRY[aIdx];
	}

	//-----------------------------------------------
	void Awake ()
	{
		// Any value read before Awake is the field default, not the saved one.
		mLoadData ();
	}
}
