using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Named notifications: a post calls the method of that name on each live observer, with the
/// clNotification when the handler takes one.
/// </summary>
public static class clNotificationCenter
{
	private static Dictionary<string, List<Component>> pObservers = new Dictionary<string, List<Component>> ();

	//-----------------------------------------------
	public static void AddObserver (Component aObserver, string aName)
	{
		List<Component> lList;

		if (!pObservers.TryGetValue (aName, out lList))
		{
			lList 					= new List<Component> ();
			pObservers[aName] 		= lList;
		}

		if (!lList.Contains (aObserver)) lList.Add (aObserver);
	}

	//-----------------------------------------------
	public static void RemoveObserver (Component aObserver, string aName)
	{
		List<Component> lList;

		if (pObservers.TryGetValue (aName, out lList)) lList.Remove (aObserver);
	}

	//-----------------------------------------------
	public static void PostNotification (Component aSender, string aName)
	{
		List<Component> lList;

		if (!pObservers.TryGetValue (aName, out lList)) return;

		// Destroyed observers are dropped; handlers may add or remove observers while this runs.
		lList.RemoveAll (lObserver => lObserver == null);
		clNotification lNotification = new clNotification (aSender, aName);
		foreach (Component lObserver in lList.ToArray ()) lObserver.SendMessage (aName, lNotification);
	}
}
