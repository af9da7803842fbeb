using UnityEngine;
using System.Globalization;

public class clAuxFunctions
{
	//-----------------------------------------------
	/// <summary>
	/// Digits grouped by thousands with commas: 12345 gives "12,345".
	/// </summary>
	public static string mFormatValue (int aValue)
	{
		return aValue.ToString ("#,0", CultureInfo.InvariantCulture);
	}
}
