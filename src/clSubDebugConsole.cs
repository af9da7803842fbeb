/*
 * Draws an immediate-mode debug panel with a "Close on Command" check box and a two-tab toolbar.
 * The first tab shows effect and function buttons; the second shows a scrolling metadata picker.
 * Showing the menu springs the main pivot in and attaches the base class's fade shadow, and hiding
 * reverses both. OnGUI rebuilds the whole panel on every GUI event from the fields, so the chosen
 * tab, scroll position and metadata index live only in those fields between events.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// With this attribute the OnGUI panel also draws in the editor, outside Play mode.
/// </summary>
[ExecuteInEditMode()]
public class clSubDebugConsole : clSubMenu
{
	public clMenuPositionComponent	pMainPivot;
	public int						toolbarInt;
	private bool					toggleCloseOnCommand = false;
	public Vector2					metadataSelectScrollPosition;
	public Vector2					currentMetadataSelectScrollPosition;
	/// <summary>
	/// Static, so every instance shares the picked index and it survives this object. It must stay
	/// below metaDataStrings.Length, because both the execute button and the label index that array
	/// with it.
	/// </summary>
	public static int				metaDataIndexSelector = 0;
	
	public string[]	toolbarStrings 	= { "Default", "MetaData" };
	public string[] metaDataStrings	= { "Option 1", "Option 2", "Option 3", "Option 4", "Option 5", "Option 6", "Option 7", "Option 8" };
	/// <summary>
	/// These flags are private and set only here. The buttons show their values, and clicking them
	/// only writes a log line.
	/// </summary>
	private static bool cameraFxState 			= true;
	private static bool backgroundParticlesState	= true;
	private static bool fogState					= true;
	

	private void Start()
	{
	}

	public override void SpringInComponents ()
	{
		pMainPivot.SpringToShowingPosition (0);
		AttachShadow ();
	}
	
	public override void SpringOutComponents ()
	{
		pMainPivot.SpringToHiddenPosition (0);
		RemoveShadow ();
	}

	public override void RegisterObservers ()
	{
		base.RegisterObservers ();
		
		clNotificationCenter.AddObserver(this, "NTF_BTN_BACK");
	}
	
	public override void UnRegisterObservers ()
	{
		base.UnRegisterObservers ();
		
		clNotificationCenter.RemoveObserver(this, "NTF_BTN_BACK");
	}
	public void ToolBarDefault()
	{
		GUILayout.Label ("FX");

		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("Camera FX: " + cameraFxState.ToString ())) {
			Debug.Log ("Camera FX");
		}
		if (GUILayout.Button ("Background Particles: " + backgroundParticlesState.ToString ())) {
			Debug.Log ("Background Particles");
		}
		if (GUILayout.Button ("Fog: " + fogState.ToString ())) {
			Debug.Log ("Fog");
		}
		GUILayout.EndHorizontal ();
		
		GUILayout.Label ("SECTION B");
		
		GUILayout.BeginHorizontal ();
		if (GUILayout.Button ("Function 1")) {
			Debug.Log ("Function 1");
		}
		if (GUILayout.Button ("Function 2")) {
			Debug.Log ("Function 2");
		}
		if (GUILayout.Button ("Function 3")) {
			Debug.Log ("Function 3");
		}
		GUILayout.EndHorizontal ();

		if (GUILayout.Button ("DELETE PROFILES")) {
			Debug.Log ("DELETE PROFILES");
		}

	}
	private void ToolBarMetaData()
	{
		GUILayout.Label ("Select Meta data:");
		
		metadataSelectScrollPosition = GUILayout.BeginScrollView (metadataSelectScrollPosition, GUILayout.Width (400), GUILayout.Height (300));
		
		// SelectionGrid returns the clicked index, or the old one if nothing was clicked. With 3
		// columns the eight options lay out in rows of 3, 3 and 2.
		metaDataIndexSelector = GUILayout.SelectionGrid (metaDataIndexSelector, metaDataStrings, 3);
		
		GUILayout.EndScrollView ();
		
		GUILayout.Label ("Meta data Operations");
		GUILayout.BeginHorizontal ();
		{
			if (GUILayout.Button ("Execute Option")) {
				Debug.Log ("Meta data option : " + metaDataStrings[metaDataIndexSelector] );
			}
	 		
		
		}
		GUILayout.EndHorizontal ();
		
		GUILayout.Label ("Current Meta data: " + metaDataStrings[metaDataIndexSelector]);
	}

	private void OnGUI()
	{			

		// The toggle's value is reread on every GUI event, and so is the clear request below it.
		toggleCloseOnCommand = GUILayout.Toggle(toggleCloseOnCommand, "Close on Command");
		toolbarInt = GUILayout.Toolbar(toolbarInt, toolbarStrings);

		switch (toolbarInt) 
		{
			 case 0: ToolBarDefault(); break;
			 case 1: ToolBarMetaData(); break;			
		}

		// While the box stays checked, each OnGUI call asks the menu manager to clear the menu
		// again.
		if (toggleCloseOnCommand)
		{
			clMenuManager.GetInstance().RequestClearMenu ();
		}
	}

	public void NTF_BTN_BACK()
	{
		clGameRefs.pMenuManager.pScript.RequestClearMenu();
	}
}
