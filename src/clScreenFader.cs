using UnityEngine;

/// <summary>
/// Full-screen colour overlay for fades. The fade state lives on the overlay object, so a new
/// scene starts with no fade under way.
/// </summary>
public class clScreenFader : MonoBehaviour
{
	private static clScreenFader 	pInstance;

	private SpriteRenderer 			pRenderer;
	private bool 					pFading;
	private float 					pTime;

	//-----------------------------------------------
	/// <summary>
	/// Call once a frame: the overlay's alpha runs from aFrom to aTo over aSeconds. Returns true
	/// while fading and false on the call that ends it; the overlay is then removed when
	/// aRemoveWhenDone is true, else it stays.
	/// </summary>
	public static bool mFade (int aDepth, Color aColor, float aFrom, float aTo, float aSeconds, bool aRemoveWhenDone)
	{
		if (pInstance == null)
		{
			GameObject lOverlay 	= new GameObject ("ScreenFader");
			pInstance 				= lOverlay.AddComponent<clScreenFader> ();
			pInstance.pRenderer 	= lOverlay.AddComponent<SpriteRenderer> ();
		}

		if (!pInstance.pFading)
		{
			pInstance.pFading 		= true;
			pInstance.pTime 		= 0f;
		}

		pInstance.pTime 			+= Time.deltaTime;
		float lProgress 			= Mathf.Clamp01 (pInstance.pTime / aSeconds);
		aColor.a 					= Mathf.Lerp (aFrom, aTo, lProgress);
		pInstance.pRenderer.color 	= aColor;
		pInstance.transform.position = new Vector3 (0f, 0f, aDepth);

		if (lProgress < 1f) return true;

		pInstance.pFading 			= false;
		if (aRemoveWhenDone)
		{
			Destroy (pInstance.gameObject);
			pInstance 				= null;
		}
		return false;
	}
}
