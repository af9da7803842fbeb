/*
 * A global static registry of shared managers and object holders. clGameManager assigns itself,
 * the menu manager, the engine and the HUD here. It nulls the engine and HUD on reset so they are
 * recreated.
 */
using UnityEngine;

public class clGameRefs
{
	public static clGenericHolder<clMainCamera>			pMainCamera;
	public static clGenericHolder<clMenuCamera>			pMenuCamera;
	public static clGenericHolder<clMenuManager>		pMenuManager;

	public static clSoundManager						pSoundManager;
	public static clProfileManager						pProfileManager;
	public static clIAPManager							pIAPManager;
	public static clAdManager							pAdManager;
	public static clPlayfield							pPlayfield;
	public static clGameManager							pGameManager;
	public static clPathManager							pPathManager;
	public static clAssetManager						pAssetManager;
	public static clNewsManager							pNewsManager;
	public static clGenericHolder<clEngine>				pEngine;					//vertical scrolling playfield
	public static clGenericHolder<clHUD>				pHUD;		//info HUD for the user
}
