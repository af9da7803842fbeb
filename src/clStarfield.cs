/*
 * Animates a background object: the whole object turns slowly about z, and each direct child named
 * exactly star also spins on its own at a random speed and direction. Start gives every direct
 * child a random uniform scale between 0.5 and 1 and collects the stars into pStars, which Update
 * then rotates each frame.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class clStarfield : MonoBehaviour
{
    public struct stStar
    {
        public Transform pTransform;
        public int pDirection;
        public float pSpeed;
        public float pAngle;
    }

    private float pAngle;
    private Transform pTransform;
    private List<stStar> pStars;

    void mRotateStars()
    {
        for (int i = 0; i < pStars.Count; i++)
        {
            stStar star = pStars[i];
            float espeed = star.pSpeed * Time.deltaTime;
            // pDirection 0 turns the star positively and 1 negatively; speeds of 10 to 20 degrees
            // per second give 0.17 to 0.33 degrees per frame at 60 fps.
            star.pAngle += star.pDirection == 0 ? espeed : -espeed;
            star.pTransform.localRotation = Quaternion.Euler(new Vector3(0f, 0f, star.pAngle));
            // stStar is a struct, so the changed copy must be written back or the stored angle
            // would never advance.
            pStars[i] = star;
        }
    }

    void mRotate()
    {
        // The whole field turns at 1.5 degrees per second.
        pAngle += 1.5f * Time.deltaTime;
        pTransform.rotation = Quaternion.Euler(new Vector3(0f, 0f, pAngle));
    }

    void Awake()
    {
        pTransform = transform;
    }

    void Start()
    {
        pStars = new List<stStar>();
        foreach (Transform trans in pTransform)
        {
            // Ordinal match on the full name, so names such as Star or star (1) are not treated as
            // stars.
            if (string.CompareOrdinal(trans.name, "star") == 0)
            {//encuentra estrellas de detras(no cohetes o planetas)
                stStar star = new stStar();
                star.pTransform = trans;
                star.pSpeed = UnityEngine.Random.Range(10f, 20f);
                // The integer overload excludes the upper bound, so this yields 0 or 1.
                star.pDirection = UnityEngine.Random.Range(0, 2);//gira a un lado u otro
                star.pAngle = 0f;
                float escala = UnityEngine.Random.Range(0.5f, 1.0f);
                star.pTransform.localScale = new Vector3(escala, escala, escala);
                pStars.Add(star);
            }
            else
            {
                // Non-star children get the same scale range but are not rotated.
                float escala = UnityEngine.Random.Range(0.5f, 1.0f);
                trans.localScale = new Vector3(escala, escala, escala);
            }
        }
    }

    void Update()
    {
        mRotate();
        mRotateStars();
    }
}
