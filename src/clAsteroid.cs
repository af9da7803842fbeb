/*
 * Update spins the object about z. mSetup and mPath instead walk it along a spline from the path
 * manager, ending in Once, Loop or PingPong fashion. pProgress runs from 0 to 1 along the spline
 * and advances by elapsed time divided by pDuration. When pLookAt is set, mLookAt2D turns the
 * object to face its direction of travel.
 */
using UnityEngine;

public class clAsteroid : MonoBehaviour
{
//-----------------------------------------------------------------------------
	#region Types
	public struct stPath
	{
		public BezierSpline pSpline;
		public float pProgress;
		public bool pForward;
		public bool pLookAt;
	}
	#endregion
	
//-----------------------------------------------------------------------------
	#region Variables
	private Transform			pTransform;
	private stPath				pPath;
	private float				pAngle;
	
	private int					pIdx;
	private float				pDuration;
	private SplineWalkerMode	pMode;
	#endregion
	
//-----------------------------------------------------------------------------
	#region Methods
	protected void mLookAt3D()
	{
		// Aims at a point ahead of the object along the spline direction at the current progress.
		pTransform.LookAt(pTransform.localPosition + pPath.pSpline.GetDirection(pPath.pProgress));
	}
	//.........................................................................
	
	protected void mLookAt2D()
	{
		Vector3	tmp	= Vector3.zero;
		
		if(pPath.pForward)
		{
			// Backward travel negates the velocity so the facing follows the actual motion.
			tmp		= pTransform.localPosition + pPath.pSpline.GetVelocity(pPath.pProgress);
		}
		else
		{
			tmp		= pTransform.localPosition - pPath.pSpline.GetVelocity(pPath.pProgress);
		}
		
		Vector3	dir	= (tmp-pTransform.localPosition).normalized;
		float	ang	= Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
		
		// Subtracting 90 points the local up axis along the motion; moving right gives an angle of
		// 0 and a z rotation of -90.
		pTransform.rotation = Quaternion.Euler(0f, 0f, ang - 90f);
	}
	//.........................................................................
	
	private void mRotate()
	{
		// The angle changes by 180 degrees per second of frame time.
		pAngle	-= 180f * Time.deltaTime;
		pTransform.rotation = Quaternion.Euler(new Vector3(0f, 0f, pAngle));
	}
	//.........................................................................
	
	private void mPath()
	{
		if(pPath.pForward)
		{
			// With pDuration 4, each second adds 0.25, so one pass takes 4 seconds.
			pPath.pProgress	+= Time.deltaTime / pDuration;
			
			if(pPath.pProgress > 1f)
			{
				switch(pMode)
				{
				// Once clamps progress to the end and deactivates the object.
				case	SplineWalkerMode.Once:		pPath.pProgress	= 1f;
													gameObject.SetActive(false);
													break;
				case	SplineWalkerMode.Loop:		pPath.pProgress	-= 1f;
													break;
				// PingPong reflects the overshoot, so 1.1 becomes 0.9, and travel reverses.
				case	SplineWalkerMode.PingPong:	pPath.pProgress	= 2f - pPath.pProgress;
													pPath.pForward	= false;
													break;
				}
			}
		}
		else
		{
			pPath.pProgress	-= Time.deltaTime / pDuration;
			if(pPath.pProgress < 0f)
			{
				// Undershoot on the way back reflects the same way: -0.05 becomes 0.05 and travel
				// turns forward.
				pPath.pProgress	= -pPath.pProgress;
				pPath.pForward	= true;
			}
		}
		
		pTransform.position	= pPath.pSpline.GetPoint(pPath.pProgress);
		pTransform.position	= new Vector3(pTransform.position.x, pTransform.position.y, pTransform.position.z);
		
		if(pPath.pLookAt)
		{
			mLookAt2D();
		}
	}
	//.........................................................................
	
	public void mSetup(int aIdx, float aDuration)
	{
		// Starts at the spline's first point with default rotation and facing updates off;
		// pDuration and pMode are not set here.
		pPath.pSpline	= clGameRefs.pPathManager.mGetPath(aIdx);
		pPath.pProgress	= 0f;	
		pPath.pForward	= true;
		pPath.pLookAt	= false;
		
		pTransform.position	= pPath.pSpline.GetPoint(0f);
		pTransform.rotation	= Quaternion.identity;
	}
	#endregion
	
//-----------------------------------------------------------------------------
	#region MonoBehaviour
	void Awake()
	{
		pTransform		= transform;
	}
	//.........................................................................
	
	void Start ()
	{
	}
	//.........................................................................
	
	// Update is called once per frame
	void Update ()
	{
		mRotate();
	}
	#endregion
//-----------------------------------------------------------------------------
}
