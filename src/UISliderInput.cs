/*
 * Keeps an integer value clamped to a min–max range and mirrors it on a Slider and two step
 * buttons. Every write to value clamps it, pushes the range and value to the slider in Refresh,
 * and calls funcValueChanged unless SetValue has locked it. Slider drags and button clicks come
 * back in through the value setter.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using SLua;

[CustomLuaClass]
public class UISliderInput : MonoBehaviour
{
	private bool mIsLock = false;
	public Slider slider;

	public Button moreButton;
	public Button lessButton;
	
	public int addValue = 0;
	public int subValue = 0;
	
	public Action<int> funcValueChanged = null;

	private int mMinValue = 0;
	private int mMaxValue = 1;
	private int mValue = 0;

	public int minValue
	{
		get
		{
			return mMinValue;
		}
		set
		{
			mMinValue = value;
			// Raising the minimum re-clamps the current value at once, so value 3 becomes 5 when
			// minValue is set to 5.
			this.value = Mathf.Clamp(mValue, value, maxValue);
		}
	}

	public int maxValue
	{
		get
		{
			return mMaxValue;
		}
		set
		{
			mMaxValue = value;
			this.value = Mathf.Clamp(mValue, minValue, value);
		}
	}

	public int value
	{
		get
		{
			return mValue;
		}
		set
		{
			mValue = Mathf.Clamp(value, minValue, maxValue);
			Refresh();
		}
	}

	public void SetRange( int nMinValue, int nMaxValue )
	{
		minValue = nMinValue;
		maxValue = nMaxValue;
		
		Refresh();
	}

	void Awake()
	{
		if (slider == null)
		{
			Debug.LogError("You must set Slider refer object into script!");
			return;
		}
		
		slider.wholeNumbers = true;
		RegisterEvents();
	}

	void OnDestroy()
	{
		if (slider != null)
		{
			slider.onValueChanged.RemoveAllListeners();
		}

		if( moreButton != null )
		{
			moreButton.onClick.RemoveAllListeners();
		}

		if( lessButton != null )
		{
			lessButton.onClick.RemoveAllListeners();
		}

		funcValueChanged = null;
	}

	void RegisterEvents()
	{
		// Existing listeners are removed first, so registering again does not add a second
		// handler.
		slider.onValueChanged.RemoveAllListeners();
		slider.onValueChanged.AddListener(OnSliderValueChanged);
		
		if(null != moreButton)
		{
			moreButton.onClick.RemoveAllListeners();
			moreButton.onClick.AddListener(OnAddValue);
		}
		
		if (null != lessButton)
		{
			lessButton.onClick.RemoveAllListeners();
			lessButton.onClick.AddListener(OnSubValue);
		}
	}

	void OnEndEdit(string rNewText)
	{
		if (string.IsNullOrEmpty(rNewText))
		{
			return;
		}

		int result = 0;
		if (!int.TryParse(rNewText, out result))
		{
			return;
		}

		value = Mathf.RoundToInt(result);
	}
	
	void OnSliderValueChanged(float fNewValue)
	{
		value = Mathf.RoundToInt(fNewValue);
	}
	
	void OnAddValue()
	{
		// Steps clamp like any write, so value 8 with maxValue 10 and addValue 5 ends at 10.
		value += addValue;
	}
	
	void OnSubValue()
	{
		value -= subValue;
	}
	
	public void Refresh()
	{
		if (slider != null)
		{
			slider.minValue = minValue;
			slider.maxValue = maxValue;
			slider.value = value;
		}

		if (null != funcValueChanged && !mIsLock)
		{
			funcValueChanged(value);
		}
	}

	public void SetValue(int v)
	{
		// The lock silences funcValueChanged for this write, including any re-entry through the
		// slider's own change event during Refresh.
		mIsLock = true;
		value = v;
		mIsLock = false;
	}
}
