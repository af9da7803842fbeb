/*
 * Base for every sub-menu: a name, an optional fade shadow, and empty virtual hooks that
 * subclasses override for spring and observer handling.
 */
using UnityEngine;

public class clSubMenu : MonoBehaviour 
{
	public				string							pMenuName;
	public 				clFadeShadow 					pShadowInstance; 		// For storing fade scrim instance
	
	public void AttachShadow ()
	{
		GameObject		lNewQuadObject 					= Object.Instantiate( clMenuManager.GetInstance().SubMenuShadowPrefab.gameObject ) as GameObject;
		lNewQuadObject.transform.position 				+= new Vector3(0, 0, 10); 
		pShadowInstance 								= lNewQuadObject.GetComponent<clFadeShadow> ();
	}
	
	public void RemoveShadow ()
	{
		if( pShadowInstance != null ) 
		{
			// RemoveShadow only requests a fade-out and keeps the reference. With no shadow
			// attached, it does nothing.
			pShadowInstance.RequestfadeOut ();
		}
	}
	
	public virtual void SpringInComponents ()
	{
	}
	
	public virtual void SpringOutComponents ()
	{
	}
	
	public virtual void RegisterObservers ()
	{
	}
	
	public virtual void UnRegisterObservers ()
	{
	}
}
