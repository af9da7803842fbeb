using UnityEngine;

/// <summary>
/// Base of the player, hazards, items and enemies: type and id, the path setup the dispenser hands
/// in, and particle effects.
/// </summary>
public class clMonoBase : MonoBehaviour
{
	//-----------------------------------------------
	// path setup
	//-----------------------------------------------
	public struct stPathSetup
	{
		public int					pIdx;
		public SplineWalkerMode		pMode;
		public float				pDuration;
		public bool					pForward;
		public bool					pLookAt;

		public stPathSetup (int aIdx, SplineWalkerMode aMode, float aDuration, bool aForward, bool aLookAt)
		{
			pIdx 		= aIdx;
			pMode 		= aMode;
			pDuration 	= aDuration;
			pForward 	= aForward;
			pLookAt 	= aLookAt;
		}
	}

	//-----------------------------------------------
	// variables
	//-----------------------------------------------
	public int 						pType;
	public int 						pID;

	protected Transform				pTransform;
	protected bool					pEnabled;
	protected stPathSetup			pPathSetup;

	//-----------------------------------------------
	// public methods
	//-----------------------------------------------
	public virtual void mDefaults (int aType, int aID)
	{
		pType 			= aType;
		pID 			= aID;
	}

	//-----------------------------------------------
	public virtual void mDefaults (int aType, int aID, stPathSetup aPathSetup)
	{
		mDefaults (aType, aID);
		pPathSetup 		= aPathSetup;
	}

	//-----------------------------------------------
	public virtual void mTriggerEnter (Collider aOther)
	{
	}

	//-----------------------------------------------
	public virtual void mTriggerEnter2D (Collider2D aOther)
	{
	}

	//-----------------------------------------------
	// particles
	//-----------------------------------------------
	protected void mFireParticle (string aParticle, Vector3 aPosition, bool aAttach)
	{
		mFireParticle (aParticle, aPosition, Quaternion.identity, aAttach);
	}

	//-----------------------------------------------
	/// <summary>
	/// Instantiates Particles/PAR_<name> under the playfield's particle folder, or under this object
	/// when aAttach is true. An empty name or a missing prefab fires nothing.
	/// </summary>
	protected void mFireParticle (string aParticle, Vector3 aPosition, Quaternion aRotation, bool aAttach)
	{
		if (aParticle.Length == 0) return;

		Object 		lPrefab 	= Resources.Load (clGameDefs.cPREFAB_PARTICLE_PATH + aParticle);
		if (lPrefab == null) return;

		GameObject 	lParticle 	= Instantiate (lPrefab) as GameObject;
		lParticle.name 						= aParticle;
		lParticle.transform.parent 			= aAttach ? pTransform : clGameRefs.pPlayfield.mGetParentFolder (clGameDefs.cGAME_ELEMENT_PARTICLE);
		lParticle.transform.position 		= aPosition;
		lParticle.transform.rotation 		= aRotation;
	}

	//-----------------------------------------------
	void Awake ()
	{
		pTransform 		= transform;
	}
}
