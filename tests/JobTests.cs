/*
 * Drives the whole app through clTestHost and EngineHost the way a player would. Each test boots
 * the clScene build, then posts button notifications, sends messages to named objects, presses and
 * releases screen points and advances frames. It checks menus, game data, saved preferences and
 * the lines the stubs print, which are read back through pLog. Frame counts assume 60 frames a
 * second, so 180 frames stand for three seconds. mBoot(false) boots again over the profile saved
 * so far. Menu indices follow the order clScene gives subMenuPrefabs: 0 main, 1 options, 2 game
 * over, 3 tutorial, 4 paused, 5 shop, 6 debug console, with -1 while a run plays and no menu is
 * open.
 */
using UnityEngine;
using Xunit;
using static clTestHost;

/// <summary>
/// One test a job, driven as a user drives the example: the scene stand-in, frames, touches,
/// taps and the buttons the scene wires.
/// </summary>
public class JobTests
{
	//-----------------------------------------------
	[Fact]
	public void Job01_StartBootsToTheMainMenu ()
	{
		mBoot ();

		Transform lField 			= clGameRefs.pPlayfield.transform;
		// The pools are filled at boot, before anything is released: one enemy, four copies of
		// each of the five hazard types A to E, and five astronauts.
		Assert.Equal (1, mCount (lField.Find ("Enemies")));
		Assert.Equal (20, mCount (lField.Find ("Hazards")));
		Assert.Equal (5, mCount (lField.Find ("Items")));
		Assert.Equal ("en", clGameData.pLocalization.pLanguage);
		Assert.Equal (0, mMenu ());
		Assert.True (mShows (clLocStrings.cLST_SUB_MAIN_TAP_TO_PLAY[0]));
		Assert.True (clGameRefs.pAdManager.pBannerShown);
		Assert.Contains ("[sound] play 00_Default (loop)", pLog.ToString ());
		Assert.True (GameObject.Find ("ScreenFader") == null);
		// Rotation z is a quaternion component, so any nonzero value shows that these bodies have
		// turned since they were built.
		Assert.NotEqual (0f, GameObject.Find ("Starfield").transform.rotation.z);
		Assert.NotEqual (0f, GameObject.Find ("Moon").transform.rotation.z);
		Assert.NotEqual (0f, GameObject.Find ("Asteroid").transform.rotation.z);
	}

	//-----------------------------------------------
	[Fact]
	public void Job02_PlayShowsTheTutorialFirstThenStartsTheRun ()
	{
		mBoot ();
		// The first play on a fresh profile goes through the tutorial menu (3). Ending the
		// tutorial starts the run with no menu (-1).
		clNotificationCenter.PostNotification (null, "NTF_BTN_PLAY");
		Assert.Equal (3, mMenu ());
		mSend ("GameManager", "mEventTutorialEnd");
		Assert.Equal (-1, mMenu ());
		EngineHost.RunFrames (100);

		Assert.True (clGameData.pGame.pRunning);
		Assert.NotNull (GameObject.Find ("HUD(Clone)"));
		Assert.NotNull (GameObject.Find ("Player"));
		Assert.NotNull (GameObject.Find ("Dispenser"));
		Assert.Contains ("[sound] play 01_Game (loop)", pLog.ToString ());
		// The engine, enabled after the fade, has the dispenser releasing from 3 s on.
		EngineHost.RunFrames (190);
		Assert.True (mActive ("Hazards") > 0);

		// The profile now knows the tutorial: the next play starts at once.
		mBoot (false);
		clNotificationCenter.PostNotification (null, "NTF_BTN_PLAY");
		Assert.Equal (-1, mMenu ());
		EngineHost.RunFrames (100);
		Assert.NotNull (GameObject.Find ("Player"));
	}

	//-----------------------------------------------
	[Fact]
	public void Job03_HoldingTheHalvesSteersTheRocketAfterTheIntro ()
	{
		mBoot ();
		mStartRun ();
		// A press on the right half during the opening frames must not steer, so no forward thrust
		// sound is logged until the intro has ended.
		EngineHost.Press (600f, 500f);
		EngineHost.RunFrames (30);
		EngineHost.Release ();
		Assert.DoesNotContain ("17_RocketForward", pLog.ToString ());
		EngineHost.RunFrames (100);

		// lFree is the turn with no touch. Over the same 30 frames, a left-half hold must turn at
		// least 3 degrees less and a right-half hold more than 20 degrees more.
		float lFree 				= mTurn (30);
		EngineHost.Press (100f, 500f);
		float lLeft 				= mTurn (30);
		EngineHost.Release ();
		EngineHost.RunFrames (60);
		EngineHost.Press (600f, 500f);
		float lRight 				= mTurn (30);
		// The rate is read while the press still holds, as thrust is what raises the emission.
		float lRate 				= GameObject.Find ("Player").GetComponent<ParticleSystem> ().emissionRate;
		EngineHost.Release ();

		Assert.True (lLeft < lFree - 3f, lLeft + " / " + lFree);
		Assert.True (lRight > lFree + 20f, lRight + " / " + lFree);
		Assert.True (lRate > 40f);
		Assert.Contains ("[sound] play 17_RocketForward", pLog.ToString ());
		Assert.Contains ("[sound] play 18_RocketReverse", pLog.ToString ());
	}

	/// <summary>
	/// Folds the angle change into 0 to 360 so that a wrap through 0 still counts. From 350 to 10
	/// degrees, (10 - 350) % 360 is -340; adding 360 gives 20. A backward turn of 5 degrees reads
	/// as 355.
	/// </summary>
	private static float mTurn (int aFrames)
	{
		float lStart 				= mPlayerAngle ();
		EngineHost.RunFrames (aFrames);
		return ((mPlayerAngle () - lStart) % 360f + 360f) % 360f;
	}

	//-----------------------------------------------
	[Fact]
	public void Job04_TheDispenserReleasesPooledHazardsThenAstronauts ()
	{
		mBoot ();
		clNotificationCenter.PostNotification (null, "NTF_BTN_PLAY");
		mSend ("GameManager", "mEventTutorialEnd");
		while (!pLog.ToString ().Contains ("play 01_Game")) EngineHost.RunFrame ();
		EngineHost.RunFrames (2);
		// With the player's collider off, no hit can end the run while the dispenser is watched.
		GameObject.Find ("Player").GetComponent<CircleCollider2D> ().enabled = false;

		// At 60 frames a second, the first hazard appears between frame 175 and frame 180, that is
		// at three seconds. The first astronaut is out by frame 480.
		EngineHost.RunFrames (175);
		Assert.Equal (0, mActive ("Hazards"));
		EngineHost.RunFrames (5);
		Assert.Equal (1, mActive ("Hazards"));
		Assert.Equal (0, mActive ("Items"));
		EngineHost.RunFrames (300);
		Assert.Equal (1, mActive ("Items"));

		// Released copies come from the pools; the first hazard's five-second walk has ended.
		Assert.Equal (20, mCount (clGameRefs.pPlayfield.transform.Find ("Hazards")));
		Assert.Equal (5, mCount (clGameRefs.pPlayfield.transform.Find ("Items")));
		Assert.True (mActive ("Hazards") <= 2);
	}

	//-----------------------------------------------
	[Fact]
	public void Job05_TouchingAnAstronautRescuesIt ()
	{
		mBoot (aSeed: 1);
		mStartRun ();
		// With seed 1, the run reaches an astronaut. The loop stops at the first point or after
		// 2000 frames.
		for (int i = 0; i < 2000 && clGameData.pProperties.pScore == 0; i++) EngineHost.RunFrame ();

		Assert.Equal (1, clGameData.pProperties.pScore);
		Assert.True (clGameData.pGame.pRunning);
		Assert.Contains ("[sound] play 02_AstromanGrab", pLog.ToString ());
		Assert.NotNull (clGameRefs.pPlayfield.transform.Find ("Particles").Find ("Item_A_Grab"));
		Assert.True (mShows ("1"));
	}

	//-----------------------------------------------
	[Fact]
	public void Job06_TouchingAHazardEndsTheRunAndShowsTheResults ()
	{
		// The profile text seeds a best of 5 and a seen tutorial, so the run starts at once and
		// ends with a score of 0 at the crash.
		mBoot (aSeed: 2, aProfile: "ScoreBest=5\nTutorial=0");
		mStartRun ();
		mRunUntilCrash ();

		Assert.False (GameObject.Find ("Player") != null);
		Assert.Contains ("[sound] play 13_RocketCrash", pLog.ToString ());
		Assert.NotNull (clGameRefs.pPlayfield.transform.Find ("Particles").Find ("PlayerExplode"));
		// A run of 0 leaves the best at 5. The leaderboard stub keeps the highest score reported,
		// 5, under SCORE.
		Assert.Equal (5, clGameRefs.pProfileManager.mGetScoreBest ());
		Assert.Equal (0, PlayerPrefs.GetInt ("ScoreLast", -1));
		Assert.Equal (5L, clGameCenterWrapper.pInstance.pBest["SCORE"]);
		Assert.False (clGameRefs.pHUD.pScript.pScore.pTransform.gameObject.activeSelf);
		Assert.Contains ("[ads] interstitial shown", pLog.ToString ());
		Assert.Contains ("[ads] interstitial closed", pLog.ToString ());
		Assert.Equal (2, mMenu ());
		Assert.True (mShows ("0"));
		Assert.True (mShows (clLocStrings.cLST_SUB_GAME_OVER_DESC_BEST[0] + " 5"));
		Assert.NotNull (GameObject.Find ("SharePhoto").GetComponent<SpriteRenderer> ().sprite);
		Assert.True (PlayerPrefs.HasKey ("Tokens"));
	}

	//-----------------------------------------------
	[Fact]
	public void Job07_GameOverButtons ()
	{
		mBoot (aSeed: 3, aProfile: "Tutorial=0");
		clMainCamera lCamera 		= clGameRefs.pMainCamera.pScript;
		// One pixel at the watermark's right edge (x 127 of 128) is marked white, to find where
		// the watermark lands in the grab.
		lCamera.pSharePictureWaterMark.SetPixel (127, 0, Color.white);
		mStartRun ();
		mRunUntilCrash ();
		// The 512x512 grab puts the 32-pixel-high watermark in its top strip, rows 480 to 511.
		// There x 127 is watermark, while x 128 lies past its width and stays black.
		Assert.Equal (Color.white, lCamera.pSharePictureGrab.GetPixel (127, 480));
		Assert.Equal (Color.black, lCamera.pSharePictureGrab.GetPixel (128, 480));
		string[] lTaps = { "NTF_GAME_CENTER", "NTF_SOCIAL_SHARE_DEFAULT", "NTF_TWITTER", "NTF_RATE_GAME", "NTF_FACE_LIKE" };
		foreach (string lTap in lTaps) clNotificationCenter.PostNotification (null, lTap);

		string lLog 				= pLog.ToString ();
		Assert.Contains ("[leaderboard] shown", lLog);
		Assert.Contains ("[share] " + clGameDefs.cAPP_NAME + ": ", lLog);
		Assert.Contains ("(512x512)", lLog);
		Assert.Contains ("[open] " + clGameDefs.cCALVORA_TWITTER_PAGE, lLog);
		Assert.Contains ("[open] " + clGameDefs.cRATE_APP_URL_ADR, lLog);
		// The Android stub still reports no network, so one of these taps answers with the
		// try-again popup.
		Assert.True (mShows (clLocStrings.cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER[0]));

		clNotificationCenter.PostNotification (null, "NTF_GO_MENU_BTN");
		EngineHost.RunFrames (60);
		Assert.Equal (0, mMenu ());

		mStartRun ();
		mRunUntilCrash ();
		int lScoreBefore 			= clGameData.pProperties.pScore;
		// Play again skips the main menu and starts a new run directly.
		mSend ("GameManager", "mEventGameOverBtPlayAgain");
		EngineHost.RunFrames (100);
		Assert.Equal (-1, mMenu ());
		Assert.True (clGameData.pGame.pRunning);
		Assert.NotNull (GameObject.Find ("Player"));

		mRunUntilCrash ();
		Assert.Equal (2, mMenu ());
		// The second result must differ from the first crash's score, and the results show it
		// formatted by mFormatValue.
		Assert.NotEqual (lScoreBefore, clGameData.pProperties.pScore);
		Assert.True (mShows (clAuxFunctions.mFormatValue (clGameData.pProperties.pScore)));
		mSend ("GameManager", "mEventBtShop");
		EngineHost.RunFrames (60);
		Assert.Equal (5, mMenu ());
	}

	//-----------------------------------------------
	[Fact]
	public void Job08_PauseFreezesTheRunUntilContinued ()
	{
		mBoot ();
		mStartRun ();
		EngineHost.RunFrames (120);
		clNotificationCenter.PostNotification (null, "NTF_PAUSE");

		Assert.Equal (4, mMenu ());
		// Pausing sets the time scale to 0, so frames still run but the rocket's angle stays put.
		Assert.Equal (0f, Time.timeScale);
		Assert.False (clGameRefs.pSoundManager.mIsMusicPlaying ());
		float lAngle 				= mPlayerAngle ();
		EngineHost.RunFrames (60);
		Assert.Equal (lAngle, mPlayerAngle ());

		mSend ("GameManager", "mEventPauseBtContinue");
		Assert.Equal (-1, mMenu ());
		Assert.True (clGameRefs.pSoundManager.mIsMusicPlaying ());
		EngineHost.RunFrames (10);
		Assert.NotEqual (lAngle, mPlayerAngle ());

		// Pausing again and choosing the main menu tears the run down, which clears the HUD
		// reference.
		clNotificationCenter.PostNotification (null, "NTF_PAUSE");
		mSend ("GameManager", "mEventPauseBtMainMenu");
		EngineHost.RunFrames (100);
		Assert.Equal (0, mMenu ());
		Assert.Null (clGameRefs.pHUD);
	}

	//-----------------------------------------------
	[Fact]
	public void Job09_MainMenuButtons ()
	{
		mBoot ();
		// The sound button toggles both the button sprite and the music.
		clNotificationCenter.PostNotification (null, "NTF_BTN_SOUND");
		Assert.Contains ("sprite: sound_off", mScreen ());
		Assert.False (clGameRefs.pSoundManager.mIsMusicPlaying ());
		clNotificationCenter.PostNotification (null, "NTF_BTN_SOUND");
		Assert.Contains ("sprite: sound_on", mScreen ());
		Assert.True (clGameRefs.pSoundManager.mIsMusicPlaying ());

		clNotificationCenter.PostNotification (null, "NTF_BTN_RATE_APP");
		clNotificationCenter.PostNotification (null, "NTF_BTN_GAME_CENTER");
		Assert.Contains ("[open] " + clGameDefs.cRATE_APP_URL_ADR, pLog.ToString ());
		Assert.Equal (1, PlayerPrefs.GetInt ("Rated"));
		Assert.Contains ("[leaderboard] shown", pLog.ToString ());

		// Resetting the tutorial opens it at once. Ending it then returns to the main menu rather
		// than starting a run.
		clNotificationCenter.PostNotification (null, "NTF_BTN_RESET_TUTORIAL");
		Assert.Equal (3, mMenu ());
		mSend ("GameManager", "mEventTutorialEnd");
		Assert.Equal (0, mMenu ());
		// Options and shop are opened by messages to the main menu clone. Each is closed by
		// requesting menu 0 and running one frame for the switch.
		mSend ("MenuMain(Clone)", "NTF_BTN_OPTIONS");
		Assert.Equal (1, mMenu ());
		clGameRefs.pMenuManager.pScript.RequestMenuIndex (0);
		EngineHost.RunFrame ();
		mSend ("MenuMain(Clone)", "NTF_BTN_SHOP");
		Assert.Equal (5, mMenu ());
		clGameRefs.pMenuManager.pScript.RequestMenuIndex (0);
		EngineHost.RunFrame ();

		// The no-ads purchase is tried three times. Offline it gives the try-again popup. Online
		// with the stub's default answer 2 it gives transaction failed and keeps the banner. With
		// answer 1 it hides the banner, removes the NoAds button and saves NoAds=1.
		clNotificationCenter.PostNotification (null, "NTF_BTN_NO_ADS");
		Assert.True (mShows (clLocStrings.cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER[0]));
		clAndroidTools.pConnected 	= true;
		clNotificationCenter.PostNotification (null, "NTF_BTN_NO_ADS");
		Assert.True (mShows (clLocStrings.cLST_POPUP_MSG_TRANSACTION_FAILED[0]));
		Assert.True (clGameRefs.pAdManager.pBannerShown);
		clNotificationCenter.PostNotification (null, "NTF_BTN_RESTORE_IAP");
		Assert.True (mShows (clLocStrings.cLST_POPUP_MSG_TRANSACTIONS_HAVE_BEEN_RESTORED[0]));

		clGameRefs.pIAPManager.pPurchaseAnswer = 1;
		clNotificationCenter.PostNotification (null, "NTF_BTN_NO_ADS");
		Assert.False (clGameRefs.pAdManager.pBannerShown);
		Assert.False (GameObject.Find ("NoAds") != null);
		Assert.Equal (1, PlayerPrefs.GetInt ("NoAds"));
	}

	//-----------------------------------------------
	[Fact]
	public void Job10_DebugConsole ()
	{
		mBoot ();
		// Menu 6 is the debug console. After 30 frames its shadow has faded fully in, to alpha 1.
		GameObject.Find ("MenuManager").SendMessage ("RequestMenuIndex", 6);
		EngineHost.RunFrames (30);
		Transform lShadow 			= GameObject.Find ("MenuManager").transform.Find ("SubMenuShadow(Clone)");
		Assert.Equal (1f, lShadow.GetComponent<SpriteRenderer> ().color.a);
		Assert.Contains ("gui Toolbar: Default | MetaData [0]", mScreen ());

		// Each click is queued and used up by one frame's GUI pass, in this order, so MetaData is
		// chosen before Option 3.
		foreach (string lClick in new[] { "Fog: True", "Function 2", "MetaData", "Option 3", "Execute Option" })
		{
			EngineHost.QueueClick (lClick);
			EngineHost.RunFrame ();
		}
		Assert.Contains ("[log] Fog", pLog.ToString ());
		Assert.Contains ("[log] Function 2", pLog.ToString ());
		Assert.Contains ("[log] Meta data option : Option 3", pLog.ToString ());
		Assert.Contains ("gui Label: Current Meta data: Option 3", mScreen ());

		clNotificationCenter.PostNotification (null, "NTF_BTN_BACK");
		Assert.Equal (-1, mMenu ());
		EngineHost.RunFrames (60);
		// Sixty frames after Back, the shadow has been destroyed, and Unity's overloaded == then
		// reports it as null.
		Assert.True (lShadow == null);

		GameObject.Find ("MenuManager").SendMessage ("RequestMenuIndex", 6);
		EngineHost.RunFrame ();
		// The console can also close itself from its own button.
		EngineHost.QueueClick ("Close on Command");
		EngineHost.RunFrame ();
		Assert.Equal (-1, mMenu ());
	}

	//-----------------------------------------------
	[Fact]
	public void Job11_TheProfileLastsAfterARestart ()
	{
		mBoot (aSeed: 1);
		mStartRun ();
		mRunUntilCrash ();
		int lBest 					= clGameRefs.pProfileManager.mGetScoreBest ();
		Assert.True (lBest > 0);
		clNotificationCenter.PostNotification (null, "NTF_GO_MENU_BTN");
		EngineHost.RunFrames (60);
		clNotificationCenter.PostNotification (null, "NTF_BTN_RATE_APP");
		clAndroidTools.pConnected 	= true;
		clGameRefs.pIAPManager.pPurchaseAnswer = 1;
		clNotificationCenter.PostNotification (null, "NTF_BTN_NO_ADS");

		mBoot (false);
		// After the restart the profile must still hold the best, the seen tutorial, the bought
		// no-ads, the rating and a Tokens count of 0. The shop no longer offers no-ads.
		Assert.Equal (lBest, clGameRefs.pProfileManager.mGetScoreBest ());
		Assert.False (clGameRefs.pProfileManager.mGetTutorial ());
		Assert.True (clGameRefs.pProfileManager.mGetNoAds ());
		Assert.Equal (1, PlayerPrefs.GetInt ("Rated"));
		Assert.Equal (0, PlayerPrefs.GetInt ("Tokens", -1));
		Assert.False (mShows (clLocStrings.cLST_SUB_SHOP_BTN_NO_ADS[0]));
	}

	//-----------------------------------------------
	[Fact]
	public void Job12_TheGameFitsTheScreen ()
	{
		mBoot (aWidth: 720, aHeight: 1280);
		clMainCamera lCamera 		= clGameRefs.pMainCamera.pScript;
		// A 720x1280 screen gives a view 16 units high and 16 * 720 / 1280 = 9 units wide.
		Assert.Equal (16f, lCamera.pViewSize.pHeight);
		Assert.Equal (9f, lCamera.pViewSize.pWidth, 3);
		Assert.Equal (32f, lCamera.pAperture.pTop);
		Assert.Equal (256, lCamera.pTextureGrabRect);
		// Path 0 runs from (12, -3) to (-12, -3): its second point (4, -3) is stretched once.
		float lStretched 			= 4f * (720f / 1280f) / 0.7496617f;
		EngineHost.RunFrames (60);
		Assert.Equal (lStretched, clGameRefs.pPathManager.mGetPath (0).GetControlPoint (1).x, 3);

		// A 480x640 screen halves the grab rect to 128, and the game over frame is scaled to 1.15.
		mBoot (aWidth: 480, aHeight: 640);
		Assert.Equal (128, clGameRefs.pMainCamera.pScript.pTextureGrabRect);
		clGameRefs.pMenuManager.pScript.RequestMenuIndex (2);
		EngineHost.RunFrame ();
		Assert.Equal (1.15f, GameObject.Find ("Frame").transform.localScale.x, 3);
	}
}
