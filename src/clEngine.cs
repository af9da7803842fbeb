/*
 * Builds the game's player and dispenser once: Start sets the Initiate state, and the first
 * unpaused Update runs mInitiate. mInitiate loads both prefabs from Resources under this transform
 * and then clears pEnabled, so Update does nothing afterwards.
 */
using UnityEngine;

public class clEngine : MonoBehaviour
{
    private enum enPrgCtrl
    {
        Null,
        Initiate,
        Idle,
        Start,
        Process,
        GameOver

    }

    private bool        pEnabled;
    private enPrgCtrl   pPrgCtrl;

    private clPlayer    pPlayer;
    private clDispenser pDispenser;


    void mCreatePlayer ()
    {
        GameObject  obj = (GameObject) Instantiate (Resources.Load ("Player"));
        obj.name    = "Player";
        obj.transform.parent    = transform;
        pPlayer = obj.GetComponent<clPlayer> ();
    }


    void mCreateDispenser ()
    {
        GameObject  obj = (GameObject) Instantiate (Resources.Load ("Dispenser"));
        obj.name    = "Dispenser";
        obj.transform.parent    = transform;
        pDispenser = obj.GetComponent<clDispenser> ();
    }


    void mInitiate ()
    {
        mCreatePlayer ();
        mCreateDispenser ();

        pPrgCtrl     = enPrgCtrl.Process;
        pEnabled = false;
    }


    public void mEnabled ()
    {
        // Relies on mInitiate having run, since both references are only assigned there.
        pDispenser.mEnabled ();
        pPlayer.mEnabled ();
    }

    void Start ()
    {
        pPrgCtrl = enPrgCtrl.Initiate;
        pEnabled = true;
    }

    void Update ()
    {
        if (pEnabled && !clGameData.pPaused)
        {
            switch (pPrgCtrl)
            {
                case enPrgCtrl.Initiate : mInitiate ();         break;
            }
        }
    }
}
