using UnityEngine;

/// <summary>
/// Keeps a scene object together with its script of type T.
/// </summary>
public class clGenericHolder<T> where T : Component
{
	public GameObject 		pObject;
	public T 				pScript;

	//-----------------------------------------------
	public void mAssign (ref GameObject aObject)
	{
		pObject 		= aObject;
		pScript 		= aObject.GetComponent<T> ();
	}
}
