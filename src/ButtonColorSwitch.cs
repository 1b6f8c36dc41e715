/*
 * Tints a target Graphic to follow the TButton on the same object: the down colour on press,
 * normal on release or exit, and the disable colour while the button is not interactable. Every
 * change goes through SetColor.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(TButton))]
public class ButtonColorSwitch : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler {

    public UnityEngine.UI.Graphic target;

    public Color normal;
    public Color down = Color.white;
    public Color disable = Color.white;

    TButton btn;

    void Awake()
    {
        btn = this.GetComponent<TButton>();

        SetColor(normal);

        btn.interactableChanged += (bool v) =>
        {
            if (v)
                SetColor(normal);
            else
            {
                SetColor(disable);
            }
        };
    }

    void SetColor(Color c)
    {
        if (target != null)
        {
            // Checking interactable here means a press on a disabled button cannot replace the
            // disable colour, whatever colour is passed in.
            if (btn.interactable)
            {
                target.color = c;
            }
            else
            {
                target.color = disable;
            }
        }
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        SetColor(down);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        SetColor(normal);
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        SetColor(normal);
    }

    void OnEnable()
    {
        SetColor(normal);
    }
}
