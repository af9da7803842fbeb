/*
 * Sets up the gameplay camera. Awake fixes the frame rate, allocates the share-picture texture
 * sized to the screen and registers the camera object in clGameRefs. Start picks an orthographic
 * size from the aspect ratio, then derives the visible world size and the aperture extents from
 * it. A screenshot is requested with mRequestGrabScreen and taken in the next OnPostRender, which
 * copies a centred square of the rendered frame into pSharePictureGrab and blends
 * pSharePictureWaterMark into its top-left corner. Update dispatches on pPrgCtrl only while
 * enabled and the game is not paused.
 */
using UnityEngine;

public class clMainCamera : MonoBehaviour
{
    /// <summary>
    /// Update state: Idle does nothing, Move calls mMove; Null is never dispatched.
    /// </summary>
    private enum enPrgCtrl : int { Null = 0, Idle = 1, Move = 2 };
    private enPrgCtrl pPrgCtrl;
    private bool pEnabled;
    private Transform pTransform;
    /// <summary>
    /// Rest position used by Start and mReset, ten units behind the z = 0 plane.
    /// </summary>
    private readonly Vector3 cDEFAULT_POS = new Vector3(0f, 0f, -10f);
    private readonly Vector3 cDEFAULT_ROT = new Vector3(0f, 0f, 0f);
    //..............................................................................
    private float pScaleHeight;

    [HideInInspector]
    public Camera pCamera;

    [HideInInspector]
    public stViewSize pViewSize;

    [HideInInspector]
    public stAperture pAperture;

    /// <summary>
    /// Camera aspect divided by 0.7496617, set in Start; it equals 1 at exactly that aspect and
    /// grows on wider screens.
    /// </summary>
    [HideInInspector]
    public float pAR;

    public struct stViewSize
    {
        public float pWidth;
        public float pHeight;

        /// <summary>
        /// Orthographic size is half the view height, so height = 2 × size and width = height ×
        /// aspect; for example size 8 at aspect 0.5625 gives a view 16 high and 9 wide.
        /// </summary>
        public void mSetCurrent(float aOrthographicSize, float aAspectRatio)
        {
            pHeight = 2f * aOrthographicSize;
            pWidth = pHeight * aAspectRatio;
        }
    }
    //..........................................................................

    public struct stAperture
    {
        public float pFront;
        public float pBack;
        public float pTop;
        public float pBottom;
    }

    //...................................................
    private bool pGrabScreen;

    [HideInInspector]
    public int pTextureGrabRect;
    public Texture2D pSharePictureGrab;
    public Texture2D pSharePictureWaterMark;
    //...................................................

    Texture2D mAddWatermark(Texture2D background, Texture2D watermark)
    {
        int waterMarkX = 0;
        // Texture rows count up from the bottom, so starting at background height minus watermark
        // height places the watermark in the top-left corner.
        int waterMarkY = background.height - watermark.height;

        for (int x = waterMarkX; x < waterMarkX + watermark.width; x++)
        {
            for (int y = waterMarkY; y < background.height; y++)
            {
                Color bgColor = background.GetPixel(x, y);
                Color wmColor = watermark.GetPixel((x - waterMarkX), (y - waterMarkY));

                // waterMark transparent fator is 1
                Color finalColor = Color.Lerp(bgColor, wmColor, wmColor.a / 1.0f);

                background.SetPixel(x, y, finalColor);
            }
        }
        // Apply uploads the SetPixel edits so they appear when the texture is drawn.
        background.Apply();
        // The background texture is modified in place and the same instance is returned.
        return background;
    }

    void mMove()
    {
    }

    /// <summary>
    /// Only sets a flag; the capture happens in the next OnPostRender, once the frame has been
    /// rendered.
    /// </summary>
    public void mRequestGrabScreen()
    {
        pGrabScreen = true;
    }

    public void mReset()
    {
        pTransform.position = cDEFAULT_POS;
        pTransform.rotation = Quaternion.identity;
        pTransform.rotation = Quaternion.Euler(cDEFAULT_ROT);
    }

    public void mSetCtrlToMove()
    {
        // Switches Update to call mMove each frame.
        pPrgCtrl = enPrgCtrl.Move;
    }

    public void mSetCtrlToIdle()
    {           
        pPrgCtrl = enPrgCtrl.Idle; 
    }

    void Awake()
    {
        //========
        Application.targetFrameRate = 60;
        //........................................................
        pTextureGrabRect = 256;//toma foto en 512x512 mejor resolucion
        // pTextureGrabRect is half the side of the captured square; screens under 512 pixels on
        // either side use 128 so the square fits on them.
        if (Screen.width < 512 || Screen.height < 512)
        {
            pTextureGrabRect = 128;//toma foto en 256x256 menor resolucion
        }
        // RGB24 has no alpha channel and no mipmaps are made, so the captured image is stored
        // opaque.
        pSharePictureGrab = new Texture2D(pTextureGrabRect * 2, pTextureGrabRect * 2, TextureFormat.RGB24, false);
        if (!pSharePictureGrab)
        {
            Debug.Log("ERROR: Unable to initialize texture for screen grabbing!");
        }
        //===================
        pTransform = transform;
        pCamera = GetComponent<Camera>();

        //===========
        GameObject MainCamera = GameObject.Find("MainCamera");
        // Publishes this camera through clGameRefs; the object handed to the holder is looked up
        // by the exact name MainCamera.
        clGameRefs.pMainCamera = new clGenericHolder<clMainCamera>();
        clGameRefs.pMainCamera.mAssign(ref MainCamera);
    }

    void Start()
    {
        // The checks run in ascending order without stopping, so the last threshold the aspect
        // reaches wins; for example aspect 0.7 passes 0.56, 0.58, 0.6 and 0.66 and ends at 6.8.
        // Below 0.56 the size set on the camera is kept, and 0.62 to 0.63 is the only band with an
        // upper bound.
        if (pCamera.aspect >= 0.56f)
        {
            pCamera.orthographicSize = 8.0f;
        }
        if (pCamera.aspect >= 0.58f)
        {
            pCamera.orthographicSize = 7.7f;
        }

        if (pCamera.aspect >= 0.6)
        {
            pCamera.orthographicSize = 7.5f;
        }

        if (pCamera.aspect >= 0.62f && pCamera.aspect <= 0.63f)
        {
            pCamera.orthographicSize = 7.2f;
        }

        if (pCamera.aspect >= 0.66f)
        {
            pCamera.orthographicSize = 6.8f;
        }

        if (pCamera.aspect >= 0.75f)
        {
            pCamera.orthographicSize = 6.4f;
        }

        //..........................................................................
        pAR = pCamera.aspect / 0.7496617f;
        // (pAR − 1) × 2; for example pAR 1.1 gives 0.2, and narrower screens give a negative
        // value.
        pScaleHeight = (pAR - 1.0f) * 2.0f;

        pViewSize.mSetCurrent(pCamera.orthographicSize, pCamera.aspect);
        //..........................................................................

        pAperture.pBack = pViewSize.pWidth;
        // Aperture extents come from the view size just computed, so mSetCurrent must run first;
        // top reaches twice the view height while the other three use one view dimension.
        pAperture.pFront = pViewSize.pWidth;
        pAperture.pTop = pViewSize.pHeight * 2.0f;
        pAperture.pBottom = pViewSize.pHeight;
        //..........................................................................

        pTransform.position = cDEFAULT_POS;

        // Starts in Move, so mMove is called every unpaused frame from the first Update.
        pPrgCtrl = enPrgCtrl.Move;
        pEnabled = true;
    }

    void Update()
    {
        // Both pEnabled and the shared clGameData.pPaused flag gate the state dispatch.
        if (pEnabled && !clGameData.pPaused)
        {
            switch (pPrgCtrl)
            {
                case enPrgCtrl.Idle: break;
                case enPrgCtrl.Move: mMove(); break;
            }
        }
    }

    //...................................................................
    void OnPostRender()
    {
        // Runs after the camera finishes rendering, when ReadPixels can copy the current frame.
        if (pGrabScreen)
        {
            pGrabScreen = false;
            int cScreenCenterX = Screen.width / 2;
            int cScreenCenterY = Screen.height / 2;
            // Reads a square of side 2 × pTextureGrabRect centred on the screen; for example a
            // 1080×1920 screen with 256 reads x 284 to 795 and y 704 to 1215.
            pSharePictureGrab.ReadPixels(new Rect(cScreenCenterX - pTextureGrabRect, cScreenCenterY - pTextureGrabRect,
                                                 pTextureGrabRect * 2, pTextureGrabRect * 2), 0, 0, false);
            pSharePictureGrab.Apply();

            // mAddWatermark applies its own changes, so pSharePictureGrab holds the marked image
            // once this returns.
            mAddWatermark(pSharePictureGrab, pSharePictureWaterMark);
        }
    }
       
    
}
