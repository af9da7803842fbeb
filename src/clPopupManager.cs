using UnityEngine;

/// <summary>
/// The menu's message popup: a title, a message and up to two buttons.
/// </summary>
public class clPopupManager : MonoBehaviour 
{
	public GameObject 					popupPivot;
	public TextMesh 					txtTitle;
	public TextMesh 					txtMessage;
	public TextMesh 					txtButton;
	public TextMesh 					txtSecondButton;

	public void RequestPopupOK (int aID, string aTitle, string aMessage, string aButton, string aSecondButton)
	{
		txtTitle.text 					= aTitle;
		txtMessage.text 				= aMessage;
		txtButton.text 					= aButton;
		txtSecondButton.text 			= aSecondButton;
		popupPivot.SetActive (true);
	}
}
