// Stand-in for the phone's native tools: the network state (off until the host turns it on),
// sharing a picture and opening Facebook, which print what they would do.
using System;
using UnityEngine;

public class clAndroidTools
{
	public static bool 		pConnected;

	//-----------------------------------------------
	public static bool mIsConnected ()
	{
		return pConnected;
	}

	//-----------------------------------------------
	public static void ShareScreenshot (Texture2D aPicture, string aMessage, string aTitle)
	{
		string lSize 		= aPicture == null ? "no picture" : aPicture.width + "x" + aPicture.height;
		Console.WriteLine ("[share] " + aTitle + ": " + aMessage + " (" + lSize + ")");
	}

	//-----------------------------------------------
	public static void mCallFacebook ()
	{
		Console.WriteLine ("[facebook] opened");
	}
}
