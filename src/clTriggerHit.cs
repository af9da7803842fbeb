/*
 * Forwards 3D and 2D trigger entries on this collider to pParent's handlers.
 */
using UnityEngine;

public class clTriggerHit : MonoBehaviour
{
    public clMonoBase pParent;

    void OnTriggerEnter(Collider aOther)
    {
        pParent.mTriggerEnter(aOther);
    }

    void OnTriggerEnter2D(Collider2D aOther)
    {
        pParent.mTriggerEnter2D(aOther);
    }
}
