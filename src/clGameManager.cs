/*
 * Drives the game flow as a per-frame state machine: Update dispatches on pPrgCtrl, and each
 * sub-machine (menu fades, start sequence, reset sequence) advances one step per frame. Most steps
 * advance once clScreenFader.mFade returns false. The public mEvent methods only set state fields
 * or request menus, and Update does the work on later frames. A round runs main menu fade-out,
 * mPlayGame, start sequence, play, game over, then a reset whose pResetTarget picks main menu,
 * shop or another round. Nothing advances while clGameData.pPaused is set.
 */
using UnityEngine;
using System;

public class clGameManager : MonoBehaviour
{
	//-----------------------------------------------
	//enumerations
	//-----------------------------------------------
	enum enPrgCtrl
	{
		Null,
		Idle,
		Start,
		MainMenu,
		Play,
		Reset,
		GameOver
	}

	enum enStartSeq
	{
		Null,
		FadeIn,
		Enter,
		PlayerControl
	}

	enum enResetGame
	{
		Null,
		FadeOut,
		ResetData,
		DestroyObjs,
		MainMenu,
		Shop,
		PlayLevel
	}

	enum enMenuCtrl
	{
		Null,
		FadeIn,
		Idle,
		FadeOut
	}

	//-----------------------------------------------
	//constants
	//-----------------------------------------------
	private const float cGAMEOVER_TIMEOUT_INTERSTITIAL = 5f;
	private const float cGAMEOVER_TIMEOUT_POPMSG = 2f;

	//-----------------------------------------------
	//internal variables
	//-----------------------------------------------
	private bool 				pEnabled;

	private enPrgCtrl 			pPrgCtrl;
	private enStartSeq			pStartSeq;
	private enResetGame			pResetGame;
	/// <summary>
	/// This is the step the reset sequence jumps to after DestroyObjs. Each event that starts a
	/// reset sets it together with pResetGame.
	/// </summary>
	private enResetGame			pResetTarget;
	private enMenuCtrl 			pMainMenu;

	private int					pPopUpInterID;

	private float 				pDelayCounter;
	private float 				pDeltaTime;

	private bool 				pPaused;
	/// <summary>
	/// True while a round was started through the tutorial. Score events are ignored while it is
	/// set, and mEventTutorialEnd uses it to decide whether to start the round fade.
	/// </summary>
	private bool				pTutorial;

	//-----------------------------------------------
	// main methods 
	//-----------------------------------------------
	private void mCreateEngine ()
	{
		GameObject lEngine;

		// A new engine is created on every call, with no check for an existing one. The previous
		// engine must therefore already be cleared by mHoldersDestroy, which the reset sequence
		// does before PlayLevel.
		lEngine 						= Instantiate (Resources.Load (clGameDefs.cPREFAB_ENGINE_NAME)) as GameObject;
		lEngine.name 					= clGameDefs.cPREFAB_ENGINE_NAME;

		clGameRefs.pEngine				= new clGenericHolder<clEngine>();
		clGameRefs.pEngine.mAssign (ref lEngine);
	}

	//-----------------------------------------------
	private void mCreateHUD ()
	{
		GameObject lHUD;

		// The HUD is only created when the reference is null. mHoldersDestroy nulls it on reset,
		// so the next round gets a fresh HUD.
		if (clGameRefs.pHUD == null)
		{
			lHUD 						= Instantiate (Resources.Load (clGameDefs.cPREFAB_HUD_NAME)) as GameObject;

			clGameRefs.pHUD				= new clGenericHolder<clHUD>();
			clGameRefs.pHUD.mAssign (ref lHUD);
		}
	}

	//-----------------------------------------------
	private void mCreateSpace ()
	{
		GameObject lSpace;

		lSpace 							= Instantiate (Resources.Load (clGameDefs.cPREFAB_SPACE_NAME)) as GameObject;
	}

	//-----------------------------------------------
	private void mCreateMainMenu ()
	{
		// The first call wraps the scene object named "MenuManager" and initializes it. Later
		// calls just return to menu 0.
		if (clGameRefs.pMenuManager == null)
		{
			GameObject 	lMenu;
			lMenu 					= GameObject.Find ("MenuManager");
			clGameRefs.pMenuManager	= new clGenericHolder<clMenuManager>();
			clGameRefs.pMenuManager.mAssign (ref lMenu);
			clGameRefs.pMenuManager.pScript.Initialize();
		}
		else
		{
			clGameRefs.pMenuManager.pScript.RequestMenuIndex(0);
		}		



		// Music starts only when nothing is playing, so returning to the menu does not restart a
		// track already running.
		if (!clGameRefs.pSoundManager.mIsMusicPlaying ())
		{
			clGameRefs.pSoundManager.mPlayMusic (clGameDefs.cMUSIC_DEFAULT, true, 0);
		}
	}

	//-----------------------------------------------
	private void mHoldersEnabled (bool aEnable)
	{
		clGameRefs.pHUD.pScript.mEnabled (aEnable);
	}

	//-----------------------------------------------
	private void mHoldersDestroy ()
	{
		// References are set to null after Destroy so the null checks in mCreateHUD see them as
		// gone. Destroy alone leaves the holder object itself non-null.
		if (clGameRefs.pHUD != null)
		{
			Destroy (clGameRefs.pHUD.pObject);
			clGameRefs.pHUD 		= null;
		}

		if (clGameRefs.pEngine != null)
		{
			Destroy (clGameRefs.pEngine.pObject);
			clGameRefs.pEngine 		= null;
		}
	}

	//-----------------------------------------------
	// gameplay methods
	//-----------------------------------------------
	private void mCreateShop ()
	{
		clGameRefs.pMenuManager.pScript.RequestMenuIndex (5);
	}

	/// <summary>
	/// Sets the Pause UI and pauses SFX and Music
	/// </summary>
	public void mSetPause (bool aPaused)
	{
		//flag setup
		pPaused = aPaused;

		// Mirrors the flag into clGameData, where Update reads it. A timeScale of 0 makes
		// Time.deltaTime zero, which freezes scaled-time motion until the game is unpaused.
		clGameData.pPaused = pPaused;
		Time.timeScale = pPaused ? 0 : 1;		
		//sound effects
		clGameRefs.pSoundManager.mPause (pPaused);

		if (pPaused)
		{
			// Pausing shows menu 4. Unpausing disables the menu camera and clears the menus
			// instead.
			clGameRefs.pMenuManager.pScript.RequestMenuIndex(4);
		}
		else
		{
			clGameRefs.pMenuManager.pScript.RequestDisableMenuCamera();
			clGameRefs.pMenuManager.pScript.RequestClearMenu();
		}
	}

	//-----------------------------------------------
	public void mGameCenterPostScore ()
	{
		long 		lScore;
		string		lTag;

		// This reads the best score from the profile, so mEventPlayerGameOver stores and saves the
		// round's score before calling here.
		lScore 		= (long)clGameRefs.pProfileManager.mGetScoreBest ();
		lTag 		= "SCORE";

		clGameCenterWrapper.pInstance.mReportScore (lScore, lTag);
	}

	//-----------------------------------------------
	private void mInitiate ()
	{
		// Clears every sub-machine and pPrgCtrl to Null. Each reset target calls this first and
		// then sets the states it needs.
		pDelayCounter 			= 0f;

		pStartSeq				= enStartSeq.Null;
		pResetGame				= enResetGame.Null;
		pMainMenu				= enMenuCtrl.Null;

		pPrgCtrl 				= enPrgCtrl.Null;
	}

	//-----------------------------------------------
	private void mMainMenu ()
	{
		switch (pMainMenu)
		{
			//--------------------------
		case enMenuCtrl.FadeIn:
			// The state advances only once mFade returns false. Idle then waits until
			// mEventMainMenuBtPlay or mEventTutorialEnd sets FadeOut.
			if (!clScreenFader.mFade (-10, Color.black, 1f, 0f, 1f, true)) 
			{
				pMainMenu 		= enMenuCtrl.Idle;
			}
			break;

			//--------------------------
		case enMenuCtrl.Idle:
			break;

			//--------------------------
		case enMenuCtrl.FadeOut:
			if (!clScreenFader.mFade (-10, Color.black, 0f, 1f, 0.5f, false)) 
			{
				clGameRefs.pSoundManager.mStopMusic();
				pMainMenu 		= enMenuCtrl.Null;
				mPlayGame ();
			}
			break;
		}
	}

	//-----------------------------------------------
	private void mPlayGame ()
	{
		// Data is reset before the HUD and engine are created, so those objects start from a fresh
		// score and player state.
		clGameData.mReset ();
		clGameData.pGame.pMode 	= clGameData.enGameMode.Normal;
		clGameData.pGame.pRunning	= true;

		mCreateHUD();
		mCreateEngine();


		pStartSeq 				= enStartSeq.FadeIn;
		pPrgCtrl 				= enPrgCtrl.Start;
	}

	//-----------------------------------------------
	private void mStartSequence ()
	{
		switch (pStartSeq)
		{
		case enStartSeq.FadeIn:
			if (!clScreenFader.mFade (-10, Color.black, 1f, 0f, 1f, true)) 
			{
				clGameRefs.pSoundManager.mPlayMusic (clGameDefs.cMUSIC_GAME, true, 0);
				pStartSeq 			= enStartSeq.PlayerControl;
			}
			break;

		case enStartSeq.PlayerControl:
			clGameRefs.pEngine.pScript.mEnabled ();
			pStartSeq			= enStartSeq.Null;
			pPrgCtrl 			= enPrgCtrl.Play;

			break;
		}
	}

	//-----------------------------------------------
	private void mGameReset ()
	{
		// Each case runs on its own frame. For example, "play again" runs FadeOut until the fade
		// finishes, then ResetData, then DestroyObjs, then PlayLevel, which starts a new round
		// through mPlayGame.
		switch (pResetGame)
		{
		case enResetGame.FadeOut:
			if (!clScreenFader.mFade (-10, Color.black, 0f, 1f, 0.5f, false)) 
			{
				mHoldersEnabled (false);

				clGameRefs.pSoundManager.mStopMusic ();
				pResetGame 			= enResetGame.ResetData;
			}
			break;

		case enResetGame.ResetData:
			clGameData.mReset();	
			clGameRefs.pMainCamera.pScript.mReset();
			clGameRefs.pAssetManager.mReset();
			clGameRefs.pSoundManager.mReset();
			clGameRefs.pPlayfield.mReset();


			pResetGame 				= enResetGame.DestroyObjs;
			break;

		case enResetGame.DestroyObjs:
			mHoldersDestroy();

			System.GC.Collect();
			pResetGame 				= pResetTarget;
			break;

		case enResetGame.MainMenu:
			mInitiate();
			mCreateMainMenu();

			pMainMenu 				= enMenuCtrl.FadeIn;
			pPrgCtrl 				= enPrgCtrl.MainMenu;
			break;

		case enResetGame.Shop:
			mInitiate();
			mCreateShop ();

			pMainMenu				= enMenuCtrl.FadeIn;
			pPrgCtrl				= enPrgCtrl.MainMenu;
			break;

		case enResetGame.PlayLevel:
			mInitiate ();
			mPlayGame ();
			break;
		}
	}

	//-----------------------------------------------
	private void mGameOver ()
	{
		// With a pDeltaTime of about 0.0167 at 60 frames per second, the 0.5 second wait ends
		// after roughly 30 frames.
		pDelayCounter 				+= pDeltaTime;

		if (pDelayCounter >= 0.5f)
		{
			// If an interstitial was requested and is loaded, it is shown and the state goes to
			// Idle; mShowGameResults later opens the results menu. In every other case the results
			// menu opens right away.
			if (clGameRefs.pAdManager.pRequest.pInterstitial )
			{
				if (clGameRefs.pAdManager.mIsInterstitialLoaded ())
				{
					clGameRefs.pAdManager.mShowInterstitial ();

					pPrgCtrl 			= enPrgCtrl.Idle;
				}
				else
				{
					mRequestGameOverMenu();
				}
			}
			else
			{
				mRequestGameOverMenu();
			}
		}
	}

	//-----------------------------------------------
	private void mRequestGameOverMenu ()
	{
		clGameRefs.pMenuManager.pScript.RequestMenuIndex (2);
		// Setting Null stops mGameOver from running again, so the results menu is requested only
		// once.
		pPrgCtrl 				= enPrgCtrl.Null;
	}

	//-----------------------------------------------
	public void mShowGameResults ()
	{
		// All three checks guard against repeats. The menu opens only after an interstitial left
		// the state Idle, only after the round has ended, and not if menu 2 is already showing.
		if (pPrgCtrl == enPrgCtrl.Idle && !clGameData.pGame.pRunning && clGameRefs.pMenuManager.pScript.activeSubMenuIndex != 2)
		{
			mRequestGameOverMenu ();
		}
	}
		
	//-----------------------------------------------
	// public methods 
	//-----------------------------------------------
	public void mStart ()
	{
		clGameRefs.pAdManager.mShowBanner ();

		mCreateSpace ();
		mCreateMainMenu ();
		pMainMenu 		= enMenuCtrl.FadeIn;
		pPrgCtrl 		= enPrgCtrl.MainMenu;
	}

	//-----------------------------------------------
	public void mEventPlayerPoints ()
	{
		// Points during a tutorial round are dropped, and the HUD is refreshed only when a point
		// counts.
		if(pTutorial) return;
		
		clGameData.pProperties.pScore++;
		clGameRefs.pHUD.pScript.mUpdateValues ();
	}

	//-----------------------------------------------
	public void mEventPlayerCoins ()
	{
		clGameData.pProperties.pTokens++;
	}

	//-----------------------------------------------
	public void mEventPlayerItems (int aID)
	{
	}
	//-----------------------------------------------
	public void mEventBtTutorial ()
	{
				clGameRefs.pMenuManager.pScript.RequestMenuIndex (3);
	}
	//-----------------------------------------------
	public void mEventTutorialEnd ()
	{
		// If the tutorial came from the Play button, it ends by starting the fade into a round. If
		// it was opened from the tutorial button, it returns to menu 0.
		if(pTutorial)
		{
			pTutorial = false;
			clGameRefs.pMenuManager.pScript.RequestClearMenu();
			pMainMenu 		= enMenuCtrl.FadeOut;
		}
		else
		{
			clGameRefs.pMenuManager.pScript.RequestMenuIndex (0);
		}
	}

	//-----------------------------------------------
	public void mEventMainMenuBtPlay ()
	{
		clGameRefs.pMenuManager.pScript.RequestClearMenu ();

		//-----------------------------------------
		pTutorial = clGameRefs.pProfileManager.mGetTutorial ();

		// When the profile's tutorial flag is set, it is cleared and saved before menu 3 opens.
		// The round itself then starts later from mEventTutorialEnd.
		if (pTutorial)
		{
			clGameRefs.pProfileManager.mSetTutorial (false);
			clGameRefs.pProfileManager.mSaveData();
			clGameRefs.pMenuManager.pScript.RequestMenuIndex (3);
		}
		else
		{
			pMainMenu 			= enMenuCtrl.FadeOut;
		}
		//-----------------------------------------
	}

	//-----------------------------------------------
	public void mEventPlayerGameOver ()
	{
		clGameRefs.pMainCamera.pScript.mRequestGrabScreen ();
		clGameRefs.pAdManager.mAvaliate ();

		// mShowGameResults requires pRunning to be false before it opens the results menu.
		clGameData.pGame.pRunning	= false;
		clGameRefs.pMainCamera.pScript.mSetCtrlToIdle ();

		clGameRefs.pHUD.pScript.mHide ();
		
		pPopUpInterID  				= -1;

		// The score is stored and saved before mGameCenterPostScore runs, because that method
		// reads the best score from the profile.
		clGameRefs.pProfileManager.mSetScore (clGameData.pProperties.pScore);
		clGameRefs.pProfileManager.mSaveData ();

		mGameCenterPostScore ();

		pDelayCounter 				= 0;
		pPrgCtrl 					= enPrgCtrl.GameOver;
	}

	//-----------------------------------------------
	public void mEventGameOverBtMainMenu ()
	{
		// Each reset event sets the sequence to FadeOut and names its target. Update then runs
		// mGameReset frame by frame.
		pResetGame 			= enResetGame.FadeOut;
		pResetTarget 		= enResetGame.MainMenu;

		pPrgCtrl 			= enPrgCtrl.Reset;
	}

	//-----------------------------------------------
	public void mEventBtShop ()
	{
		pResetGame 			= enResetGame.FadeOut;
		pResetTarget 		= enResetGame.Shop;

		pPrgCtrl 			= enPrgCtrl.Reset;
	}

	//-----------------------------------------------
	public void mEventGameOverBtPlayAgain ()
	{
		clGameRefs.pMenuManager.pScript.RequestClearMenu ();

		pResetGame 			= enResetGame.FadeOut;
		pResetTarget 		= enResetGame.PlayLevel;

		pPrgCtrl 			= enPrgCtrl.Reset;
	}

	//-----------------------------------------------
	public void mEventPauseBtContinue ()
	{
		mSetPause (false);
	}

	//-----------------------------------------------
	public void mEventPauseBtMainMenu ()
	{
		clGameData.pGame.pActive 		= false;
		clGameRefs.pSoundManager.mReset ();

		// Unpausing here is required because Update skips the state machine while paused. Without
		// it, the Reset state set below would never advance.
		mSetPause (false);
		// Plays sound 0, cSOUND_CLICK_TAP, after the sound manager has been reset and the game
		// unpaused.
		clGameRefs.pSoundManager.mPlaySound (0);

		pResetGame 				= enResetGame.FadeOut;
		pResetTarget 			= enResetGame.MainMenu;

		pPrgCtrl 				= enPrgCtrl.Reset;
	}

	//-----------------------------------------------
	//notifications management
	//-----------------------------------------------
	void Awake ()
	{
		// Subscribes to "NTF_PAUSE". The method of the same name below toggles pause.
		clNotificationCenter.AddObserver (this, "NTF_PAUSE");
	}
	
	//-----------------------------------------------
	// Use this for initialization
	//-----------------------------------------------
	void Start ()
	{

		//---------------------------------
		clGameRefs.pGameManager	= transform.GetComponent <clGameManager> ();

		pEnabled 				= true;
		pPrgCtrl 				= enPrgCtrl.Null;
	}
	
	//-----------------------------------------------
	// Update is called once per frame
	//-----------------------------------------------
	void Update ()
	{
		if (pEnabled && !clGameData.pPaused)
		{
			pDeltaTime = Time.deltaTime;

			switch (pPrgCtrl)  //Program control function
			{
			case enPrgCtrl.Idle:
				break;

			case enPrgCtrl.MainMenu:
				mMainMenu ();
				break;

			case enPrgCtrl.Start:
				mStartSequence ();
				break;

			case enPrgCtrl.Play:
				break;

			case enPrgCtrl.Reset:
				mGameReset ();
				break;

			case enPrgCtrl.GameOver:
				mGameOver ();
				break;
			}
		}
	}

	#region notifications_callbacks
	//-----------------------------------------------
	public void NTF_PAUSE (clNotification aNotification)
	{
		mSetPause (!pPaused);
	}
	#endregion
}
