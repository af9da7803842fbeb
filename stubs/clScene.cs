// Stand-in for the scene and the Resources prefabs that the Unity editor holds: the scene objects
// and every prefab the scripts load by path, built in code with blank art, each field that a
// script reads wired. mLoad starts the app afresh; the example and the tests load this same scene.
using UnityEngine;

/// <summary>
/// Builds the objects the game scripts expect to find in the scene, and runs under EngineHost.
/// mLoad first clears the static references and game data left by a previous load. It then hands
/// EngineHost.LoadScene a build step that makes, in order, the cameras, the 36 paths, the menus,
/// the manager prefabs and the game prefabs, and last the scene manager and a debug overlay. Each
/// prefab is registered with EngineHost.RegisterPrefab under the path the scripts load it by.
/// Fields are mostly set by direct assignment; mPiece instead finds pMesh and pCollider by name
/// through reflection and skips a script that lacks either. Sprites wrap a new 1x1 texture, and
/// audio clips carry only a name, the sound clips numbered from 00 in cSOUND_NAMES order.
/// </summary>
public static class clScene
{
	private static readonly string[] cSOUND_NAMES = {
		"ClickTap", "PlayerExplode", "AstromanGrab", "Points", "Ruby", "Unlock", "TutorialEnter", "HandTouch",
		"SwipeIndex", "SwipeSelect", "MissionAccomplished", "CollectMenuReward", "AstromanCrash", "RocketCrash",
		"RocketEnter", "AsteroidEnter", "AstromanEnter", "RocketForward", "RocketReverse", "AstromanEnter1",
		"AstromanEnter2", "AstromanEnter3"
	};

	//-----------------------------------------------
	// helpers
	//-----------------------------------------------
	private static GameObject mObject (string aName, GameObject aParent)
	{
		GameObject lObject 			= new GameObject (aName);
		if (aParent != null) lObject.transform.parent = aParent.transform;
		return lObject;
	}

	//-----------------------------------------------
	private static TextMesh mText (string aName, GameObject aParent, string aText)
	{
		TextMesh lText 				= mObject (aName, aParent).AddComponent<TextMesh> ();
		lText.text 					= aText;
		return lText;
	}

	//-----------------------------------------------
	private static T mPrefab<T> (string aPath, string aName) where T : Component
	{
		GameObject lObject 			= new GameObject (aName);
		EngineHost.RegisterPrefab (aPath, lObject);
		return lObject.AddComponent<T> ();
	}

	//-----------------------------------------------
	private static T mManager<T> (string aName) where T : Component
	{
		return mPrefab<T> (clGameDefs.cPREFAB_MANAGER_PATH + aName, aName);
	}

	//-----------------------------------------------
	private static Sprite mSprite (string aName)
	{
		Sprite lSprite 				= Sprite.Create (new Texture2D (1, 1), new Rect (0, 0, 1, 1), new Vector2 (0.5f, 0.5f), 100f);
		lSprite.name 				= aName;
		return lSprite;
	}

	//-----------------------------------------------
	private static clMenuPositionComponent mPivot (string aName, GameObject aParent, Vector3 aHidden, Vector3 aShowing)
	{
		clMenuPositionComponent lPivot = mObject (aName, aParent).AddComponent<clMenuPositionComponent> ();
		lPivot.hiddenPosition 		= aHidden;
		lPivot.showingPosition 		= aShowing;
		lPivot.transform.localPosition = aHidden;
		return lPivot;
	}

	//-----------------------------------------------
	/// <summary>
	/// A hazard, item or enemy prefab: tag, a circle of radius 0.5 (pCollider where the script has
	/// one) and a "Meshes" child (pMesh), wired by field name as the editor does.
	/// </summary>
	private static void mPiece<T> (string aPath, string aTag) where T : clMonoBase
	{
		T lScript 					= mPrefab<T> (aPath, aPath.Substring (aPath.LastIndexOf ('/') + 1));
		lScript.tag 				= aTag;
		CircleCollider2D lBody 		= lScript.gameObject.AddComponent<CircleCollider2D> ();
		lBody.radius 				= 0.5f;
		Transform lMesh 			= mObject ("Meshes", lScript.gameObject).transform;
		typeof (T).GetField ("pMesh")?.SetValue (lScript, lMesh);
		typeof (T).GetField ("pCollider")?.SetValue (lScript, lBody);
	}

	//-----------------------------------------------
	// scene objects
	//-----------------------------------------------
	private static void mCameras ()
	{
		GameObject lMain 			= mObject ("MainCamera", null);
		lMain.tag 					= clGameDefs.cTAG_CAMERA;
		lMain.transform.position 	= new Vector3 (0f, 0f, -10f);
		lMain.AddComponent<Camera> ().orthographicSize = 8.5f;
		Texture2D lWatermark 		= new Texture2D (128, 32);
		lWatermark.name 			= "watermark";
		lMain.AddComponent<clMainCamera> ().pSharePictureWaterMark = lWatermark;

		GameObject lMenu 			= mObject ("MenuCamera", null);
		lMenu.AddComponent<Camera> ().enabled = false;
		lMenu.AddComponent<clMenuCamera> ();
	}

	//-----------------------------------------------
	/// <summary>
	/// Path i: a straight cubic from 12 units out at i * 10 degrees across the moon, offset sideways
	/// by ((i % 5) - 2) * 1.5.
	/// </summary>
	private static void mPaths ()
	{
		GameObject lManager 		= mObject ("PathManager", null);
		BezierSpline[] lPaths 		= new BezierSpline[36];
		for (int i = 0; i < lPaths.Length; i++)
		{
			float lAngle 			= i * 10f * Mathf.Deg2Rad;
			Vector3 lOut 			= new Vector3 (System.MathF.Cos (lAngle), System.MathF.Sin (lAngle), 0f);
			Vector3 lSide 			= new Vector3 (-lOut.y, lOut.x, 0f) * (((i % 5) - 2) * 1.5f);
			Vector3 lStart 			= lOut * 12f + lSide;
			Vector3 lEnd 			= lOut * -12f + lSide;
			lPaths[i] 				= mObject ("Path_" + i, lManager).AddComponent<BezierSpline> ();
			lPaths[i].pPoints 		= new Vector3[] { lStart, Vector3.Lerp (lStart, lEnd, 1f / 3f), Vector3.Lerp (lStart, lEnd, 2f / 3f), lEnd };
		}
		lManager.AddComponent<clPathManager> ().pPaths = lPaths;
	}

	//-----------------------------------------------
	private static void mMenus ()
	{
		GameObject lObject 			= mObject ("MenuManager", null);
		clMenuManager lManager 		= lObject.AddComponent<clMenuManager> ();

		// popup
		clPopupManager lPopup 		= mObject ("Popup", lObject).AddComponent<clPopupManager> ();
		lPopup.popupPivot 			= mObject ("PopupPivot", lPopup.gameObject);
		lPopup.txtTitle 			= mText ("Title", lPopup.popupPivot, "");
		lPopup.txtMessage 			= mText ("Message", lPopup.popupPivot, "");
		lPopup.txtButton 			= mText ("Button", lPopup.popupPivot, "");
		lPopup.txtSecondButton 		= mText ("SecondButton", lPopup.popupPivot, "");
		lPopup.popupPivot.SetActive (false);
		lManager.pPopupManager 		= lPopup;

		// shadow
		clFadeShadow lShadow 		= mPrefab<clFadeShadow> ("Menus/SubMenuShadow", "SubMenuShadow");
		SpriteRenderer lScrim 		= lShadow.gameObject.AddComponent<SpriteRenderer> ();
		lScrim.sprite 				= mSprite ("shadow");
		lScrim.color 				= new Color (0f, 0f, 0f, 0f);
		lShadow.fader 				= lShadow.gameObject.AddComponent<clMenuColorFader> ();
		lManager.SubMenuShadowPrefab = lShadow;

		Vector3 lHidden 			= new Vector3 (0f, -20f, 0f);

		// 0 main
		clSubMain lMain 			= mPrefab<clSubMain> (clGameDefs.cPREFAB_MENU_MAIN, "MenuMain");
		lMain.pMainPivot 			= mPivot ("MainPivot", lMain.gameObject, lHidden, Vector3.zero);
		lMain.pTitlePivot 			= mPivot ("TitlePivot", lMain.gameObject, new Vector3 (0f, 20f, 0f), new Vector3 (0f, 4f, 0f));
		mText ("Title", lMain.pTitlePivot.gameObject, clGameDefs.cAPP_NAME);
		lMain.txtTapToPlay 			= mText ("TapToPlay", lMain.pMainPivot.gameObject, "");
		lMain.tapToPlayFader 		= lMain.txtTapToPlay.gameObject.AddComponent<clMenuColorFader> ();
		lMain.soundFxSprites 		= new Sprite[] { mSprite ("sound_on"), mSprite ("sound_off") };
		lMain.themedSprites 		= new SpriteRenderer[0];
		lMain.soundButtonSprite 	= mObject ("SoundButton", lMain.pMainPivot.gameObject).AddComponent<SpriteRenderer> ();
		lMain.NoAdsPivot 			= mObject ("NoAds", lMain.pMainPivot.gameObject);
		lMain.txtLocNoAds 			= mText ("NoAdsText", lMain.NoAdsPivot, "");
		lMain.restorePurchasesPivot = mObject ("RestorePurchases", lMain.pMainPivot.gameObject);

		// 2 game over
		clSubGameOver lOver 		= mPrefab<clSubGameOver> ("Menus/MenuGameOver", "MenuGameOver");
		lOver.pMainPivot 			= mPivot ("MainPivot", lOver.gameObject, lHidden, Vector3.zero);
		lOver.frameTransform 		= mObject ("Frame", lOver.pMainPivot.gameObject).transform;
		lOver.txtLocBtnTapToRestart = mText ("TapToRestart", lOver.pMainPivot.gameObject, "");
		lOver.txtLocShare 			= mText ("Share", lOver.pMainPivot.gameObject, "");
		lOver.pDataValues 			= new TextMesh[] { mText ("Score", lOver.pMainPivot.gameObject, ""), mText ("Best", lOver.pMainPivot.gameObject, "") };
		lOver.sharePhoto 			= mObject ("SharePhoto", lOver.pMainPivot.gameObject).AddComponent<SpriteRenderer> ();

		// 6 debug console
		clSubDebugConsole lConsole 	= mPrefab<clSubDebugConsole> ("Menus/MenuDebugConsole", "MenuDebugConsole");
		lConsole.pMainPivot 		= mPivot ("MainPivot", lConsole.gameObject, lHidden, Vector3.zero);

		// 1, 3, 4, 5: plain screens whose buttons are wired to the game manager
		clSubMenu[] lPlain 			= new clSubMenu[4];
		string[] lNames 			= { "MenuOptions", "MenuTutorial", "MenuPaused", "MenuShop" };
		for (int i = 0; i < lPlain.Length; i++)
		{
			lPlain[i] 				= mPrefab<clSubMenu> ("Menus/" + lNames[i], lNames[i]);
			lPlain[i].pMenuName 	= lNames[i];
		}

		lManager.subMenuPrefabs 	= new clSubMenu[] { lMain, lPlain[0], lOver, lPlain[1], lPlain[2], lPlain[3], lConsole };
	}

	//-----------------------------------------------
	// prefabs
	//-----------------------------------------------
	private static void mManagers ()
	{
		mManager<clProfileManager> (clGameDefs.cPREFAB_MANAGER_PROFILE_NAME);
		mManager<clAssetManager> (clGameDefs.cPREFAB_MANAGER_ASSET_NAME);
		mManager<clGameManager> (clGameDefs.cPREFAB_MANAGER_GAME_NAME);
		mManager<clAdManager> (clGameDefs.cPREFAB_MANAGER_AD_NAME);
		mManager<clIAPManager> (clGameDefs.cPREFAB_MANAGER_IAP_NAME);

		clSoundManager lSound 		= mManager<clSoundManager> (clGameDefs.cPREFAB_MANAGER_SOUND_NAME);
		lSound.pSounds 				= new AudioClip[cSOUND_NAMES.Length];
		for (int i = 0; i < cSOUND_NAMES.Length; i++) lSound.pSounds[i] = new AudioClip { name = i.ToString ("00") + "_" + cSOUND_NAMES[i] };
		lSound.pMusic 				= new AudioClip[] { new AudioClip { name = clGameDefs.cMUSIC_NAME_DEFAULT }, new AudioClip { name = clGameDefs.cMUSIC_NAME_GAME } };

		clPlayfield lPlayfield 		= mPrefab<clPlayfield> (clGameDefs.cPREFAB_PLAYFIELD_PATH, clGameDefs.cPREFAB_PLAYFIELD_NAME);
		GameObject lField 			= lPlayfield.gameObject;
		lPlayfield.pFolder 			= new clPlayfield.clTransform {
			pPlayers = mObject ("Players", lField).transform, pPlatforms = mObject ("Platforms", lField).transform,
			pItems = mObject ("Items", lField).transform, pBarriers = mObject ("Barriers", lField).transform,
			pHazards = mObject ("Hazards", lField).transform, pEnemies = mObject ("Enemies", lField).transform,
			pProps = mObject ("Props", lField).transform, pProjectiles = mObject ("Projectiles", lField).transform,
			pParticles = mObject ("Particles", lField).transform
		};
	}

	//-----------------------------------------------
	private static void mGamePrefabs ()
	{
		GameObject lSpace 			= new GameObject (clGameDefs.cPREFAB_SPACE_NAME);
		EngineHost.RegisterPrefab (clGameDefs.cPREFAB_SPACE_NAME, lSpace);
		GameObject lStarfield 		= mObject ("Starfield", lSpace);
		lStarfield.AddComponent<clStarfield> ();
		for (int i = 0; i < 5; i++) mObject ("star", lStarfield);
		mObject ("Moon", lSpace).AddComponent<clMoon> ();
		mObject ("Asteroid", lSpace).AddComponent<clAsteroid> ().transform.position = new Vector3 (-3f, 5f, 0f);

		clHUD lHUD 					= mPrefab<clHUD> (clGameDefs.cPREFAB_HUD_NAME, clGameDefs.cPREFAB_HUD_NAME);
		lHUD.pScore 				= new clHUD.clEntry ();
		lHUD.pScore.pValue 			= mText ("Score", lHUD.gameObject, "0");
		lHUD.pScore.pTextMesh 		= lHUD.pScore.pValue;
		lHUD.pScore.pTransform 		= lHUD.pScore.pValue.transform;
		lHUD.pScore.pTransform.position = new Vector3 (0f, 5.6f, 0f);
		lHUD.pScore.pRenderer 		= lHUD.pScore.pValue.gameObject.AddComponent<MeshRenderer> ();
		lHUD.slowPivot 				= mPivot ("SlowPivot", lHUD.gameObject, new Vector3 (-8f, -5f, 0f), new Vector3 (-2f, -5f, 0f));
		lHUD.fastPivot 				= mPivot ("FastPivot", lHUD.gameObject, new Vector3 (8f, -5f, 0f), new Vector3 (2f, -5f, 0f));

		mPrefab<clEngine> (clGameDefs.cPREFAB_ENGINE_NAME, clGameDefs.cPREFAB_ENGINE_NAME);
		mPrefab<clDispenser> (clGameDefs.cPREFAB_DISPENSER_NAME, clGameDefs.cPREFAB_DISPENSER_NAME);

		clPlayer lPlayer 			= mPrefab<clPlayer> (clGameDefs.cPREFAB_PLAYER_NAME, clGameDefs.cPREFAB_PLAYER_NAME);
		lPlayer.tag 				= clGameDefs.cTAG_PLAYER;
		CircleCollider2D lCircle 	= lPlayer.gameObject.AddComponent<CircleCollider2D> ();
		lCircle.radius 				= 0.5f;
		lCircle.offset 				= new Vector2 (0f, 3f);
		lPlayer.pMesh 				= mObject ("Mesh", lPlayer.gameObject).transform;
		lPlayer.pParticleSystem 	= lPlayer.gameObject.AddComponent<ParticleSystem> ();

		string lHazards 			= clHazardDefs.cASSET_PATH;
		mPiece<clHazard_A> (lHazards + "A", clGameDefs.cTAG_HAZARD);
		mPiece<clHazard_B> (lHazards + "B", clGameDefs.cTAG_HAZARD);
		mPiece<clHazard_C> (lHazards + "C", clGameDefs.cTAG_HAZARD);
		mPiece<clHazard_D> (lHazards + "D", clGameDefs.cTAG_HAZARD);
		mPiece<clHazard_E> (lHazards + "E", clGameDefs.cTAG_HAZARD);
		mPiece<clItem_A> (clItemDefs.cASSET_PATH + "A", clGameDefs.cTAG_ITEM);
		mPiece<clEnemy_A> (clEnemyDefs.cASSET_PATH + "A", clGameDefs.cTAG_ENEMY);

		string[] lParticles 		= { clGameDefs.cPARTICLE_PLAYER_EXPLODE, clGameDefs.cPARTICLE_ITEM_A_EXPLODE, clGameDefs.cPARTICLE_ITEM_A_GRAB };
		foreach (string lName in lParticles) mPrefab<ParticleSystem> (clGameDefs.cPREFAB_PARTICLE_PATH + lName, "PAR_" + lName);
	}

	//-----------------------------------------------
	// load
	//-----------------------------------------------
	/// <summary>
	/// Starts the app afresh: the scene and its prefabs, and the game's static state as a new process has it.
	/// </summary>
	public static void mLoad ()
	{
		clGameRefs.pMenuManager 	= null;
		clGameRefs.pHUD 			= null;
		clGameRefs.pEngine 			= null;
		clGameData.pPaused 			= false;
		clGameData.pGame 			= new clGameData.stGame ();
		clGameData.pProperties 		= new clGameData.stProperties ();

		EngineHost.LoadScene (() =>
		{
			mCameras ();
			mPaths ();
			mMenus ();
			mManagers ();
			mGamePrefabs ();
			mObject ("SceneManager", null).AddComponent<clSceneManager> ();
			mText ("DebugOverlay", null, "DEBUG").gameObject.AddComponent<clDEBUG_DisableOnAwake> ();
		});
	}
}
