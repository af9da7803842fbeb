/*
 * Base for hazards that follow a BezierSpline. pPath holds the curve and the current progress. The
 * look-at helpers orient the transform along the curve. mHit is an empty virtual that subclasses
 * override to react to being struck.
 */
using UnityEngine;
public class clHazard : clMonoBase
{
  protected stPath pPath;
  protected void mLookAt3D()
  {
    pTransform.LookAt(
    pTransform.localPosition + pPath.pSpline.GetDirection(pPath.pProgress));
  }
  protected void mLookAt2D()
  {
    Vector3 lPos = Vector3.zero;
    // The velocity is negated when moving backward, so the facing follows actual travel.
    if (pPath.pForward) lPos = pTransform.localPosition + pPath.pSpline.GetVelocity(pPath.pProgress);
    else lPos = pTransform.localPosition - pPath.pSpline.GetVelocity(pPath.pProgress);

    Vector3 lDir = (lPos - pTransform.localPosition).normalized;
    float lAngle = Mathf.Atan2(lDir.y, lDir.x) * Mathf.Rad2Deg;
    // The -90 offset points local +y along travel; moving straight up (+y) gives atan2 90 and
    // therefore no rotation.
    pTransform.rotation = Quaternion.Euler(0, 0, lAngle - 90.0f);
  }
  public virtual void mHit() {}

  public struct stPath
  {
    public BezierSpline pSpline;
    public float pProgress;
    public bool pForward, pLookAt;
  }
}
