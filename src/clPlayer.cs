/*
 * Drives the player, which orbits by rotating its own transform about z while the pMesh child sits
 * at a radius from the pivot. Start sets launch values and mStart then spends cSTART_DURATION
 * seconds easing speed, radius, scale and particle output to play values before enabling the
 * control box and switching to Process. In Process, mControls turns the Right and Left buttons
 * into a forward boost and a reverse drag, each with its own build-up and decay and matching
 * particle changes, and mRotate adds both to the angle. Trigger contacts with items award points,
 * and contacts with hazards or enemies end the run.
 */
using UnityEngine;

//-----------------------------------------------------

/// <summary>
/// To edit timers
/// -start time, 
/// -ping pong control time
/// -start anim time
/// </summary>
//-----------------------------------------------------
public class clPlayer : clMonoBase
{
    /// <summary>
    /// Update state: Start runs the intro, Process runs controls and rotation; Null is never
    /// dispatched.
    /// </summary>
    private enum enPrgCtrl : int { Null = 0, Start = 1, Process = 2 };
    /// <summary>
    /// Orbit speed in degrees per second once the intro ends.
    /// </summary>
    private const float cSPEED_DEFAULT = 48f;
    /// <summary>
    /// Intro mesh radius, eased down to 3 by mStart.
    /// </summary>
    private const float cSTART_DISTANCE = 6f;
    /// <summary>
    /// Intro mesh scale, eased down to 1 by mStart.
    /// </summary>
    private const float cSTART_SCALE = 1.5f;
    private const float cSTART_ANGLE = 90f;
    /// <summary>
    /// Intro speed in degrees per second, eased down to cSPEED_DEFAULT.
    /// </summary>
    private const float cSTART_SPEED = 105.6f;
    /// <summary>
    /// Intro length in seconds.
    /// </summary>
    private const float cSTART_DURATION = 2.7f;
    /// <summary>
    /// When true, Hazard and Enemy contacts are ignored.
    /// </summary>
    private const bool cINVINCIBLE = false;

    //-----------------------------------------------------
    private enPrgCtrl pPrgCtrl;
    /// <summary>
    /// Created in Start and enabled only when the intro finishes, so input has no effect during the
    /// intro.
    /// </summary>
    private clControlBox pControlBox;
    private float pSpeed;
    private float pAngle;
    private float pTime;
    //-----------------------------------------------------
    public Transform pMesh;
    public ParticleSystem pParticleSystem;
    private bool pForwardSound;
    private bool pReverseSound;
    /// <summary>
    /// Extra degrees added to the angle each frame while Right is held, in the range 0 to 4.
    /// </summary>
    private float pForward;
    /// <summary>
    /// Extra degrees added each frame while Left is held, in the range −0.6 to 0.
    /// </summary>
    private float pReverse;
    /// <summary>
    /// Current rate at which pForward decays after release; pRevSpeed plays the same role for
    /// pReverse.
    /// </summary>
    private float pForSpeed;
    private float pRevSpeed;
    /// <summary>
    /// Forward particle offsets, rate 0 to 20 and lifetime 0 to 0.1, added on top of the base
    /// emission.
    /// </summary>
    private float pParticleRateForward;
    private float pParticleLifeForward;

    /// <summary>
    /// Reverse particle offsets, kept between −20 and 0 for rate and −0.1 and 0 for lifetime, so
    /// they subtract from the base emission.
    /// </summary>
    private float pParticleRateReverse;
    private float pParticleLifeReverse;
    //-----------------------------------------------------
    private struct stEntry
    {
        public float pMin;
        public float pMax;       
    }

    private struct stPingPong
    {        
        public int pStatus;
        public float pTime;
        public float pValue;
        public float pProgress;
        public stEntry pForward;
        public stEntry pReverse;
    }

    private stPingPong pEngine;
    //-----------------------------------------------------
    private bool pCountPoints;
    //-----------------------------------------------------

    void mEngineParticleForward(bool aActive)
    {
        // bpadding is always true, so the second branch runs whenever aActive is true.
        bool bpadding = true;

        if (aActive == false)
        {
            // Released, lifetime and rate fall at 1 and 100 per second and stop at 0; held, they
            // rise at the same rates up to 0.1 and 20, so full lifetime is reached after 0.1 s and
            // full rate after 0.2 s.
            pParticleLifeForward -= 1f * Time.deltaTime;
            pParticleRateForward -= 100f * Time.deltaTime;
            if (pParticleLifeForward < 0f)
            {
                pParticleLifeForward = 0f;
            }
            if (pParticleRateForward < 0f)
            {
                pParticleRateForward = 0f;
            }
        }
        else if (aActive == bpadding)
        {
            pParticleLifeForward += 1f * Time.deltaTime;
            pParticleRateForward += 100f * Time.deltaTime;
            if (pParticleLifeForward > 0.1f)
            {
                pParticleLifeForward = 0.1f;
            }
            if (pParticleRateForward > 20f)
            {
                pParticleRateForward = 20f;
            }
        }
    }

    void mEngineParticleReverse(bool aActive)
    {
        bool bpadding = true;

        if (aActive == false)
        {
            // Mirror of the forward case with negative values: released, the offsets rise back to
            // 0; held, they fall to −0.1 and −20.
            pParticleLifeReverse += 1f * Time.deltaTime;
            pParticleRateReverse += 100f * Time.deltaTime;
            if (pParticleLifeReverse > 0f)
            {
                pParticleLifeReverse = 0f;
            }
            if (pParticleRateReverse > 0f)
            {
                pParticleRateReverse = 0f;
            }
        }
        else if (aActive == bpadding)
        {
            pParticleLifeReverse -= 1f * Time.deltaTime;
            pParticleRateReverse -= 100f * Time.deltaTime;
            if (pParticleLifeReverse < -0.1f)
            {
                pParticleLifeReverse = -0.1f;
            }
            if (pParticleRateReverse < -20f)
            {
                pParticleRateReverse = -20f;
            }
        }
    }


    void mControls()
    {
        // Stays false through the intro, so neither the engine values nor the particle output
        // change until mStart enables it.
        if (pControlBox.pEnabled)
        {
            if (pControlBox.mIsControlPress(clControlBox.enControlButton.Right))
            {
                // The flag makes the sound play once per press; it clears only when the button is
                // released.
                if (!pForwardSound)
                {
                    pForwardSound = true;
                    clGameRefs.pSoundManager.mPlaySound(17);
                }
                // Holding Right raises pForward by 8 per second up to 4 and resets the decay rate
                // to 8; for example 0.25 s of holding gives 2.
                pForward += 8.0f * Time.deltaTime;
                pForSpeed = 8.0f;
                if (pForward > 4f)
                {
                    pForward = 4f;
                }
                mEngineParticleForward(true);
            }
            else
            {
                pForwardSound = false;
                if (pForward > 0f)
                {
                    // On release pForward falls by pForSpeed per second, while pForSpeed itself
                    // drops by 0.1 each frame, not each second, down to 1, so the boost fades
                    // quickly at first and slowly at the end.
                    pForward -= pForSpeed * Time.deltaTime;
                    pForSpeed -= 0.1f;// baja velocidad - hace que la reduccion de diferencia mas lentamente
                    if (pForSpeed < 1)
                    {
                        pForSpeed = 1;//lento - da fuga
                    }
                    if (pForward < 0f)
                    {
                        pForward = 0f; // velocidad reducidad diferencia alfinal
                    }
                }
                mEngineParticleForward(false);
            }
            if (pControlBox.mIsControlPress(clControlBox.enControlButton.Left))
            {
                if (!pReverseSound)
                {
                    pReverseSound = true;
                    clGameRefs.pSoundManager.mPlaySound(18);
                }
                // Holding Left lowers pReverse by 1 per second to a floor of −0.6 and sets its
                // return rate to 5.
                pReverse -= 1f * Time.deltaTime;
                pRevSpeed = 5;
                if (pReverse < -0.6f)
                {
                    pReverse = -0.6f;
                }
                mEngineParticleReverse(true);
            }
            else
            {
                pReverseSound = false;
                if (pReverse < 0f)
                {
                    // After release pReverse climbs back to 0 at pRevSpeed per second, with
                    // pRevSpeed dropping by 0.1 each frame down to 1.
                    pReverse = pReverse + pRevSpeed * Time.deltaTime;
                    if (pReverse > 0f)
                    {
                        pReverse = 0f;
                    }
                    pRevSpeed -= 0.1f;
                    if (pRevSpeed < 1)
                    {
                        pRevSpeed = 1;
                    }
                }
                mEngineParticleReverse(false);
            }
            // The base values 0.33 and 40 match the end of the intro; at full strength, holding
            // both buttons adds and removes the same 0.1 and 20, leaving the base output.
            pParticleSystem.startLifetime = 0.33f + pParticleLifeForward + pParticleLifeReverse;
            pParticleSystem.emissionRate = 40f + pParticleRateForward + pParticleRateReverse;   
        }
    }

    void mRotate()
    {
        // Per-frame gain is speed × deltaTime plus the raw boost and drag; for example at 60 fps
        // with full boost, 48 / 60 + 4 = 4.8 degrees. Only values above 360 are wrapped.
        pAngle += pSpeed * Time.deltaTime + pForward + pReverse;
        if (pAngle > 360f)
        {
            pAngle = pAngle - 360f;
        }
        pTransform.rotation = Quaternion.Euler(new Vector3(0f, 0f, pAngle));
    }

    void mStart()
    {
        pTime += Time.deltaTime;
        // Progress runs from 0 to 1 over cSTART_DURATION; SmoothStep clamps it, so frames past 1
        // hold the end values.
        float pingpong = pTime / cSTART_DURATION;
        // Speed eases from 105.6 down to 48.
        pSpeed = Mathf.SmoothStep(cSTART_SPEED, cSPEED_DEFAULT, pingpong);
        pAngle += pSpeed * Time.deltaTime;
        pTransform.rotation = Quaternion.Euler(new Vector3(0f, 0f, pAngle));
        //.....................................................................
        float pos = Mathf.SmoothStep(cSTART_DISTANCE, 3f, pingpong);
        // The mesh radius eases from 6 down to 3.
        pMesh.localPosition = new Vector3(0f, pos, 0f);
        //.....................................................................
        float scale = Mathf.SmoothStep(cSTART_SCALE, 1f, pingpong);
        pMesh.localScale = new Vector3(scale, scale, scale);
        //.....................................................................
        float rate = Mathf.SmoothStep(80f, 40f, pingpong);
        // Emission eases from 80 to 40 and lifetime from 1 to 0.33, landing on the base values
        // mControls uses, so the handover to Process does not jump.
        pParticleSystem.emissionRate = rate;
        float life = Mathf.SmoothStep(1f, 0.33f, pingpong);
        pParticleSystem.startLifetime = life;

        // Reached after about 2.7 s; pTime is not reset, and from then on Update only runs
        // Process.
        if (pingpong >= 1.0f)
        {
            pControlBox.mEnabled(true);            
            pPrgCtrl = enPrgCtrl.Process;
        }
    }

    void mGameOver()
    {
        // The explosion uses the mesh's world position, the orbiting point, rather than the pivot
        // at this object's position.
        mFireParticle("PlayerExplode", pMesh.transform.position, Quaternion.identity, false);
        clGameRefs.pSoundManager.mPlaySound(13);
        // Deactivating the player stops its Update, so rotation and controls halt before the game
        // manager is told.
        gameObject.SetActive(false);
        clGameRefs.pGameManager.mEventPlayerGameOver();
    }

    public void mEnabled()
    {
    }

    //-----------------------------------------------------
    void Awake()
    {
        // Caches the transform for rotation each frame.
        pTransform = transform;
    }
    //-----------------------------------------------------
    void Start()
    {
        // Created here but left disabled until mStart finishes.
        pControlBox = new clControlBox();
        // The starting speed, angle, radius and scale equal mStart's values at progress 0, so the
        // intro begins without a jump.
        pSpeed = cSTART_SPEED;
        pAngle = cSTART_ANGLE;
        pTransform.rotation = Quaternion.Euler(new Vector3(0f, 0f, pAngle));
        //.....................................................................
        pMesh.localPosition = new Vector3(0f, cSTART_DISTANCE, 0f);
        pMesh.localScale = new Vector3(cSTART_SCALE, cSTART_SCALE, cSTART_SCALE);
        // Sound 14 plays once as the intro begins.
        clGameRefs.pSoundManager.mPlaySound(14);
        //.....................................................................
        pEnabled = true;
        // From the next frame Update runs mStart each frame until the intro ends.
        pPrgCtrl = enPrgCtrl.Start;
    }
    //-----------------------------------------------------
    void Update()
    {
        // pEnabled is set in Start; when false, neither state runs.
        if (pEnabled)
        {
            switch (pPrgCtrl)
            {
                case enPrgCtrl.Start: mStart(); break;
                case enPrgCtrl.Process: 
                    // Controls run before rotation, so the boost and drag updated this frame are
                    // used in the same frame's angle.
                    mControls();
                    mRotate();
                    break;
            }
        }
    }


    //-----------------------------------------------------
    void OnTriggerEnter2D(Collider2D aOther)
    {
        // Tags must match exactly; any other tag is ignored.
        switch (aOther.tag)
        {
            //..........    
            case "Item": clItem pItem = aOther.GetComponent<clItem>();
                // Assumes the object tagged Item carries clItem; the item is grabbed first, then
                // the point event fires.
                pItem.mGrab();                
                clGameRefs.pGameManager.mEventPlayerPoints();               
                break;
            //..........    
            case "Hazard": 
                // With cINVINCIBLE false, every hazard contact ends the run.
                if (!cINVINCIBLE)
                {
                    mGameOver();
                }
                break;
                //..........
            case "Enemy": if (!cINVINCIBLE)
                {
                    // Enemies end the run the same way hazards do.
                    mGameOver();
                }
                break;
                //..........
        }
    }
}
