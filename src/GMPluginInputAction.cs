using UnityEngine;
using UnityEngine.UI;
using SLua;

public class GMPluginInputAction : MonoBehaviour
{

    [TextArea(10, 50)]
    public string luaInit;
    [TextArea(10, 50)]
    public string lua;

    InputField t;

    void Awake()
    {
        t = GetComponent<InputField>();
        t.onValueChanged.AddListener(delegate (string v) {
            LuaState.main.setObject("gm_plugin_input_herolv", t);
            GMPlugin.instance.DoString(lua);
        });
    }
    void OnEnable()
    {
        if (LuaState.main != null)
        {
            LuaState.main.setObject("gm_plugin_input_herolv", t);
            GMPlugin.instance.DoString(luaInit);
        }
    }
}
