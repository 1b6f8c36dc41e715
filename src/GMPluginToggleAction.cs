/*
 * Binds a Toggle to Lua as gm_plugin_toggle, running luaInit on enable and lua on each change.
 */
using UnityEngine;
using UnityEngine.UI;
using SLua;

public class GMPluginToggleAction : MonoBehaviour
{

    [TextArea(10, 50)]
    public string luaInit;
    [TextArea(10, 50)]
    public string lua;

    Toggle toggle;

    void Awake()
    {
        toggle = GetComponent<Toggle>();
        toggle.onValueChanged.AddListener(delegate (bool isOn) {
            // Assigns value in the gm_plugin module to the new state before lua runs, so the
            // script can read it.
            GMPlugin.instance.DoString("value=" + (isOn ? "true" : "false"));
            LuaState.main.setObject("gm_plugin_toggle", toggle);
            GMPlugin.instance.DoString(lua);
        });
    }
    void OnEnable()
    {
        if (LuaState.main != null)
        {
            LuaState.main.setObject("gm_plugin_toggle", toggle);
            GMPlugin.instance.DoString(luaInit);
        }
    }
}
