// Stand-in for the outside spline code the paths use (BezierSpline, SplineWalkerMode): piecewise
// cubic Bezier curves whose control points are kept in the object's local space. Written from its
// callers: 3n + 1 points make n curves, and t in 0..1 runs over all of them.
using UnityEngine;

public enum SplineWalkerMode
{
	Once,
	Loop,
	PingPong
}

public class BezierSpline : MonoBehaviour
{
	public Vector3[] 		pPoints = new Vector3[0];

	public int ControlPointCount { get { return pPoints.Length; } }

	public Vector3 GetControlPoint (int aIndex) { return pPoints[aIndex]; }

	public void SetControlPoint (int aIndex, Vector3 aPoint) { pPoints[aIndex] = aPoint; }

	//-----------------------------------------------
	/// <summary>
	/// Picks the curve that t falls on and returns its first point's index and the local t on it.
	/// </summary>
	private int mCurve (ref float t)
	{
		int lCurves 		= (pPoints.Length - 1) / 3;
		float lAt 			= Mathf.Clamp01 (t) * lCurves;
		int lCurve 			= lAt >= lCurves ? lCurves - 1 : (int)lAt;
		t 					= lAt - lCurve;
		return lCurve * 3;
	}

	//-----------------------------------------------
	public Vector3 GetPoint (float t)
	{
		int i 				= mCurve (ref t);
		float u 			= 1f - t;
		Vector3 lLocal 		= pPoints[i] * (u * u * u) + pPoints[i + 1] * (3f * u * u * t) + pPoints[i + 2] * (3f * u * t * t) + pPoints[i + 3] * (t * t * t);
		return transform.TransformPoint (lLocal);
	}

	//-----------------------------------------------
	public Vector3 GetVelocity (float t)
	{
		int i 				= mCurve (ref t);
		float u 			= 1f - t;
		Vector3 lLocal 		= (pPoints[i + 1] - pPoints[i]) * (3f * u * u) + (pPoints[i + 2] - pPoints[i + 1]) * (6f * u * t) + (pPoints[i + 3] - pPoints[i + 2]) * (3f * t * t);
		return transform.TransformPoint (lLocal) - transform.position;
	}

	//-----------------------------------------------
	public Vector3 GetDirection (float t)
	{
		return GetVelocity (t).normalized;
	}
}
