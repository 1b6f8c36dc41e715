/*
 * Shows "v" plus the app version, then AppConfig's third dot-separated version part, as in
 * v1.2(57).
 */
using UnityEngine;
using System;

public class ShowVersionText : MonoBehaviour
{
	public TText label;

	// Use this for initialization
	private void Start()
	{
		string text = "v" + Application.version;
		if (AppConfig.instance != null)
		{
			text += "(" + AppConfig.instance.version.Split('.')[2] + ")";
		}
		label.text = text;
	}
}
