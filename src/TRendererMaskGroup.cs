/*
 * On its first Awake, adds a TRendererMaskItem to every Renderer under this object, inactive ones
 * included, skipping objects that already have one.
 */
using UnityEngine;
using UnityEngine.UI;

public class TRendererMaskGroup : MonoBehaviour
{
    /// <summary>
    /// Serialized though hidden, so a saved true value also skips the scan.
    /// </summary>
    [HideInInspector]
    public bool isInit = false;
    void Awake()
    {
        if (!isInit)
        {
            isInit = true;
            var renders = GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < renders.Length; i++)
            {
                if (renders[i].gameObject.GetComponent<TRendererMaskItem>() == null)
                {
                    renders[i].gameObject.AddComponent<TRendererMaskItem>();
                }
            }
        }
    }
}
