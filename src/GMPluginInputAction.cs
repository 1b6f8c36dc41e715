/*
 * Binds an InputField to Lua as gm_plugin_input_herolv, running luaInit on enable when a Lua state
 * exists, and lua on each text change.
 */
using UnityEngine;
using UnityEngine.UI;
using SLua;

public class GMPluginInputAction : MonoBehaviour
{

    [TextArea(10, 50)]
    public string luaInit;
    [TextArea(10, 50)]
    public string lua;

    InputField input;

    void Awake()
    {
        // Fetched in Awake so that OnEnable, which runs afterwards, already has the field.
        input = GetComponent<InputField>();
        input.onValueChanged.AddListener(delegate (string v) {
            LuaState.main.setObject("gm_plugin_input_herolv", input);
            GMPlugin.instance.DoString(lua);
        });
    }
    void OnEnable()
    {
        if (LuaState.main != null)
        {
            LuaState.main.setObject("gm_plugin_input_herolv", input);
            GMPlugin.instance.DoString(luaInit);
        }
    }
}
