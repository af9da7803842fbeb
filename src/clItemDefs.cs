/*
 * Index constant and asset definition for the single item type, with its asset path prefix.
 */
using UnityEngine;
public class clItemDefs
{
  public const int cTYPE_COUNT = 1;
  public const int cITEM_A = 0;
  public static readonly string cASSET_PATH = "Game/Items/Item_";
  public static clGameDefs.stAssetDef[] cTYPES_DEF =
  {
    new clGameDefs.stAssetDef(cITEM_A, "Item_A", "A"),
  };
}
