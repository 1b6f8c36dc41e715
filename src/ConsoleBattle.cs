/*
 * Exposes three static methods to Lua through SLua's CustomLuaClass binding.
 */
using UnityEngine;

using SLua;
[CustomLuaClass]
public class ConsoleBattle
{
    public static void Reload()
    {
    }
    public static void AddSingleData(string msg)
    {
    }
    public static void Clear()
    {
    }
}
