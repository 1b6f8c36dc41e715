/*
 * Runs this button's inspector-set Lua snippet through the shared GMPlugin instance on each click.
 */
using UnityEngine;
using UnityEngine.UI;
using SLua;

public class GMPluginBtnAction : MonoBehaviour
{
    [TextArea(40, 40)]
    public string lua;
    void Start()
    {
        var btn = GetComponent<Button>();//获取button组件
        btn.onClick.AddListener(delegate () {
            GMPlugin.instance.DoString(lua);
        });
	}
}
