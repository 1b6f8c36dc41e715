/*
 * On Awake, reads the device type from the Lua global user_equip_type once and keeps it in the
 * static equip, which all instances share. It then picks the first config whose equipName matches
 * and runs that config's luacmd in Lua against target, or against this GameObject when target is
 * unset. A device type of iphoneX also locks the screen to landscape left.
 */
using UnityEngine;
using SLua;

public class FringeAjust : MonoBehaviour {

    [System.Serializable]
    public class FringeConfig
    {
        [Tooltip("equal to core/user_fringe_equip.lua device define")]
        public string equipName;
        public string luacmd;
    }

    [Tooltip("Keep it null will control gameObject itself!")]
    public Component target;

    public FringeConfig[] configs;

    /// <summary>
    /// {0} is pasted right after arg, so luacmd continues the expression: ":SetActive(false)"
    /// becomes arg:SetActive(false).
    /// </summary>
    public readonly static string luaactionPre = @"
        local function action_ajust(arg) 
            arg{0} 
        end
        return action_ajust";

    public static string equip;
	// Use this for initialization
	void Awake () {
        // With no configs, Awake returns before equip is read.
        if (configs == null || configs.Length == 0)
        {
            return;
        }
        if (string.IsNullOrEmpty(equip))
        {
            equip = (string)SLua.LuaState.main["user_equip_type"];
        }
        if (!string.IsNullOrEmpty(equip))
        {
            DoAdjust();

            if (equip.Equals("iphoneX"))
            {
                Screen.orientation = ScreenOrientation.LandscapeLeft;
            }
        }
	}

    void DoAdjust()
    {
        FringeConfig config = null;
        for (int i = 0, imax = configs.Length; i < imax; i++)
        {
            if (configs[i].equipName == equip)
            {
                config = configs[i];
                break;
            }
        }
        if (config != null)
        {
            var luaAction = (LuaFunction)LuaState.main.doString(string.Format(luaactionPre, config.luacmd));
            if (null != luaAction)
            {
                Object actionTarget = target;
                if (null == actionTarget)
                    actionTarget = gameObject;
                luaAction.call(actionTarget);
            }
        }
    }
}
