// Plain stand-in for PlayerPrefsX, the outside script that keeps bools and bool arrays in PlayerPrefs.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
	public static bool GetBool (string name) => PlayerPrefs.GetInt (name) == 1;

	public static void SetBool (string name, bool value) => PlayerPrefs.SetInt (name, value ? 1 : 0);

	public static bool[] GetBoolArray (string key) => PlayerPrefs.GetString (key).Select (c => c == '1').ToArray ();

	public static void SetBoolArray (string key, bool[] boolArray) => PlayerPrefs.SetString (key, string.Concat (boolArray.Select (b => b ? '1' : '0')));
}
