using System.Linq;
using UnityEngine;

/// <summary>
/// Holds the bezier paths and stretches their horizontal control points to fit the screen aspect.
/// </summary>
public class clPathManager : MonoBehaviour
{
    public BezierSpline[] pPaths;
    /// <summary>
    /// Indices of paths, not nodes, whose second control point is also left unscaled.
    /// </summary>
    readonly int[] cNODE_IGNORE_ADJUST_TO_VIEW = new int[] { 
        25, 26, 27, 28, 29, 30, 31, 32
    };

    /// <summary>
    /// Scales x by aspect / 0.7496617 in place; running it twice would stretch the paths twice.
    /// </summary>
    void mAdjustPoints()
    {
        float aspectRatio = Camera.main.aspect / 0.7496617f;
        //----------                
        for (int i = 0; i < pPaths.Length; i++)
        {
            // Point 0 stays put so the start position from mGetStartingPosition does not move.
            int iini = 1;//Start from 1 point to ignore start point
            //Ignore adjust to view once
            for (int j = 0; j < cNODE_IGNORE_ADJUST_TO_VIEW.Length; j++)
            {
                if (cNODE_IGNORE_ADJUST_TO_VIEW[j] == i)
                {
                    iini = 2;
                    break;
                }
            }
            //----------------
            for (int j = 0; j < pPaths[i].ControlPointCount; j++)
            {
                // The last two points are skipped so they stay joined to the anchor of the next
                // path.
                if (j >= iini && j < (pPaths[i].ControlPointCount - 2))
                {//Ignore start to show new platform and last two to anchor point of the next path
                    Vector3 control = pPaths[i].GetControlPoint(j);
                    //aumentar x de la posicion horizontal de la plataforma//
                    control.x = aspectRatio * (control.x / 1f);
                    pPaths[i].SetControlPoint(j, control);
                }
            }
        }
    }

    //........................................................
    public BezierSpline mGetPath(int aIndex)
    {
        return pPaths[aIndex];
    }

    //.........................................................
    public Vector3 mGetStartingPosition(int aIndex)
    {
        return pPaths[aIndex].GetControlPoint(0);
    }

    //.........................................................
    void Awake()
    {
        clGameRefs.pPathManager = this;
    }

    void Start()
    {
        mAdjustPoints();
    }
}
