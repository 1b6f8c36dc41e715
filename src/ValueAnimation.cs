/*
 * Drives a value through Lua: each step passes the component and the tweened number between from
 * and to to a Lua function.
 */
using UnityEngine;
using SLua;

[CustomLuaClass]
public class ValueAnimation : TTweenAnimation
{
    public string luaCmd = "";
    public Component component;

    public float from=0f;
	public float to=1f;

    private LuaFunction luaFunc;
	protected override void TweenPlayInterval(float value)
	{
        // Looked up once: the global get_tweenhelper_fn is called with luaCmd, and the function it
        // returns is cached for every later step.
        if (null == luaFunc) { 
            luaFunc = SLua.LuaState.main.getFunction("get_tweenhelper_fn");
            luaFunc = luaFunc.call(luaCmd) as LuaFunction;
        }
        luaFunc.call(component,(from+(to-from)*value));
	}

    public override void OnDestroy()
    {
        luaFunc = null;
    }
}
