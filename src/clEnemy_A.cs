/*
 * Concrete enemy whose mDefaults only stores type and ID and enables it.
 */
using UnityEngine;
public class clEnemy_A : clEnemy 
{
  public override void mDefaults(int aType, int aID)
  {
    pType = aType;
    pID = aID;
    pEnabled = true;
  }

  void Start() {}
  void Update() {}
}
