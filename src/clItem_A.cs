/*
 * Item that walks a spline set in mDefaults, spins its mesh, and plays a move sound once after
 * first entering the view while the game runs. mDefaults must run first, because it loads the
 * spline and arms the sound flag. Update moves and spins it while unpaused. The item ends in one
 * of two ways: mHit makes it explode, and only inside a slightly shrunk view; mGrab collects it
 * anywhere. Both deactivate the object.
 */
using UnityEngine;
public class clItem_A : clItem
{
  private float pAngle;
  private bool pPlaySound;
  public Transform pMesh;

  public override void mDefaults(int aType, int aID, stPathSetup aPathSetup)
  {
    pType = aType;
    pID = aID;
    pPathSetup = aPathSetup;

    pAngle = 0;
    // Arming the flag here lets the move sound play once per setup.
    pPlaySound = true;

    pPath.pSpline = clGameRefs.pPathManager.mGetPath(pPathSetup.pIdx);
    pPath.pProgress = 0.0f;
    pPath.pForward = pPathSetup.pForward;
    pPath.pLookAt = pPathSetup.pLookAt;

    pTransform.position = pPath.pSpline.GetPoint(0);
    pTransform.rotation = Quaternion.identity;
    pMesh.localRotation = Quaternion.identity;

    pEnabled = true;
  }

  void mRotate()
  {
    // Spins at 90 degrees per second, one turn every 4 seconds, half the hazards' rate.
    pAngle -= 90.0f * Time.deltaTime;
    pMesh.localRotation = Quaternion.Euler(new Vector3(0, 0, pAngle));
  }

  void mMove()
  {
    if (pPath.pForward)
    {
      pPath.pProgress += Time.deltaTime / pPathSetup.pDuration;
      if (pPath.pProgress > 1.0f)
      {
        switch (pPathSetup.pMode)
        {
          case SplineWalkerMode.Once:
            pPath.pProgress = 1.0f;
            gameObject.SetActive(false);
            break;
          case SplineWalkerMode.Loop:
            pPath.pProgress -= 1.0f;
            break;
          case SplineWalkerMode.PingPong:
            // Past the end, PingPong mirrors the progress, so 1.05 becomes 0.95, and turns back.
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
          // Below 0, progress mirrors and forward travel resumes whatever pMode is.
          pPath.pProgress = -pPath.pProgress;
          pPath.pForward = true;
      }
    }
    pTransform.position = pPath.pSpline.GetPoint(pPath.pProgress);
    pTransform.position = new Vector3(pTransform.position.x, pTransform.position.y, pTransform.position.z);
    if (pPath.pLookAt) mLookAt2D();

    if (pPlaySound)
    {
      // The view test uses half the camera view size around the world origin. For example, a width
      // of 10 accepts x strictly between -5 and 5.
      float lOffsetX = clGameRefs.pMainCamera.pScript.pViewSize.pWidth / 2.0f;
      float lOffsetY = clGameRefs.pMainCamera.pScript.pViewSize.pHeight / 2.0f;
      if (pTransform.position.x > -lOffsetX && pTransform.position.x  < lOffsetX)
        if (pTransform.position.y > -lOffsetY && pTransform.position.y < lOffsetY)
          if (clGameData.pGame.pRunning)
          {
            // The flag is cleared only when all three checks pass, so the sound waits until the
            // item is on screen during a running game.
            pPlaySound = false;
            float lPitch = UnityEngine.Random.Range(0.9f, 1.1f);
            // The integer Range excludes 3, picking one of the three audio IDs starting at
            // Item_Move.
            int lNum = UnityEngine.Random.Range(0, 3);
            clGameRefs.pSoundManager.mPlaySound(clSoundDefs.eAudioID.Item_Move + lNum, false, lPitch);
          }
    }
  }

  public override void mHit()
  {
    // The view is shrunk by 0.5 on each side. For example, a width of 10 allows x from -4.5 to 4.5
    // inclusive.
    float lOffsetX = clGameRefs.pMainCamera.pScript.pViewSize.pWidth / 2.0f - .5f;
    float lOffsetY = clGameRefs.pMainCamera.pScript.pViewSize.pHeight / 2.0f - .5f;
    // Outside that area the hit is ignored completely and the item stays active.
    if (pTransform.position.x < -lOffsetX || pTransform.position.x > lOffsetX) return;
    if (pTransform.position.y < -lOffsetY || pTransform.position.y > lOffsetY) return;
    base.mHit();

    // Sound and particle need a running game, but the item is deactivated either way.
    if (clGameData.pGame.pRunning)
    {
      float lPitch = UnityEngine.Random.Range(0.9f, 1.2f);
      clGameRefs.pSoundManager.mPlaySound(clSoundDefs.eAudioID.Item_Explode_B, false, lPitch);
      mFireParticle("Item_A_Explode", pTransform.position, false);
    }
    gameObject.SetActive(false);
  }

  public override void mGrab()
  {
    // Calls clItem's empty mHit. Grabbing has no view check and always plays its sound and
    // particle.
    base.mHit();
    clGameRefs.pSoundManager.mPlaySound(clSoundDefs.eAudioID.Item_Grab);
    mFireParticle("Item_A_Grab", pTransform.position, false);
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
}
