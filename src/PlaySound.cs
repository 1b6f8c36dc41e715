/*
 * Plays a named sound effect through AudioManager at the set volume when the element is enabled,
 * disabled, pressed or clicked, as chosen by trigger. On click, a button that is not interactable
 * plays audioClipDisabled instead, if one is set. Pointer down and click events are also forwarded
 * to the nearest handler in the ancestors. This forwarding happens only when this object has no
 * other click handler of its own.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using SLua;
[CustomLuaClass]
public class PlaySound : MonoBehaviour, IPointerClickHandler, IPointerDownHandler
{
    public enum Trigger
    {
        OnClick,
        OnEnable,
        OnDisable,
        OnDown,
    }
    public Trigger trigger;
    public string audioClipFilter = "";
    public string audioClip = "sd_btn_common_small";
    public string audioClipDisabledFilter = "";
    public string audioClipDisabled = "";

    [Range(0f, 1f)]
    public float volume = 1f;
    Button btn;
    bool shouldDispatch = true;

    void Awake()
    {
        btn = GetComponent<Button>();
        // This component counts as one handler, so a count above one means another click handler
        // exists on the object, and forwarding to parents is turned off.
        if (gameObject.GetComponents<IPointerClickHandler>().Length > 1)
        {
            shouldDispatch = false;
        }
    }

    void PlayEffect(string clipname)
    {
        AudioManager.instance.PlayEffect(clipname, volume, 1);    
    }
    void OnEnable()
    {
        if (trigger == Trigger.OnEnable && AudioManager.instance)
        {
            PlayEffect(audioClip);
        }
    }

    void OnDisable()
    {
        if (trigger == Trigger.OnDisable && AudioManager.instance)
        {
            PlayEffect(audioClip);
        }
    }

    public void Play()
    {
        if (AudioManager.instance)
        {
            PlayEffect(audioClip);
        }
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (Trigger.OnClick == trigger && AudioManager.instance)
        {
            if (null != btn && !string.IsNullOrEmpty(audioClipDisabled) && !btn.interactable)
            {
                PlayEffect(audioClipDisabled);//禁用状态下播另外的音效
            }
            else
            {
                PlayEffect(audioClip);
            }
        }
        if (transform.parent != null && shouldDispatch)
        {
            //有些情况下按钮可能在PP下， 那PP最好不只一个IPointerClickHandler监听，否则比如tween播放会影响外层的transform无法触发点击事件
            var pointerclick = transform.parent.GetComponentInParent<IPointerClickHandler>();
            if (pointerclick != null)
            {
                pointerclick.OnPointerClick(eventData);
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (Trigger.OnDown == trigger && AudioManager.instance)
        {
            PlayEffect(audioClip);
        }
        if (transform.parent != null && shouldDispatch)
        {
            var parentDown = transform.parent.GetComponentInParent<IPointerDownHandler>();
            if (parentDown != null)
            {
                parentDown.OnPointerDown(eventData);
            }
        }

    }
}
