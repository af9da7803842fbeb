using UnityEngine;

/// <summary>
/// The start (scene object "SceneManager"): makes the managers and the playfield from Resources and
/// fills clGameRefs, caches the asset pools one step a frame, then starts the game once.
/// </summary>
public class clSceneManager : MonoBehaviour
{
	private bool 			pStarted;

	//-----------------------------------------------
	private GameObject mCreate (string aPath, string aName)
	{
		GameObject lObject 			= Instantiate (Resources.Load (aPath)) as GameObject;
		lObject.name 				= aName;
		return lObject;
	}

	//-----------------------------------------------
	private GameObject mCreateManager (string aName)
	{
		return mCreate (clGameDefs.cPREFAB_MANAGER_PATH + aName, aName);
	}

	//-----------------------------------------------
	void Awake ()
	{
		clGameRefs.pProfileManager 	= mCreateManager (clGameDefs.cPREFAB_MANAGER_PROFILE_NAME).GetComponent<clProfileManager> ();
		clGameRefs.pSoundManager 	= mCreateManager (clGameDefs.cPREFAB_MANAGER_SOUND_NAME).GetComponent<clSoundManager> ();
		clGameRefs.pAssetManager 	= mCreateManager (clGameDefs.cPREFAB_MANAGER_ASSET_NAME).GetComponent<clAssetManager> ();
		clGameRefs.pGameManager 	= mCreateManager (clGameDefs.cPREFAB_MANAGER_GAME_NAME).GetComponent<clGameManager> ();
		clGameRefs.pAdManager 		= mCreateManager (clGameDefs.cPREFAB_MANAGER_AD_NAME).GetComponent<clAdManager> ();
		clGameRefs.pIAPManager 		= mCreateManager (clGameDefs.cPREFAB_MANAGER_IAP_NAME).GetComponent<clIAPManager> ();
		clGameRefs.pPlayfield 		= mCreate (clGameDefs.cPREFAB_PLAYFIELD_PATH, clGameDefs.cPREFAB_PLAYFIELD_NAME).GetComponent<clPlayfield> ();
	}

	//-----------------------------------------------
	void Update ()
	{
		// One pool is cached a frame; once all are there the game starts, and only once.
		if (!pStarted && clGameRefs.pAssetManager.mPerformCache ())
		{
			pStarted 				= true;
			clGameData.mInitiate ();
			clGameRefs.pGameManager.mStart ();
		}
	}
}
