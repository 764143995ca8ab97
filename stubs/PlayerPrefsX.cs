// Stand-in for PlayerPrefsX, an outside script: a working replacement that reads an int array kept in
// PlayerPrefs as comma-separated numbers.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	/// <summary>The stored array, or else size copies of defaultValue.</summary>
	public static int[] GetIntArray(string key, int defaultValue, int size)
	{
		string stored = PlayerPrefs.GetString(key, "");
		return stored == "" ? Enumerable.Repeat(defaultValue, size).ToArray() : stored.Split(',').Select(int.Parse).ToArray();
	}
}
