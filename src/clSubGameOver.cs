/*
 * Runs the game-over screen. Start localizes the texts, adds the round's tokens to the profile and
 * saves, then reads the previous, current and best scores into pScore. It writes the current and
 * best scores into the data text meshes, widens the frame on wide screens and builds the share
 * photo from the camera's grabbed picture. Update only waits for the main pivot to settle before
 * leaving its first state. The menu, leaderboard and share handlers first force the state to idle
 * through CutTheCrap. The other handlers open links, show an offline popup or do nothing.
 */
using UnityEngine;

public class clSubGameOver : clSubMenu
{
	public TextMesh txtLocBtnTapToRestart;
	public TextMesh txtLocShare;
	
	public const int DV_LEVEL_SCORE		= 0;
	public const int DV_BEST			= 1;
	public const int DATA_FIELD_COUNT	= 2;
	/// <summary>
	/// The entries are indexed by the DV_ constants, so the array needs at least DATA_FIELD_COUNT
	/// (2) entries, assigned in the inspector.
	/// </summary>
	public TextMesh[] pDataValues;
	
	/// <summary>
	/// Filled in one call by the profile manager through ref parameters. Only pCurrent and pBest
	/// are displayed below.
	/// </summary>
	private struct stScore 
	{
		public int pPrevious;
		public int pCurrent;
		public int pBest;
		public bool pNewBest;
	}
	
	stScore pScore;
	/// <summary>
	/// Only STATE_WAIT_STOP_MOVING has a case in Update. Incrementing from it gives 1, which has no
	/// case, so Update does nothing after that. CutTheCrap jumps straight to STATE_IDLE (40).
	/// </summary>
	private const int STATE_WAIT_STOP_MOVING		= 0;
	private const int STATE_SETUP_NEXT_BANG_FIELD	= 1;
	private const int STATE_BANG_FIELD				= 2;
	private const int STATE_BANG_OVER				= 30;
	private const int STATE_IDLE					= 40;
	public	int currentState	= 0;
	private float elapsedTime;
	public clMenuPositionComponent pMainPivot;
	public Texture2D					gameIconShare;
	public bool canShareImage 			= false;
	public int shareImageRect			= 0;
	public Transform dataPivotTransform;


	public GameObject			sharePivot;
	public GameObject			defaultSharePivot;
	public SpriteRenderer		sharePhoto;

	public SpriteRenderer[]			themedSprites;
	public TextMesh[]				themedTexts;
	public clMenuColorFader			tapToRestartFader;


	
	public clMenuColorFader faderDefaultShare;

	public Transform				frameTransform;
	
	private bool debugOutputEndGameAction 	= false;
	
	void Start ()
	{
		// Each localized table is indexed by the current language index, so every table needs an
		// entry for that index.
		txtLocBtnTapToRestart.text	= clLocStrings.cLST_SUB_GAME_OVER_TAP_TO_RESTART [clGameData.pLocalization.pLanguageIdx];
		txtLocShare.text			= clLocStrings.cLST_SUB_GAME_OVER_DESC_SHARE[ clGameData.pLocalization.pLanguageIdx ];
		txtLocShare.transform.localScale = clLocStrings.cLST_SUB_GAME_OVER_DESC_SHARE_SCALE[ clGameData.pLocalization.pLanguageIdx ];
		
		string lBestLocale = clLocStrings.cLST_SUB_GAME_OVER_DESC_BEST[ clGameData.pLocalization.pLanguageIdx ];
		
		// Initialization
		
		elapsedTime = 0;
		
		// Store Shop Tokens //////////////////////////////////////////////////////////////////
		
		clGameRefs.pProfileManager.mAddShopTokens( clGameData.pProperties.pTokens );
		// Saving right after adding the tokens stores them in the profile before the score is
		// read.
		clGameRefs.pProfileManager.mSaveData();
		
		////////////////////////////////////////////////////////////////////////////////////////		
		
		clGameRefs.pProfileManager.mGetScore( ref pScore.pPrevious, ref pScore.pCurrent, ref pScore.pBest, ref pScore.pNewBest );
		
		//BANG /////////////////////
		
		pDataValues[ DV_BEST ].text = lBestLocale + " " + clAuxFunctions.mFormatValue( pScore.pBest );
		// The best-score line and the share text each get a per-language scale, so a longer
		// translation can shrink to fit.
		pDataValues[ DV_BEST ].transform.localScale = clLocStrings.cLST_SUB_GAME_OVER_DESC_BEST_SCALE[ clGameData.pLocalization.pLanguageIdx ];
		
		pDataValues[ DV_LEVEL_SCORE].text =  clAuxFunctions.mFormatValue(pScore.pCurrent);
		
		//////////////////////////
		
		float lOriginalAspectRatio = (float) Screen.width / (float) Screen.height;
		
		// Portrait screens at or below 0.6 width/height leave the frame alone. For example,
		// 1080x1920 gives 0.5625, so there is no change. For 768x1024 the ratio is 0.75 and
		// boostFactor is 0.15, so an x scale of 1.0 becomes 1.15; only x is widened.
		if ( lOriginalAspectRatio > 0.6f )
		{
			float boostFactor			= lOriginalAspectRatio - 0.6f;
			frameTransform.localScale 	= new Vector3 (frameTransform.localScale.x + (frameTransform.localScale.x * boostFactor), frameTransform.localScale.y, frameTransform.localScale.z);
		}
		
		UpdateShareImage ();
	} //END Start

	public void UpdateShareImage()
	{	
		// Casting to UnityEngine.Object uses Unity's bool conversion, which is false for a null or
		// destroyed texture. In that case sharing is turned off.
		if( (Object)clGameRefs.pMainCamera.pScript.pSharePictureGrab )
		{
			canShareImage				= true;

			gameIconShare				= clGameRefs.pMainCamera.pScript.pSharePictureGrab;
			shareImageRect				= clGameRefs.pMainCamera.pScript.pTextureGrabRect * 2;
		}
		else
		{
			canShareImage 				= false;
		}


		if ( canShareImage )
		{
			// The rect side is twice pTextureGrabRect, and the pixels per unit match it. A grab of
			// 256 gives a 512 square at 400 ppu, and 128 gives 256 at 200 ppu. Both come out 1.28
			// world units wide, pivoted at the centre.
			Sprite lScreenshotSprite	= Sprite.Create(	gameIconShare, 
	                					new Rect(0, 0, (float) shareImageRect, (float)shareImageRect ), 
	                					new Vector2(0.5f, 0.5f), (clGameRefs.pMainCamera.pScript.pTextureGrabRect == 256 ? 400 : 200) );
		
			if ( (Object)lScreenshotSprite )
			{
				SpriteRenderer lSpanshotSpriteRenderer 	= sharePhoto.GetComponent<SpriteRenderer> ();
				lSpanshotSpriteRenderer.sprite			= lScreenshotSprite;
			}
			else
			{
				if(debugOutputEndGameAction) Debug.Log ("ERROR: Unable to apply texture to sprite");
			}
		}
		else
		{
			if(debugOutputEndGameAction)Debug.Log("Can't share");
		}
		
	}//END UpdateShareImage

	void Update()
	{
		// Once the main pivot reports idle, the state moves on by one step.
		switch ( currentState )
		{					 
		case STATE_WAIT_STOP_MOVING:
			{
				if ( pMainPivot.IsIdle() )
				{
					currentState++;
				}

				break;
			}
		
		} //END switch
	}//END Update
	
	public override void SpringInComponents ()
	{
		pMainPivot.SpringToShowingPosition (0);		
	}
	
	public override void SpringOutComponents ()
	{
		pMainPivot.SpringToHiddenPosition (0);
	}

	public override void RegisterObservers ()
	{
		base.RegisterObservers ();
	
		clNotificationCenter.AddObserver(this, "NTF_GO_MENU_BTN");
		clNotificationCenter.AddObserver(this, "NTF_GAME_CENTER");
		clNotificationCenter.AddObserver(this, "NTF_SOCIAL_SHARE_DEFAULT");
		clNotificationCenter.AddObserver(this, "NTF_TWITTER");
		
		clNotificationCenter.AddObserver(this, "NTF_RESTOREDATAPIVOTS");
		clNotificationCenter.AddObserver(this, "NTF_FACE_LIKE");
		clNotificationCenter.AddObserver(this, "NTF_RATE_GAME");
		clNotificationCenter.AddObserver(this, "NTF_REPOSITION_TAP_TO_PLAY_TEXT");
		
		clNotificationCenter.AddObserver(this, "NTF_HIGH_SCORE_SHARE_COMPLETE");
		clNotificationCenter.AddObserver(this, "NTF_HIGH_SCORE_SHARE_FAILED");
		
	}
	
	public override void UnRegisterObservers ()
	{
		base.UnRegisterObservers ();
		
		clNotificationCenter.RemoveObserver(this, "NTF_GO_MENU_BTN");
		clNotificationCenter.RemoveObserver(this, "NTF_GAME_CENTER");
		clNotificationCenter.RemoveObserver(this, "NTF_SOCIAL_SHARE_DEFAULT");
		clNotificationCenter.RemoveObserver(this, "NTF_TWITTER");
		
		clNotificationCenter.RemoveObserver(this, "NTF_RESTOREDATAPIVOTS");
		clNotificationCenter.RemoveObserver(this, "NTF_FACE_LIKE");
		clNotificationCenter.RemoveObserver(this, "NTF_RATE_GAME");
		clNotificationCenter.RemoveObserver(this, "NTF_REPOSITION_TAP_TO_PLAY_TEXT");
		
		clNotificationCenter.RemoveObserver(this, "NTF_HIGH_SCORE_SHARE_COMPLETE");
		clNotificationCenter.RemoveObserver(this, "NTF_HIGH_SCORE_SHARE_FAILED");
		
		// Drops this menu's reference to the grabbed share texture when its observers are removed.
		gameIconShare = null;
		
	}//END UnRegisterObservers
	
	/// --> NTF_RESTOREDATAPIVOTS
	public void NTF_RESTOREDATAPIVOTS()
	{

	}	
	
	/// <summary>
	/// Moves straight to STATE_IDLE from any state, so the Update sequence is stopped before
	/// leaving or sharing.
	/// </summary>
	private void CutTheCrap()
	{
		if ( currentState != STATE_IDLE )
		{
			currentState		= STATE_IDLE;
		}
		
	}
	
	
	/// --> NTF_REPOSITION_TAP_TO_PLAY_TEXT
	public void NTF_REPOSITION_TAP_TO_PLAY_TEXT()
	{
	}
	
	private void RepositionTapToPlayText()
	{
	}
	
	/// --> NTF_HIGH_SCORE_SHARE_COMPLETE
	public void NTF_HIGH_SCORE_SHARE_COMPLETE()
	{
		
	}
	
	/// --> NTF_HIGH_SCORE_SHARE_FAILED
	public void NTF_HIGH_SCORE_SHARE_FAILED()
	{
		
	}
	
	public void NTF_GO_MENU_BTN()
	{	
		CutTheCrap ();
		
		clGameRefs.pMenuManager.pScript.RequestClearMenu();
		clGameRefs.pGameManager.mEventGameOverBtMainMenu();
	}
	
	public void NTF_GAME_CENTER()
	{
		CutTheCrap ();
		clGameCenterWrapper.pInstance.mShowLeaderboard();
		
	}
	
	public void NTF_SOCIAL_SHARE_DEFAULT()
	{
		CutTheCrap ();
		// The shared message uses the profile's best score, not the current round's. It joins the
		// localized phrases with spaces and adds a trailing space so the store link follows the
		// text.
		int lScore			= clGameRefs.pProfileManager.mGetScoreBest();
		string lSharedMsg	= clLocStrings.cLST_SHARE_OMG_I_JUST_SCORED[clGameData.pLocalization.pLanguageIdx] + " " + lScore + " " + clLocStrings.cLST_SHARE_GAME[clGameData.pLocalization.pLanguageIdx] + " " + clLocStrings.cLST_SHARE_CAN_YOU_BEAT_MY_SCORE[clGameData.pLocalization.pLanguageIdx] + " ";
		clAndroidTools.ShareScreenshot(gameIconShare, lSharedMsg + "market://details?id=com.calvora.moonrescue", "Moon Rescue");		
	}
	
	public void NTF_TWITTER()
	{
		Application.OpenURL( "https://twitter.com/calvora");
		
	}
	
	public void NTF_RATE_GAME()
	{
		Application.OpenURL( "market://details?id=com.calvora.moonrescue");
		// Marks the game as rated in the profile. This handler does not call mSaveData.
		clGameRefs.pProfileManager.mSetRate(1);
	}

	public void NTF_FACE_LIKE()
	{
		// When there is no connection, an OK popup with localized error text is shown instead of
		// the call.
		if( !clAndroidTools.mIsConnected() )
		{
			clGameRefs.pMenuManager.pScript.pPopupManager.RequestPopupOK( 
			                                                             	0, 
			                                                             	clLocStrings.cLST_POPUP_TITLE_ERROR[ clGameData.pLocalization.pLanguageIdx ], 
			                                                             	clLocStrings.cLST_POPUP_MSG_PLEASE_TRY_AGAIN_LATER[ clGameData.pLocalization.pLanguageIdx ], 
			                                                             	clLocStrings.cLST_POPUP_BTN_OK[ clGameData.pLocalization.pLanguageIdx ], 
			                                                             	string.Empty
			                                                             );
		}
		else
		{
			clAndroidTools.mCallFacebook();
		}


	}
		
}//END Class
