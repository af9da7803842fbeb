/*
 * Runs the main menu. Start localizes the play and no-ads labels and sets the sound button's
 * sprite from the sound manager. It shows the no-ads button only if the profile has not already
 * bought ad removal. Handlers for the registered notifications start play, open the leaderboard or
 * rating link, toggle audio, reset the tutorial, and buy or restore purchases. Both purchase and
 * restore go through the IAP manager with callbacks that get an int result, where 1 is success and
 * 2 is failure. A successful purchase saves the profile and posts a notification that this class
 * handles by hiding the no-ads button.
 */
using UnityEngine;

public class clSubMain : clSubMenu 
{
	public clMenuPositionComponent pMainPivot;
	public clMenuPositionComponent pTitlePivot;

	public Sprite[]					soundFxSprites;
	public SpriteRenderer[]			themedSprites;
	public clMenuColorFader			tapToPlayFader;
	public TextMesh					txtTapToPlay;
	public SpriteRenderer			soundButtonSprite;
	public GameObject 				NoAdsPivot;
	public TextMesh 				txtLocNoAds;
	public GameObject 				restorePurchasesPivot;
	
	void Start ()
	{

		txtTapToPlay.text			= clLocStrings.cLST_SUB_MAIN_TAP_TO_PLAY [ clGameData.pLocalization.pLanguageIdx ];
		txtLocNoAds.text			= clLocStrings.cLST_SUB_SHOP_BTN_NO_ADS[ clGameData.pLocalization.pLanguageIdx ];
		txtLocNoAds.transform.localScale = clLocStrings.cLST_SUB_SHOP_NO_ADS_TEXT_SCALE[ clGameData.pLocalization.pLanguageIdx ];
		// A missing pivot is only logged here, but SpringInComponents and SpringOutComponents
		// dereference it.
		if( pMainPivot == null )
		{
			Debug.Log ("ERROR: Main Pivot is null");
		}

		// The button's sprite reflects the saved sound setting as soon as the menu opens.
		SetSfxState ();


		SetupIAP();
		// The restore button starts hidden and nothing in this class shows it again, so the
		// restore path runs only through its notification.
		restorePurchasesPivot.SetActive( false );
		// Sets the world x of the no-ads button to 0 and keeps its y and z.
		NoAdsPivot.transform.position = new Vector3(0, NoAdsPivot.transform.position.y, NoAdsPivot.transform.position.z ) ;
	} //END Start
	
	public override void SpringInComponents ()
	{
		// The title moves after 0.1 and the main pivot after 0.4, so the title arrives first on
		// the way in. On the way out the main pivot starts at once.
		pMainPivot.SpringToShowingPosition (0.4f);
		pTitlePivot.SpringToShowingPosition (0.1f);
	}
	
	public override void SpringOutComponents ()
	{
		pMainPivot.SpringToHiddenPosition (0);
		pTitlePivot.SpringToHiddenPosition (0.1f);
	}

	public override void RegisterObservers ()
	{
		base.RegisterObservers ();
		
		// Each name added here has a matching RemoveObserver in UnRegisterObservers. Keep the two
		// lists in step so no registration outlives the menu.
		clNotificationCenter.AddObserver(this, "NTF_BTN_PLAY");
		clNotificationCenter.AddObserver(this, "NTF_BTN_GAME_CENTER");
		clNotificationCenter.AddObserver(this, "NTF_BTN_RATE_APP");
		clNotificationCenter.AddObserver(this, "NTF_BTN_SOUND");
		clNotificationCenter.AddObserver (this, "NTF_BTN_RESET_TUTORIAL");
		clNotificationCenter.AddObserver (this, "NTF_BTN_NO_ADS");
		clNotificationCenter.AddObserver (this, "NTF_REMOVE_ADS_BUTTON");
		clNotificationCenter.AddObserver (this, "NTF_BTN_RESTORE_IAP");
	}
	
	public override void UnRegisterObservers ()
	{
		base.UnRegisterObservers ();
		
		clNotificationCenter.RemoveObserver(this, "NTF_BTN_PLAY");
		clNotificationCenter.RemoveObserver(this, "NTF_BTN_GAME_CENTER");
		clNotificationCenter.RemoveObserver(this, "NTF_BTN_RATE_APP");
		clNotificationCenter.RemoveObserver(this, "NTF_BTN_SOUND");
		clNotificationCenter.RemoveObserver (this, "NTF_BTN_RESET_TUTORIAL");
		clNotificationCenter.RemoveObserver (this, "NTF_BTN_NO_ADS");
		clNotificationCenter.RemoveObserver (this, "NTF_REMOVE_ADS_BUTTON");
		clNotificationCenter.RemoveObserver (this, "NTF_BTN_RESTORE_IAP");
	}

	public void NTF_BTN_PLAY()
	{
		clGameRefs.pGameManager.mEventMainMenuBtPlay();		
	}
	
	/// <summary>
	/// NTF_BTN_OPTIONS and NTF_BTN_SHOP, below, are not among the names registered in
	/// RegisterObservers.
	/// </summary>
	public void NTF_BTN_OPTIONS()
	{
		clGameRefs.pMenuManager.pScript.RequestMenuIndex(1);
	}

	
	public void NTF_BTN_RATE_APP()
	{
		Application.OpenURL( "market://details?id=com.calvora.moonrescue");
		clGameRefs.pProfileManager.mSetRate(1);
		
		// Unlike the game-over screen's rate handler, this one saves the profile right after
		// setting the rated flag.
		clGameRefs.pProfileManager.mSaveData();
	}
	
	public void NTF_BTN_SHOP()
	{
		clGameRefs.pMenuManager.pScript.RequestMenuIndex(5);
	}
	
	//***********************************************************************+
	
	public void NTF_BTN_SOUND()
	{
		mChangeAudioSetting();
	}
	
	/// <summary>
	/// Sprite 0 shows sound on and sprite 1 shows sound off, so soundFxSprites needs at least two
	/// entries. Only the sound flag decides the icon; the music flag does not.
	/// </summary>
	public void SetSfxState()
	{
		bool lSoundCapabilities = clGameRefs.pSoundManager.mGetSoundCapabilities();
		if( lSoundCapabilities )
		{
			soundButtonSprite.sprite = soundFxSprites[ 0 ];
		}
		else
		{
			soundButtonSprite.sprite = soundFxSprites[ 1 ];
		}
	}
	
	private void mChangeAudioSetting()
	{	
		// Sound and music are each negated on their own rather than set to one value. If they
		// start different, they stay different; for example, sound on with music off becomes sound
		// off with music on.
		clGameRefs.pSoundManager.mSetSoundCapabilities( !clGameRefs.pSoundManager.mGetSoundCapabilities() );
		clGameRefs.pSoundManager.mSetMusicCapabilities( !clGameRefs.pSoundManager.mGetMusicCapabilities() );
		
		SetSfxState();
		
		// The new settings are read back after the toggle. Sound 0 plays as feedback when sound is
		// turned on, and music 0 restarts when music is on.
		if( clGameRefs.pSoundManager.mGetSoundCapabilities() )
		{
			clGameRefs.pSoundManager.mPlaySound( 0 );	
		}
		else
		{
			clGameRefs.pSoundManager.mStopSound();	
		}
		
		if( clGameRefs.pSoundManager.mGetMusicCapabilities() )
		{
			clGameRefs.pSoundManager.mPlayMusic( 0, true, 0 );
		}		
		else
		{
			clGameRefs.pSoundManager.mStopMusic();	
		}			
	}
	//END***********************************************************************+
	
	public void NTF_BTN_RESET_TUTORIAL()
	{
		// Clears the tutorial-done flag and saves before the game manager starts the tutorial, so
		// the reset holds even if the tutorial is left early.
		clGameRefs.pProfileManager.mSetTutorial( false );
		clGameRefs.pProfileManager.mSaveData();
		clGameRefs.pGameManager.mEventBtTutorial();
	}
	
	public void NTF_BTN_GAME_CENTER()
	{
		clGameCenterWrapper.pInstance.mShowLeaderboard();
	}
	
	protected void mFireParticle( string aParticle, Vector3 aPosition, Transform theParent )
	{		
		if( aParticle.Length > 0 )
		{
			// A particle name such as "Star" loads "Particles/PAR_Star" from Resources. An empty
			// name skips the load entirely.
			string 		lFullPath		= "Particles/PAR_" + aParticle;
			Object		lPrefab			= Resources.Load( lFullPath );
			GameObject	lParticleObj	= lPrefab != null ? Instantiate ( lPrefab ) as GameObject : null;
			// A missing resource gives null, and nothing is parented.
			if( lParticleObj != null )
			{
				lParticleObj.name 			= aParticle;
				lParticleObj.transform.parent = theParent;
				lParticleObj.transform.localPosition = aPosition;
			}
		}
	}
	
	public void SetupIAP()
	{
		bool noAdsState = clGameRefs.pProfileManager.mGetNoAds();
		// The no-ads button stays visible only while the profile says ads have not been removed.
		NoAdsPivot.gameObject.SetActive ( !noAdsState );
	}
	
	private void mBuyProduct( string aProduct )
	{
		// mBuyProductCallback is handed to the IAP manager, which reports the outcome later as an
		// int.
		clGameRefs.pIAPManager.mPurchaseProduct( aProduct, mBuyProductCallback );
	}
	
	private void mBuyProductCallback( int aResult )
	{
		// Result 1 hides the banner and records and saves the no-ads purchase. It then posts
		// NTF_REMOVE_ADS_BUTTON, which this class registers and handles by hiding the button.
		// Result 2 shows a localized transaction-failed popup. Any other code does nothing.
		switch( aResult )
		{
		case 1:
			clGameRefs.pAdManager.mHideBanner();
			clGameRefs.pProfileManager.mSetNoAds();
			clGameRefs.pProfileManager.mSaveData();
			clNotificationCenter.PostNotification( this, "NTF_REMOVE_ADS_BUTTON");
			break;
		case 2:
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK( 
			                                                             0, 
			                                                             clLocStrings.cLST_POPUP_TITLE_ERROR[ clGameData.pLocalization.pLanguageIdx ], 
			                                                             clLocStrings.cLST_POPUP_MSG_TRANSACTION_FAILED[ clGameData.pLocalization.pLanguageIdx],
			                                                             clLocStrings.cLST_POPUP_BTN_OK[ clGameData.pLocalization.pLanguageIdx], 
			                                                             "" 
			                                                             );
			break;
		default:
			break;
		}
	}
	
	public void NTF_BTN_NO_ADS() 
	{
		// A purchase is started only when a connection is reported; otherwise a localized
		// try-again-later popup is shown.
		if( !clAndroidTools.mIsConnected() )
		{
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK( 
			                                                             0, 
			                                                             clLocStrings.cLST_POPUP_TITLE_ERROR[ clGameData.pLocalization.pLanguageIdx ], 
			                                                             clLocStrings.cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER[ clGameData.pLocalization.pLanguageIdx ], 
			                                                             clLocStrings.cLST_POPUP_BTN_OK[ clGameData.pLocalization.pLanguageIdx ], 
			                                                             "" 
			                                                             );
		}
		else
		{
			mBuyProduct( clIAPManager.cPRODUCT_NOADS );
		}
	}
	
	public void NTF_REMOVE_ADS_BUTTON()
	{
		// The same hiding that SetupIAP does at Start, here applied when the purchase succeeds
		// while the menu is open.
		NoAdsPivot.gameObject.SetActive(false);
	}
	
	public void NTF_BTN_RESTORE_IAP()
	{
		mRestorePurchases();
	}
	
	private void mRestorePurchases() 
	{	
		// Restoring also needs a connection and shows the same popup when there is none.
		if( !clAndroidTools.mIsConnected() )
		{
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK( 
			                                                             0, 
			                                                             clLocStrings.cLST_POPUP_TITLE_ERROR[ clGameData.pLocalization.pLanguageIdx ], 
			                                                             clLocStrings.cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER[ clGameData.pLocalization.pLanguageIdx ], 
			                                                             clLocStrings.cLST_POPUP_BTN_OK[ clGameData.pLocalization.pLanguageIdx ], 
			                                                             "" 
			                                                             );
		}
		else
		{
			clGameRefs.pIAPManager.mRestoreTransactions( mRestorePurchasesCallback ); 
		}
		
	}//END mRestorePurchases
	
	private void mRestorePurchasesCallback( int aResult )
	{
		// Result 1 shows an alert that transactions were restored, and result 2 shows the
		// transaction-failed error. This callback does not change the profile or the no-ads
		// button.
		switch( aResult )
		{
		case 1:	
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK( 
			                                                             0, 
			                                                             clLocStrings.cLST_POPUP_TITLE_ALERT[ clGameData.pLocalization.pLanguageIdx ],
			                                                             clLocStrings.cLST_POPUP_MSG_TRANSACTIONS_HAVE_BEEN_RESTORED[ clGameData.pLocalization.pLanguageIdx ],
			                                                             clLocStrings.cLST_POPUP_BTN_OK[ clGameData.pLocalization.pLanguageIdx ], 
			                                                             "" 
			                                                             );
			break;
		case 2:
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK( 
			                                                             0, 
			                                                             clLocStrings.cLST_POPUP_TITLE_ERROR[ clGameData.pLocalization.pLanguageIdx ], 
			                                                             clLocStrings.cLST_POPUP_MSG_TRANSACTION_FAILED[ clGameData.pLocalization.pLanguageIdx],
			                                                             clLocStrings.cLST_POPUP_BTN_OK[ clGameData.pLocalization.pLanguageIdx], 
			                                                             "" 
			                                                             );
			break;
		default:
			break;
		}
	}//END mRestorePurchasesCallback
}
