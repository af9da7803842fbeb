using UnityEngine;

/// <summary>
/// Touch controls: holding the left or the right half of the screen presses that button.
/// </summary>
public class clControlBox
{
	public enum enControlButton
	{
		Null,
		Left,
		Right
	}

	public bool 			pEnabled;

	//-----------------------------------------------
	public void mEnabled (bool aEnabled)
	{
		pEnabled 			= aEnabled;
	}

	//-----------------------------------------------
	public bool mIsControlPress (enControlButton aButton)
	{
		if (!pEnabled || !Input.GetMouseButton (0)) return false;

		bool lRightHalf 	= Input.mousePosition.x >= Screen.width * 0.5f;
		switch (aButton)
		{
		case enControlButton.Left: 	return !lRightHalf;
		case enControlButton.Right: return lRightHalf;
		}
		return false;
	}
}
