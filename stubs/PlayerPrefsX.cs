// Stand-in for PlayerPrefsX, an outside script that stores arrays in Unity's PlayerPrefs, written from the
// game's callers: an array is kept as its length under the key and its elements under "key[i]", in the
// engine stand-in's PlayerPrefs (in memory for one run). A key never set reads as an empty array.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static int[] GetIntArray(string key) =>
        Enumerable.Range(0, PlayerPrefs.GetInt(key, 0)).Select(i => PlayerPrefs.GetInt(key + "[" + i + "]", 0)).ToArray();

    public static string[] GetStringArray(string key) =>
        Enumerable.Range(0, PlayerPrefs.GetInt(key, 0)).Select(i => PlayerPrefs.GetString(key + "[" + i + "]", "")).ToArray();

    public static void SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetInt(key, intArray.Length);
        for (int i = 0; i < intArray.Length; i++)
            PlayerPrefs.SetInt(key + "[" + i + "]", intArray[i]);
    }

    public static void SetStringArray(string key, string[] stringArray)
    {
        PlayerPrefs.SetInt(key, stringArray.Length);
        for (int i = 0; i < stringArray.Length; i++)
            PlayerPrefs.SetString(key + "[" + i + "]", stringArray[i]);
    }
}
