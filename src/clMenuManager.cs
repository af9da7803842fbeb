/*
 * Keeps at most one sub-menu screen under this object. RequestMenuIndex first clears the current
 * screen: it springs the pieces out, removes the observers and destroys the screen. It then
 * instantiates the prefab at that index as a child, registers its observers, springs its pieces in
 * and enables the menu camera. activeSubMenuIndex holds the shown index, or -1 when none is shown.
 */
using UnityEngine;

/// <summary>
/// Shows one menu screen at a time under the "MenuManager" scene object. Screens by index: 0 main,
/// 1 options, 2 game over, 3 tutorial, 4 pause, 5 shop, 6 debug console.
/// </summary>
public class clMenuManager : MonoBehaviour 
{
	public clSubMenu[] 					subMenuPrefabs;
	public clFadeShadow 				SubMenuShadowPrefab;
	public clPopupManager 				pPopupManager;
	public int 							activeSubMenuIndex = -1;

	/// <summary>
	/// Set in Awake, so GetInstance returns null until a manager has woken, and the last one to
	/// wake afterwards.
	/// </summary>
	private static clMenuManager 		instance;
	private clSubMenu 					activeSubMenu;

	public static clMenuManager GetInstance ()
	{
		return instance;
	}

	public void Initialize ()
	{
		RequestMenuIndex (0);
	}

	public void RequestMenuIndex (int aIndex)
	{
		RequestClearMenu ();

		// An index outside subMenuPrefabs throws here, after the old screen is already gone, which
		// leaves no screen and index -1.
		GameObject lMenu 				= Instantiate (subMenuPrefabs[aIndex].gameObject) as GameObject;
		lMenu.transform.parent 			= transform;
		activeSubMenu 					= lMenu.GetComponent<clSubMenu> ();
		activeSubMenu.RegisterObservers ();
		activeSubMenu.SpringInComponents ();

		clGameRefs.pMenuCamera.pScript.pCamera.enabled = true;
		activeSubMenuIndex 				= aIndex;
	}

	public void RequestClearMenu ()
	{
		if (activeSubMenu != null)
		{
			activeSubMenu.SpringOutComponents ();
			activeSubMenu.UnRegisterObservers ();
			Destroy (activeSubMenu.gameObject);
			activeSubMenu 				= null;
		}
		activeSubMenuIndex 				= -1;
	}

	public void RequestDisableMenuCamera ()
	{
		clGameRefs.pMenuCamera.pScript.pCamera.enabled = false;
	}

	void Awake ()
	{
		instance 						= this;
	}
}
