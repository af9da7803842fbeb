/*
 * Index constants for the five hazard types, their asset definitions and the shared asset path
 * prefix.
 */
using UnityEngine;
public class clHazardDefs
{
  public const int cTYPE_COUNT = 5;
  public const int cHAZARD_A = 0;
  public const int cHAZARD_B = 1;
  public const int cHAZARD_C = 2;
  public const int cHAZARD_D = 3;
  public const int cHAZARD_E = 4;
  public static readonly string cASSET_PATH = "Game/Hazards/Hazard_";
  /// <summary>
  /// Entry order follows the index constants, so entry i describes type i. The second and third
  /// arguments are a name and a one-letter suffix.
  /// </summary>
  public static clGameDefs.stAssetDef[] cTYPES_DEF =
  {
    new clGameDefs.stAssetDef(cHAZARD_A, "Hazard_A", "A"),
    new clGameDefs.stAssetDef(cHAZARD_B, "Hazard_B", "B"),
    new clGameDefs.stAssetDef(cHAZARD_C, "Hazard_C", "C"),
    new clGameDefs.stAssetDef(cHAZARD_D, "Hazard_D", "D"),
    new clGameDefs.stAssetDef(cHAZARD_E, "Hazard_E", "E")
  };
}
