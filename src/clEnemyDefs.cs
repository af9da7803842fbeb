/*
 * Index constants and asset definitions for enemy types, plus a shared asset path prefix.
 */
using UnityEngine;
public class clEnemyDefs
{
  public const int cTYPE_COUNT = 1;
  public const int cENEMY_A = 0;
  public static readonly string cASSET_PATH = "Game/Enemies/Enemy_";
  /// <summary>
  /// Each entry pairs its index constant with a name and a suffix; cTYPE_COUNT matches the entry
  /// count.
  /// </summary>
  public static clGameDefs.stAssetDef[] cTYPES_DEF =
  {
    new clGameDefs.stAssetDef(cENEMY_A, "Enemy_A", "A")
  };
}
