/*
 * Hazard that rides a spline set in mDefaults, spinning as it goes, and strikes any item it
 * touches. Update acts only after mDefaults has set pEnabled, and only while the game is not
 * paused. Reaching the end in Once mode, or being hit, deactivates the object.
 */
using UnityEngine;
public class clHazard_C : clHazard
{
  private float pAngle;
  public CircleCollider2D pCollider;
  public Transform pMesh;

  public override void mDefaults(int aType, int aID, stPathSetup aPathSetup)
  {
    pType = aType;
    pID = aID;
    pPathSetup = aPathSetup;

    pAngle = 0;
    pPath.pSpline = clGameRefs.pPathManager.mGetPath(pPathSetup.pIdx);
    pPath.pProgress = 0.0f;
    pPath.pForward = pPathSetup.pForward;
    pPath.pLookAt = pPathSetup.pLookAt;

    // The hazard starts at the spline's first point with both root and mesh rotation cleared.
    pTransform.position = pPath.pSpline.GetPoint(0);
    pTransform.rotation = Quaternion.identity;
    pMesh.localRotation = Quaternion.identity;

    pCollider.enabled = true;

    pEnabled = true;
  }

  void mRotate()
  {
    pAngle -= 180f * Time.deltaTime;
    pMesh.localRotation = Quaternion.Euler(new Vector3(0, 0, pAngle));
  }

  void mMove()
  {
    if (pPath.pForward)
    {
      // Dividing by pDuration makes one end-to-end pass take pDuration seconds.
      pPath.pProgress += Time.deltaTime / pPathSetup.pDuration;
      if (pPath.pProgress > 1.0f)
      {
        switch (pPathSetup.pMode)
        {
          case SplineWalkerMode.Once:
            // Once clamps progress to the end point before the object is turned off.
            pPath.pProgress = 1.0f;
            gameObject.SetActive(false);
            break;
          case SplineWalkerMode.Loop:
            pPath.pProgress -= 1.0f;
            break;
          case SplineWalkerMode.PingPong:
            pPath.pProgress = 2.0f - pPath.pProgress;
            pPath.pForward = false;
            break;
        }
      }
    }
    else
    {
      pPath.pProgress -= Time.deltaTime / pPathSetup.pDuration;
      if (pPath.pProgress < 0.0f)
      {
          pPath.pProgress = -pPath.pProgress;
          pPath.pForward = true;
      }
    }
    pTransform.position = pPath.pSpline.GetPoint(pPath.pProgress);
    pTransform.position = new Vector3(pTransform.position.x, pTransform.position.y, pTransform.position.z);
    if (pPath.pLookAt) mLookAt2D();
  }

  public override void mHit()
  {
    base.mHit();
    pCollider.enabled = false;
    // The base mHit in clHazard is empty. The collider is disabled first so no further trigger
    // fires before deactivation.
    gameObject.SetActive(false);
  }

  void Update()
  {
    if (pEnabled && !clGameData.pPaused)
    {
      mMove();
      mRotate();
    }
  }

  void OnTriggerEnter2D(Collider2D aOther)
  {
    switch (aOther.tag)
    {
      // Only colliders tagged Item react; their clItem receives mHit, and all other tags are
      // ignored.
      case "Item":
        clItem lItem = aOther.GetComponent<clItem>();
        lItem.mHit();
        break;
    }
  }
}
