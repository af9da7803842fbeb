/*
 * Registers the menu camera in clGameRefs on Awake and, in Start, records the visible world size
 * in pViewSize from the camera's orthographic size and aspect.
 */
using UnityEngine;

public class clMenuCamera : MonoBehaviour
{
    private bool pEnabled;
    private Transform pTransform;

    //==============================
    public enum enAR : int { Square = 0, Wide = 1 };
    //.......................................................

    [HideInInspector]
    public Camera pCamera;

    [HideInInspector]
    public stViewSizeInfo pViewSize;//current view size

    [HideInInspector]
    public enAR pAR;
    //.......................................................

    public struct stViewSizeInfo
    {
        public float pWidth;
        public float pHeight;
    }

    //.......................................................

    public void mSetViewSize()
    {
        // Height is twice the orthographic size and width is height × aspect; calling it again
        // refreshes pViewSize after either value changes.
        pViewSize.pHeight = 2.0f * pCamera.orthographicSize;
        pViewSize.pWidth = pViewSize.pHeight * pCamera.aspect;
    }

    void Awake()
    {
        pTransform = transform;
        pCamera = GetComponent<Camera>();

        //======
        GameObject MenuCamera = GameObject.Find("MenuCamera");
        clGameRefs.pMenuCamera = new clGenericHolder<clMenuCamera>();
        // The object handed to the holder is looked up by the exact name MenuCamera.
        clGameRefs.pMenuCamera.mAssign(ref MenuCamera);
    }

    void Start()
    {
        //========================================    
        float aspectRatio = pCamera.aspect / 0.7496617f;

        aspectRatio = (aspectRatio - 1.0f) * 2.0f;

        //..........................................................................       

        mSetViewSize();
    }

    void Update()
    {
    }
}
