/*
 * Places the score label against the right edge of the camera view, choosing an offset from a
 * table by aspect ratio. It redraws the text only when the score changes. clGameManager calls
 * mUpdateValues on each counted point and mHide at game over.
 */
using UnityEngine;

public class clHUD : MonoBehaviour
{
	//--------------------------------------
	// Constants
	//--------------------------------------
	const enSide cSIDE = enSide.Right;

	//--------------------------------------
	// Auxiliary ENUMS and STRUCTS
	//--------------------------------------
	enum enAligment
	{
		Null,
		Left,
		Right,
		Top,
		Bottom
	}

	enum enSide
	{
		Null,
		Left,
		Right
	}

	//-----------------------------------------------
	[System.Serializable]
	public class clEntry
	{
		public Transform	pTransform;
		public TextMesh		pValue;
		public MeshRenderer	pRenderer;
		public TextMesh		pTextMesh;

		/// <summary>
		/// pNumber caches the last score written to the label and starts at 0. With a score of 0,
		/// Start therefore leaves the label's existing text.
		/// </summary>
		[HideInInspector]
		public int 			pNumber;
	}

	//--------------------------------------
	// Internal variables
	//--------------------------------------
	private int						 		pARIdx;
	private Transform						pTransform;

	//--------------------------------------
	//public variables
	//--------------------------------------
	public clEntry 							pScore;

	public clMenuPositionComponent			slowPivot;
	public clMenuPositionComponent			fastPivot;

	//---------------------------------------
	private Vector2[]						cPOS_SCORE_LEFT = new Vector2[]{
		new Vector3(2f, 4.4f),
		new Vector3(1.5f, 4.4f),
		new Vector3(1.35f, 4.4f)
	};

	/// <summary>
	/// Indexed by pARIdx in Start. The x values are negative, which moves the label inward from the
	/// right edge.
	/// </summary>
	private Vector3[]						cPOS_SCORE_RIGHT = new Vector3[]{
		new Vector3(-2f, 4.4f),
		new Vector3(-1.5f, 4.4f),
		new Vector3(-1.35f, 4.4f)
	};

	//--------------------------------------
	// Internal methods
	//--------------------------------------
	private Vector2 mAlign (Vector2 aOffset, enAligment aAligment)
	{
		Vector2 			lAlign = Vector2.zero;
		float 				lSize, lAspect;

		// orthographicSize is half the view height in world units and aspect is width over height,
		// so aspect * size is half the width. For example, size 5 and aspect 0.75 with Right and
		// offset -1.35 give x = 3.75 - 1.35 = 2.4.
		lSize 				= Camera.main.orthographicSize;
		lAspect 			= Camera.main.aspect;

		switch (aAligment)
		{
		case enAligment.Top:
			lAlign.y 		= lSize + aOffset.y;
			lAlign.x 		= aOffset.x;
			break;

		case enAligment.Bottom:
			lAlign.y 		= -lSize + aOffset.y;
			lAlign.x 		= aOffset.x ;
			break;

		case enAligment.Right:
			lAlign.x 		= lAspect * lSize + aOffset.x;
			lAlign.y 		= aOffset.y;
			break;

		case enAligment.Left:
			lAlign.x 		= -lAspect * lSize + aOffset.x;
			lAlign.y 		= aOffset.y;
			break;		
		}

		return lAlign;
	}


	//--------------------------------------
	// Public methods
	//--------------------------------------
	public void mEnabled (bool aEnabled)
	{

	}

	//-----------------------------------------------
	public void mUpdateValues ()
	{
		// Comparing against the cached number means the text is reformatted only when the score
		// changes.
		if (pScore.pNumber != clGameData.pProperties.pScore)
		{
			pScore.pNumber 				= clGameData.pProperties.pScore;
			pScore.pValue.text 			= clAuxFunctions.mFormatValue(pScore.pNumber);
		}
	}	

	//-----------------------------------------------
	public void mHide ()
	{
		pScore.pTransform.gameObject.SetActive (false);
		slowPivot.SpringToHiddenPosition(0);
		fastPivot.SpringToHiddenPosition(0);
	}
	
	#region unity_specific_functions
	//--------------------------------------
	// Unity specific functions
	//--------------------------------------
	void Awake ()
	{
		pTransform								= transform;
	}

	//--------------------------------------
	void Start ()
	{
		float 				lAR;
		Vector2 			lPos;

		lAR 								= Camera.main.aspect;
		lPos 								= Vector2.zero;

		// The checks run in sequence and the last true one wins. For an aspect of 0.7 the first
		// two pass and the third fails, giving index 1. Below 0.56 the field keeps its default of
		// 0.
		if (lAR >= 0.56f)	pARIdx 			= 0;
		if (lAR >= 0.65f)	pARIdx 			= 1;
		if (lAR >= 0.74f)	pARIdx 			= 2;

		pScore.pTextMesh.anchor 			= TextAnchor.MiddleRight;
		pScore.pTextMesh.alignment 			= TextAlignment.Right;
		lPos 								= mAlign (cPOS_SCORE_RIGHT [pARIdx], enAligment.Right);

		// Only x comes from the alignment; y and z keep the label's existing placement.
		pScore.pTransform.position			= new Vector3(lPos.x, pScore.pTransform.position.y, pScore.pTransform.position.z);	

		mUpdateValues ();

		slowPivot.SpringToShowingPosition(0f);
		fastPivot.SpringToShowingPosition(0f);
	}
	#endregion	
}
