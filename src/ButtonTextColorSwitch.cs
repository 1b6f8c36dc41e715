/*
 * Switches a TText's style through TTextStyleManager by integer style ids, following press,
 * release, exit and interactable changes of the TButton on the same object. A non-interactable
 * button always gets the disable id. When the button's warning state turns on, the warning id goes
 * to warningTarget and target stays at normal; with no warningTarget, the warning id goes to
 * target itself. When the warning turns off, warningTarget gets back the id saved in Awake, or
 * target gets its normal id.
 */
using UnityEngine;
using UnityEngine.EventSystems;

// warning只能切换一个文本框
[RequireComponent(typeof(TButton))]
public class ButtonTextColorSwitch : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler {

	public TText target;
    TText warningTarget;

    public int normal = 0;
	public int down = 0;
	public int disable = 0;

    int warning = 0;
    int warningTarget_oldid;
	TButton btn;

	void Awake()
	{
		btn = this.GetComponent<TButton>();

        if (warningTarget != null)
        {
            // Saved once so that the warning-off branch can restore warningTarget's original
            // style.
            warningTarget_oldid = warningTarget.fontStyleID;

        }
        SetColor(normal);
		btn.interactableChanged += (bool v)=>
		{
			if(v)
				SetColor(normal);
			else
			{
				SetColor(disable);
			}
		};

		btn.warningChanged += (bool v) =>
		{
            if (v)
            {
                if (warningTarget)
                {
                    TTextStyleManager.SetColor(warning, warningTarget);
                    SetColor(normal);
                }
                else
                {
                    SetColor(warning);
                }
                
            }
            else
            {
                if (warningTarget)
                {
                    TTextStyleManager.SetColor(warningTarget_oldid, warningTarget);
                    SetColor(normal);
                }
                else
                {
                    SetColor(normal);
                }
            }
		};
	}

	void SetColor(int c)
	{
		if(target!=null)
		{
			int styleId;
			if(btn.interactable)
			{
				styleId = c;
			}else
			{
				styleId = disable;
			}

			TTextStyleManager.SetColor(styleId,target);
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
