using UnityEngine;
using UnityEngine.UI;
using SLua;

public class GMPluginToggleAction : MonoBehaviour
{

    [TextArea(10, 50)]
    public string luaInit;
    [TextArea(10, 50)]
    public string lua;

    Toggle t;

    void Awake()
    {
        t = GetComponent<Toggle>();
        t.onValueChanged.AddListener(delegate (bool v) {
            GMPlugin.instance.DoString("value=" + (v ? "true" : "false"));
            LuaState.main.setObject("gm_plugin_toggle", t);
            GMPlugin.instance.DoString(lua);
        });
    }
    void OnEnable()
    {
        if (LuaState.main != null)
        {
            LuaState.main.setObject("gm_plugin_toggle", t);
            GMPlugin.instance.DoString(luaInit);
        }
    }
}
