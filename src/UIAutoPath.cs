/*
 * Moves its object under a layer transform looked up from UIAutoRoot each time it is enabled,
 * keeping that layer's children ordered by uiLayer. If UIAutoRoot has no instance yet, it retries
 * via Invoke after 0.1 seconds until one exists. UIAdjust holds a pair of transforms.
 */
using UnityEngine;
using SLua;

[ExecuteInEditMode]
[CustomLuaClass]
public class UIAutoPath : MonoBehaviour
{
    public string uiRoot = "BasicUI";
    public float uiLayer = 100;

    private bool _bSet = false;
    public bool bSet { get { return this._bSet; } set { this._bSet = value; } }

    public void SetParent()
    {
        if (UIAutoRoot.instance)
        {
            Transform target = UIAutoRoot.instance.GetLayerById(this);
            if (target)
            {
                // Counts other UIAutoPath children up to the first one with a higher uiLayer, so
                // equal layers go after existing ones. Children at 50, 100 and 200 with this at
                // 100 give index 2.
                int siblingIndex = 0;
                for(int i = 0; i < target.childCount; i++)
                {
                    UIAutoPath path = target.GetChild(i).GetComponent<UIAutoPath>();
                    if(path != null )
                    {
                        if (uiLayer < path.uiLayer)
                            break;
                        else if (path != this)
                            siblingIndex++;
                    }
                }
                // Passing false keeps the local position, rotation and scale under the new parent.
                transform.SetParent(target,false);
                transform.SetSiblingIndex(siblingIndex);
                this.bSet = true;
            }
            else
                Debug.LogWarningFormat("UIAutoPath.Layer {0} is null", this.uiRoot);
        }
        else
        {
            Debug.LogWarning("UIAutoPath.instance is null");
            this.Invoke("SetParent", 0.1f);
        }
    }

    void OnEnable()
    {
        this.SetParent();
    }
}

public class UIAdjust
{
    private Transform _path;
    private Transform _adjust;
    public Transform Path { get { return this._path; } set { this._path = value; } }
    public Transform Adjust { get { return this._adjust; } set { this._adjust = value; } }
}
