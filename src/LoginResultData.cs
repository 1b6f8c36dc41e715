/*
 * Exposed to Lua through SLua, holding one login success flag.
 */
using SLua;
using UnityEngine;

[CustomLuaClass]
public class LoginResultData
{
    public bool isSuc;
}
