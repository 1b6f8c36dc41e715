/*
 * Swaps a TImage's sprite to follow the TButton on the same object: down on press, normal on
 * release or exit, and disable while the button is not interactable. Awake falls back to normal
 * for any missing down or disable sprite.
 */
using UnityEngine;
using UnityEngine.EventSystems;

[RequireComponent(typeof(TButton))]
public class ButtonImageSwitch : MonoBehaviour, IPointerDownHandler, IPointerUpHandler,IPointerExitHandler {

	public TImage image;

	public Sprite normal;
	public Sprite down;
	public Sprite disable;

	TButton btn;

	void Awake()
	{
		btn = this.GetComponent<TButton>();

		if(down == null)
			down = normal;

		if(disable == null)
			disable = normal;

		SetSprite(normal);

		btn.interactableChanged += (bool v)=>
		{
			if(v)
				SetSprite(normal);
			else
			{
				SetSprite(disable);
			}
		};
	}

	void SetSprite(Sprite s)
	{
		if(image != null)
		{
			if(btn.interactable)
			{
				// A null sprite leaves the current one in place rather than clearing it.
				if(s != null)
					image.SetSprite(s);
			}else
			{
				if(disable!= null)
					image.SetSprite(disable);
			}
		}
	}

	public void OnPointerDown (PointerEventData eventData)
	{
		SetSprite(down);
	}

	public void OnPointerUp(PointerEventData eventData)
	{
		SetSprite(normal);
	}

	public void OnPointerExit(PointerEventData eventData)
	{
		SetSprite(normal);
	}

	void OnEnable()
	{
		SetSprite(normal);
	}
}
