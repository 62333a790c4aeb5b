// Stand-in for the ArrayPrefs plug-in (PlayerPrefsX): int arrays kept as text in PlayerPrefs.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static void SetIntArray(string key, int[] values) => PlayerPrefs.SetString(key, string.Join(",", values));

	/// <summary>Null when nothing is stored under the key.</summary>
	public static int[] GetIntArray(string key)
	{
		string text = PlayerPrefs.GetString(key);
		return text == "" ? null : text.Split(',').Select(int.Parse).ToArray();
	}
}
