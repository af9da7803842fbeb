/*
 * Central constants shared across the game: app identity, the virtual screen size, frame rate and
 * speed defaults, and numeric ids for element kinds, sounds and music. It also holds Unity tag and
 * layer names and paths under a Resources folder for prefabs and particles. clGameManager loads
 * the engine, HUD and space prefabs by the name constants here. clGameData.mReset writes the same
 * speed as cGAME_SPEED_DEFAULT. stAssetDef bundles an id, a name and an asset path into one value.
 */
using UnityEngine;

public class clGameDefs
{
	//-----------------------------------------------
	// core app info
	//-----------------------------------------------
	public const int cAPP_ID = 19;
	/// <summary>
	/// cAPP_COPYRIGHT repeats this version inside its text, so both must change together.
	/// </summary>
	public const string cVERSION = "1.0.0";
	public const string cAPP_NAME = "Moon Rescue";
	public const string cAPP_COPYRIGHT = "copyright (c) 2017 calvora (v1.0.0)";

	//-----------------------------------------------
	// screen virtual resolutions
	//-----------------------------------------------
	public const int cSCREEN_VIRTUAL_WIDTH = 768;
	/// <summary>
	/// The virtual canvas is 768 wide by 1024 high, so it is taller than it is wide.
	/// </summary>
	public const int cSCREEN_VIRTUAL_HEIGHT = 1024;
	public const float cASPECT_RATIO = 0.7496617f;

	//-----------------------------------------------
	// target frame rate
	//-----------------------------------------------
	public const int cTARGET_FRAME_RATE = 60;

	//-----------------------------------------------
	// maximum number of product items
	//-----------------------------------------------
	public const int cNUMBER_PRODUCTS = 46;

	//-----------------------------------------------
	// game speed
	//-----------------------------------------------	
	public const float cGAME_SPEED_DEFAULT = 6f;

	//------------------------------------------------	
	//static values definition
	//------------------------------------------------	
	public const string cCALVORA_TWITTER_PAGE = "https://twitter.com/calvora";
	public const string cRATE_APP_URL_IOS = "https://itunes.apple.com/app/id0000000000";
	public const string cRATE_APP_URL_ADR = "market://details?id=com.calvora.moonrescue";

	//------------------------------------------------	
	//game elements
	//------------------------------------------------	
	public const int 	cGAME_ELEMENT_NULL			= -1;
	/// <summary>
	/// Element kinds 0 to 6 are contiguous, while projectiles and particles sit apart at 100 and
	/// 101. -1 marks no element.
	/// </summary>
	public const int 	cGAME_ELEMENT_PLAYER		= 0;
	public const int 	cGAME_ELEMENT_PLATFORM		= 1;
	public const int 	cGAME_ELEMENT_ITEM			= 2;
	public const int 	cGAME_ELEMENT_BARRIER		= 3;
	public const int 	cGAME_ELEMENT_HAZARD		= 4;
	public const int 	cGAME_ELEMENT_ENEMY			= 5;
	public const int	cGAME_ELEMENT_PROP			= 6;
	public const int 	cGAME_ELEMENT_PROJECTILE	= 100;
	public const int 	cGAME_ELEMENT_PARTICLE		= 101;

	//----------------------------------------------
	//tags
	//----------------------------------------------
	public const string cTAG_PLAYER 		= "Player";
	/// <summary>
	/// Tag strings must match tags defined in the Unity project, since Unity compares tags by exact
	/// name.
	/// </summary>
	public const string cTAG_PLATFORM 		= "Platform";
	public const string cTAG_ITEM 			= "Item";
	public const string cTAG_BARRIER 		= "Barrier";
	public const string cTAG_HAZARD 		= "Hazard";
	public const string cTAG_ENEMY 			= "Enemy";
	public const string cTAG_PROP 			= "Prop";
	public const string cTAG_PROJECTILE 	= "Projectile";
	/// <summary>
	/// "MainCamera" is Unity's built-in tag, the one Camera.main looks up. clHUD reads its view
	/// size through Camera.main.
	/// </summary>
	public const string cTAG_CAMERA 		= "MainCamera";

	//------------------------------------------------
	public const string cLAYERMASK_GROUND 	= "Ground";
	/// <summary>
	/// Layer names are plain strings and resolve only if a layer with the same name exists in the
	/// project settings.
	/// </summary>
	public const string cLAYERMASK_SOLID 	= "Solid";

	//------------------------------------------------	
	//common prefabs path
	//------------------------------------------------	
	public const string cPREFAB_PLAYFIELD_PATH		= "Playfield";
	public const string cPREFAB_PLAYFIELD_NAME		= "Playfield";

	//------------------------------------------------	
	//menu prefabs
	//------------------------------------------------	
	public const string cPREFAB_MENU_MAIN			= "Menus/MenuMain";	//menu prefab path

	public const string cPREFAB_MENU_PAUSED			= "Menus/MenuPaused";


	/// <summary>
	/// Folder prefixes end in a slash so a prefab name can be appended directly. For example,
	/// cPREFAB_MANAGER_PATH + cPREFAB_MANAGER_GAME_NAME gives "Managers/GameManager".
	/// </summary>
	public const string cPREFAB_MANAGER_PATH		= "Managers/";
	public const string cPREFAB_GAME_PATH			= "Game/";
	public const string cPREFAB_GAME_PLAYERS_PATH	= "Game/Players/";
	public const string cPREFAB_SHOP_PLAYERS_PATH	= "Game/Shop/";

	//------------------------------------------------	
	//shop screen prefabs
	//------------------------------------------------	
	public const string cPREFAB_THEMES_TOWER_PATH	= "Menus/SubMenus/";

	//------------------------------------------------	
	//manager prefabs
	//------------------------------------------------	
	public const string cPREFAB_MANAGER_PROFILE_NAME		= "ProfileManager";
	public const string cPREFAB_MANAGER_ASSET_NAME	= "AssetManager";
	public const string cPREFAB_MANAGER_PATTERN_NAME		= "PatternManager";
	public const string cPREFAB_MANAGER_SCENE_NAME		= "SceneManager";
	public const string cPREFAB_MANAGER_GAME_NAME		= "GameManager";
	public const string cPREFAB_MANAGER_SOUND_NAME		= "SoundManager";
	public const string cPREFAB_MANAGER_AD_NAME		= "AdManager";
	public const string cPREFAB_MANAGER_IAP_NAME			= "IAPManager";
	public const string cPREFAB_MANAGER_NEWS_NAME			= "NewsManager";

	//------------------------------------------------	
	//other prefabs
	//------------------------------------------------	
	public const string cPREFAB_HUD_NAME 		= "HUD";
	/// <summary>
	/// Resources.Load takes these names as paths relative to a Resources folder. clGameManager
	/// loads Engine, HUD and Space this way, each from the folder root.
	/// </summary>
	public const string cPREFAB_ENGINE_NAME 	= "Engine";
	public const string cPREFAB_PLAYER_NAME 	= "Player";
	public const string cPREFAB_SPACE_NAME		= "Space";

	public const string cPREFAB_TOWER_NAME 		= "Tower";
	public const string cPREFAB_STAIRWAY_NAME	= "Stairway";
	public const string cPREFAB_DISPENSER_NAME 	= "Dispenser";

	//------------------------------------------------
	//music
	//------------------------------------------------
	public const int cMUSIC_DEFAULT 		= 0;
	/// <summary>
	/// Music ids pair by position with the name constants below: id 0 with "00_Default" and id 1
	/// with "01_Game". Each name carries its id as a prefix.
	/// </summary>
	public const int cMUSIC_GAME 			= 1;

	public const string cMUSIC_NAME_DEFAULT 		= "00_Default";
	public const string cMUSIC_NAME_GAME 			= "01_Game";

	//------------------------------------------------
	//sounds
	//------------------------------------------------
	public const int cSOUND_CLICK_TAP			= 0;
	/// <summary>
	/// Sound ids run without gaps from 0 to 21. clGameManager plays id 0, the tap click, when
	/// leaving the pause menu for the main menu.
	/// </summary>
	public const int cSOUND_PLAYER_EXPLODE 		= 1;
	public const int cSOUND_ASTROMAN_GRAB 		= 2;
	public const int cSOUND_POINTS				= 3;
	public const int cSOUND_RUBY				= 4;
	public const int cSOUND_UNLOCK				= 5;
	public const int cSOUND_TUTORIAL_ENTER		= 6;
	public const int cSOUND_HAND_TOUCH			= 7;
	public const int cSOUND_SWIPE_INDEX			= 8;
	public const int cSOUND_SWIPE_SELECT		= 9;
	public const int cSOUND_INGAME_MISSION_ACOMPLISHED	= 10;
	public const int cSOUND_COLLECT_MENU_REWARD	= 11;
	public const int cSOUND_ASTROMAN_CRASH		= 12;
	public const int cSOUND_ROCKET_CRASH		= 13;
	public const int cSOUND_ROCKET_ENTER		= 14;
	public const int cSOUND_ASTEROID_ENTER		= 15;
	public const int cSOUND_ASTROMAN_ENTER		= 16;
	public const int cSOUND_ROCKET_FORWARD		= 17;
	public const int cSOUND_ROCKET_REVERSE		= 18;
	public const int cSOUND_ASTROMAN_ENTER_1	= 19;
	public const int cSOUND_ASTROMAN_ENTER_2	= 20;
	public const int cSOUND_ASTROMAN_ENTER_3	= 21;


	//-----------------------------------------------
	// particles
	//-----------------------------------------------
	public const string cPREFAB_PARTICLE_PATH		= "Particles/PAR_";
	public const string cPARTICLE_NULL 				= "";
	/// <summary>
	/// Particle names are suffixes for cPREFAB_PARTICLE_PATH, so this one resolves to
	/// "Particles/PAR_PlayerExplode".
	/// </summary>
	public const string cPARTICLE_PLAYER_EXPLODE 	= "PlayerExplode";
	public const string cPARTICLE_HAZARD_A_EXPLODE 	= "Hazard_A_Explode";
	public const string cPARTICLE_ITEM_A_EXPLODE 	= "Item_A_Explode";
	public const string cPARTICLE_ITEM_A_GRAB		= "Item_A_Grab";
	public const string cPARTICLE_MENU_REWARD_COLLECT		= "MenuRewardCollect";

	/// <summary>
	/// This is a value type, so copies are independent and changing a field on one copy leaves the
	/// others as they were.
	/// </summary>
	public struct stAssetDef
	{
		public int 		pID;
		public string 	pName;
		public string 	pAssetPath;

		/// <summary>
		/// Sets all three fields from the arguments in one call, so a definition can be built
		/// inline.
		/// </summary>
		public stAssetDef (int aID, string aName, string aAssetPath)
		{
			pID = aID;
			pName = aName;
			pAssetPath = aAssetPath;
		}
	}
}
