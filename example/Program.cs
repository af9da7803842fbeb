// The host's part, as the phone and Unity's player would do it: takes the screen size (width,
// height) from its command line, loads the scene, then reads typed commands (frames, touches,
// button taps) from standard input and prints what the game logs, plays and opens.
using System;
using UnityEngine;

if (args.Length == 2) Screen.SetResolution (int.Parse (args[0]), int.Parse (args[1]), false);
clScene.mLoad ();
string lLine;
while ((lLine = Console.ReadLine ()) != null)
{
	string[] lWords = lLine.Split (' ', StringSplitOptions.RemoveEmptyEntries);
	if (lWords.Length == 0) continue;
	Console.WriteLine ("> " + lLine.Trim ());
	switch (lWords[0])
	{
	case "frames":
		EngineHost.RunFrames (int.Parse (lWords[1]));
		break;
	case "hold":
		EngineHost.Press (Screen.width * (lWords[1] == "left" ? 0.25f : 0.75f), Screen.height * 0.5f);
		EngineHost.RunFrames (int.Parse (lWords[2]));
		EngineHost.Release ();
		break;
	case "tap":
		clNotificationCenter.PostNotification (null, lWords[1]);
		break;
	case "send":
		GameObject lTarget = GameObject.Find (lWords[1]);
		int lNumber;
		if (lTarget == null) Console.WriteLine ("no object " + lWords[1]);
		else if (lWords.Length < 4) lTarget.SendMessage (lWords[2]);
		else if (int.TryParse (lWords[3], out lNumber)) lTarget.SendMessage (lWords[2], lNumber);
		else lTarget.SendMessage (lWords[2], lWords[3]);
		break;
	case "click":
		EngineHost.QueueClick (lLine.Trim ().Substring (6));
		EngineHost.RunFrame ();
		break;
	case "online":
		clAndroidTools.pConnected = lWords[1] == "on";
		break;
	case "show":
		foreach (string lShown in EngineHost.ListScreen ()) Console.WriteLine ("  " + lShown);
		Console.WriteLine ("  menu screen: " + (clGameRefs.pMenuManager == null ? -1 : clGameRefs.pMenuManager.pScript.activeSubMenuIndex));
		break;
	case "quit":
		return;
	default:
		Console.WriteLine ("unknown command");
		break;
	}
}
