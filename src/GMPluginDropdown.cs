/*
 * Binds a Dropdown to Lua as gm_plugin_dropdown, running luaInit on enable and lua on each value
 * change.
 */
using UnityEngine;
using UnityEngine.UI;
using SLua;

public class GMPluginDropdown : MonoBehaviour
{
    [TextArea(10, 50)]
    public string luaInit;
    [TextArea(10, 50)]
    public string lua;

    Dropdown dropdown;

    void Start()
    {
        dropdown.onValueChanged.AddListener(delegate (int v) {
            LuaState.main.setObject("gm_plugin_dropdown", dropdown);
            GMPlugin.instance.DoString(lua);
        });
	}

    void OnEnable()
    {
        // Fetched here because OnEnable runs before Start, which adds the listener.
        dropdown = GetComponent<Dropdown>();
        if (LuaState.main != null)
        {
            LuaState.main.setObject("gm_plugin_dropdown", dropdown);
            GMPlugin.instance.DoString(luaInit);
        }
    }
}
