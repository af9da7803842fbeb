/*
 * Holds references to child folders that group playfield objects by kind and maps numeric type
 * codes to them. mGetParentFolder returns a folder for codes 0 to 6, 100 and 101, and null for any
 * other code. mReset destroys every child of the projectile and particle folders and leaves the
 * other folders alone; mEnabled shows or hides the whole playfield object.
 */
using System;
using UnityEngine;

public class clPlayfield : MonoBehaviour
{
    private Transform pTransform;
    //..........................................................
    [Serializable]
    public class clTransform
    {
        public Transform pPlayers;
        public Transform pPlatforms;
        public Transform pItems;
        public Transform pBarriers;
        public Transform pHazards;
        public Transform pEnemies;
        public Transform pProps;
        public Transform pProjectiles;
        public Transform pParticles;
    }

    /// <summary>
    /// Filled in the Inspector; each field must be assigned before mReset or mGetParentFolder uses
    /// it.
    /// </summary>
    public clTransform pFolder;
    //..........................................................

    public void mEnabled(bool aEnabled)
    {
        pTransform.gameObject.SetActive(aEnabled);
    }

    public void mReset()
    {
        foreach (Transform trans in pFolder.pProjectiles)
        {
            // Destroy takes effect after the current frame, so removing children while iterating
            // the folder does not disturb the loop, but they still exist until then.
            Destroy(trans.gameObject);
        }
        foreach (Transform trans in pFolder.pParticles)
        {
            Destroy(trans.gameObject);
        }
    }

    public Transform mGetParentFolder(int aType)
    {
        switch (aType)
        {
            case 0: return pFolder.pPlayers;
            case 1: return pFolder.pPlatforms;
            case 2: return pFolder.pItems;
            case 3: return pFolder.pBarriers;
            case 4: return pFolder.pHazards;
            case 5: return pFolder.pEnemies;
            case 6: return pFolder.pProps;
            // Codes 100 and 101 are the only entries outside the 0 to 6 run.
            case 100: return pFolder.pProjectiles;
            case 101: return pFolder.pParticles;
        }
        // Callers get null for any unmapped code, for example 7.
        return null;
    }

    //..........................................................
    void Awake()
    {
        pTransform = transform;
    }


}
