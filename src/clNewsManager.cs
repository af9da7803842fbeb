using UnityEngine;

/// <summary>
/// The news manager clGameRefs refers to; nothing calls it.
/// </summary>
public class clNewsManager : MonoBehaviour
{
}
