using UnityEngine;

/// <summary>
/// What clNotificationCenter hands to the handlers that take a parameter.
/// </summary>
public class clNotification
{
	public Component 		pSender;
	public string 			pName;

	//-----------------------------------------------
	public clNotification (Component aSender, string aName)
	{
		pSender 		= aSender;
		pName 			= aName;
	}
}
