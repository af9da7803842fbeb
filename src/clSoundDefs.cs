using UnityEngine;

/// <summary>
/// Named sound ids; the values are the clGameDefs sound numbers. Item_Move + 0..2 are the three
/// astronaut enter sounds.
/// </summary>
public class clSoundDefs
{
	public enum eAudioID
	{
		Item_Grab 			= clGameDefs.cSOUND_ASTROMAN_GRAB,
		Item_Explode_B 		= clGameDefs.cSOUND_ASTROMAN_CRASH,
		Item_Move 			= clGameDefs.cSOUND_ASTROMAN_ENTER_1
	}
}
