/*
 * Switches a tab button between its selected and unselected looks: it toggles the two state
 * objects, applies the matching style and color ids through the text style manager, and moves the
 * label vertically.
 */
using UnityEngine;

public class TabBtn : MonoBehaviour {
	public GameObject   selectState;  
	public GameObject   unSelectState;
	public TText targetText;      
	public int          selectStyle;
	public int          unSelectStyle;
	public int          selectColor;
	public int          unSelectColor;
	public int          selectOffsetY;
	public int			unSelectOffsetY = -7;

	public void SetSelect (bool is_on)
	{
		selectState.SetActive (is_on);
		unSelectState.SetActive (!is_on);
		// A selected tab cannot be clicked again; this needs a TButton on the same object.
		transform.GetComponent<TButton> ().enabled = (!is_on);
		SetStyle (is_on ? selectStyle : unSelectStyle);
		SetColor (is_on ? selectColor : unSelectColor);
		if (targetText != null) {
			// X and Z are reset to 0, so only the vertical offset is kept.
			targetText.gameObject.transform.localPosition = new Vector3(0, is_on?selectOffsetY : unSelectOffsetY, 0);
		}
	}

	void SetStyle (int style)
	{
		if (targetText != null) {
			TTextStyleManager.SetStyle (style, targetText);
		}
	}

	void SetColor (int color)
	{
		if (targetText != null) {
			TTextStyleManager.SetColor (color, targetText);
		}
	}
}
