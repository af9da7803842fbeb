/*
 * Turns its own GameObject off the moment Unity calls Awake.
 */
using UnityEngine;
public class clDEBUG_DisableOnAwake : MonoBehaviour
{
  void Awake()
  {
    gameObject.SetActive(false);
  }
}
