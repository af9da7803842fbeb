using System;
using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Plays the host's part for the tests: a fresh start of the app on a chosen profile and screen,
/// frames, touches and taps, and what the stand-ins printed.
/// </summary>
public static class clTestHost
{
	public static StringWriter pLog;

	//-----------------------------------------------
	/// <summary>
	/// Starts the app; with aNewProfile the saved profile is wiped first. Runs 120 frames: the
	/// pools are cached and the main menu has faded in.
	/// </summary>
	public static void mBoot (bool aNewProfile = true, int aWidth = 768, int aHeight = 1024, int aSeed = 1, string aProfile = "")
	{
		EngineHost.PrefsPath 		= Path.Combine (Path.GetTempPath (), "game-tests-prefs.txt");
		if (aNewProfile) File.WriteAllText (EngineHost.PrefsPath, aProfile);
		pLog 						= new StringWriter ();
		Console.SetOut (pLog);
		Screen.SetResolution (aWidth, aHeight, false);
		UnityEngine.Random.InitState (aSeed);
		clAndroidTools.pConnected 	= false;
		clScene.mLoad ();
		EngineHost.RunFrames (120);
	}

	//-----------------------------------------------
	/// <summary>
	/// From the main menu: play (through the tutorial on a new profile) until the engine is
	/// enabled after the fade-in.
	/// </summary>
	public static void mStartRun ()
	{
		clNotificationCenter.PostNotification (null, "NTF_BTN_PLAY");
		if (mMenu () == 3) mSend ("GameManager", "mEventTutorialEnd");
		EngineHost.RunFrames (100);
	}

	//-----------------------------------------------
	public static void mSend (string aObject, string aMethod)
	{
		GameObject.Find (aObject).SendMessage (aMethod);
	}

	//-----------------------------------------------
	public static int mMenu ()
	{
		return clGameRefs.pMenuManager.pScript.activeSubMenuIndex;
	}

	//-----------------------------------------------
	public static List<string> mScreen ()
	{
		return EngineHost.ListScreen ();
	}

	//-----------------------------------------------
	/// <summary>
	/// Whether the screen shows that (localised) text.
	/// </summary>
	public static bool mShows (string aText)
	{
		return mScreen ().Contains ("text: " + aText.Replace ("\n", " "));
	}

	//-----------------------------------------------
	/// <summary>
	/// How many of the playfield folder's children are active.
	/// </summary>
	public static int mActive (string aFolder)
	{
		int lCount 					= 0;
		foreach (Transform lChild in clGameRefs.pPlayfield.transform.Find (aFolder)) if (lChild.gameObject.activeSelf) lCount++;
		return lCount;
	}

	//-----------------------------------------------
	public static int mCount (Transform aParent)
	{
		int lCount 					= 0;
		foreach (Transform lChild in aParent) lCount++;
		return lCount;
	}

	//-----------------------------------------------
	/// <summary>
	/// Runs frames until the run is over (at most aFrames), then half a second more.
	/// </summary>
	public static void mRunUntilCrash (int aFrames = 20000)
	{
		for (int i = 0; i < aFrames && clGameData.pGame.pRunning; i++) EngineHost.RunFrame ();
		EngineHost.RunFrames (40);
	}

	//-----------------------------------------------
	/// <summary>
	/// The player's orbit angle in degrees, from its up axis.
	/// </summary>
	public static float mPlayerAngle ()
	{
		Vector3 lUp 				= GameObject.Find ("Player").transform.rotation * new Vector3 (0f, 1f, 0f);
		return Mathf.Atan2 (lUp.y, lUp.x) * Mathf.Rad2Deg;
	}
}
