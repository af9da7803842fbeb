/*
 * Spins its object about the z axis at a steady 3 degrees per second, decreasing the angle each
 * frame.
 */
using UnityEngine;

public class clMoon : MonoBehaviour
{
    private float pAngle;
    public Transform pTransform;

    void mRotate()
    {
        pAngle -= 3.0f * Time.deltaTime;
        pTransform.rotation = Quaternion.Euler(new Vector3(0f, 0f, pAngle));
    }

    void Awake()
    {
        pTransform = transform;
    }

    void Start()
    {
    }

    void Update()
    {
        mRotate();
    }   
}
