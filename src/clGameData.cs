/*
 * Holds the game's shared run state in static fields: the pause flag, score counters, round
 * settings, player state, localization and a list of path nodes. mReset replaces every struct and
 * the node list with new instances, then applies the few values that are not defaults. Because
 * these are structs, any copy a caller took earlier keeps the old values. clGameManager calls
 * mReset before each round and again in its reset sequence.
 */
using UnityEngine;
using System.Collections.Generic;

public class clGameData
{
	//----------------------------------------------
	// localization
	//----------------------------------------------
	public const string cLANGUAGE_CODE_ENGLISH = "en";
	public const string cLANGUAGE_CODE_PORTUGUES = "pt";
	public const string cLANGUAGE_CODE_SPANISH = "es";
	public const string cLANGUAGE_CODE_FRENCH = "fr";
	public const string cLANGUAGE_CODE_CHINESE = "zh";

	//-----------------------------------------------
	public const int cLANGUAGE_IDX_EN = 0;
	public const int cLANGUAGE_IDX_PT = 1;
	public const int cLANGUAGE_IDX_BR = 2;
	public const int cLANGUAGE_IDX_ES = 3;
	public const int cLANGUAGE_IDX_FR = 4;
	public const int cLANGUAGE_IDX_CN = 5; 
	/// <summary>
	/// Unlike the index constants above, this is a mutable static. It equals the highest index,
	/// cLANGUAGE_IDX_CN.
	/// </summary>
	public static int cLANGUAGE_LAST_IDX = 5; 

	/// <summary>
	/// clGameManager.Update reads this flag and does nothing while it is true. mSetPause keeps it
	/// in step with Time.timeScale.
	/// </summary>
	public static bool pPaused = false;
	public static stProperties pProperties = new stProperties ();
	public static stGame pGame = new stGame ();
	public static stPlayer pPlayer = new stPlayer ();
	public static stLocalization pLocalization = new stLocalization ();

	//-----------------------------------------------
	// NODES
	//-----------------------------------------------
	public static List<stNode> pNodes = new List<stNode> ();

	public enum enGameMode //modo de jogo
	{
		Null,
		Tutorial,
		Normal
	}

	public struct stGame
	{
		public enGameMode	pMode;
		public bool 		pRunning;
		public bool 		pActive;
		public bool 		pRated;
		public bool 		pPaused;
		public float		pSpeed;
	}

	public struct stLocalization
	{
		public string		pCountry;
		public string		pLanguage;
		public int			pLanguageIdx;
	}

	public struct stNode
	{
		public Vector3 				pPosition;
	}

	public struct stPlayer
	{
		public int 		pID;
		public bool 	pMove;
		public Vector3 	pPosition;	//current position
		public int 		pNodeIdx;	//index of the node to move towards
		public float 	pIdleTime;
	}

	public struct stProperties
	{
		public int			pScore;
		public int			pTokens;
		public int			pMeters;	
	}

	//---------------------------------------------
	// general methods
	//---------------------------------------------
	public static void mReset ()
	{
		pPaused 				= false;
		pProperties 			= new stProperties ();
		pGame 					= new stGame ();
		pPlayer					= new stPlayer ();
		// The player ID is taken from the profile's shop index, so it survives the reset instead
		// of staying at the struct default of zero.
		pPlayer.pID				= clGameRefs.pProfileManager.mGetShopIndex ();
		// This is the same value as clGameDefs.cGAME_SPEED_DEFAULT, so both must change together.
		pGame.pSpeed			= 6f;	//game speed

		pNodes 					= new List<stNode> ();

		pProperties.pScore 		= 0;
		pProperties.pTokens		= 0;

		pPlayer.pMove 			= false;
	}

	//-----------------------------------------------
	public static void mInitiate ()
	{
		//store language preferences
		clGameRefs.pProfileManager.mSetPrefsLanguage (0);
	}
}
