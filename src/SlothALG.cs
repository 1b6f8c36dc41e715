/*
 * Converts strings to and from a reversed hex form and picks random list items; encoding writes
 * characters last-to-first and decoding reads hex pairs last-to-first, so the two undo each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

[SLua.CustomLuaClass]
public static class SlothALG {
    public static string EncodeHexString(string s)
    {
        char[] charValues = s.ToCharArray();
        System.Text.StringBuilder hexOutput = new System.Text.StringBuilder();
        for (int i = charValues.Length - 1; i >-1; i--)
        {
            // For example, "ab" becomes "6261".
            hexOutput.Append(String.Format("{0:x2}", (Int32)charValues[i]));
        }
        return hexOutput.ToString();
    }
    public static string DecodeHexString(string s)
    {
        StringBuilder returnStr = new StringBuilder();
        // Walks two-digit pairs from the end, so "6261" yields "ab".
        for (int i = s.Length - 2; i > -1; i=i-2)
        {
            int hex = Int32.Parse(s.Substring(i, 2), System.Globalization.NumberStyles.HexNumber);
            returnStr.Append((char)hex);
        }
        return returnStr.ToString();
    }
    [SLua.DoNotToLua]
    public static T GetRandom<T>(this List<T> list)
    {
        if (list == null || list.Count<=0)
        {
            return default(T);
        }
        // The integer overload of Range excludes its upper bound, so the index always falls inside
        // the list.
        int index = UnityEngine.Random.Range(0, list.Count);
        return list[index];
    }
}
