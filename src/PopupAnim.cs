/*
 * On start, adds a scale-up from half size and a fade-in to this object, each lasting 0.3 seconds,
 * and plays both at once.
 */
using UnityEngine;

public class PopupAnim : MonoBehaviour
{
	void Start()
	{
		gameObject.AddComponent<CanvasGroup>();

		ScaleAnimation scale = gameObject.AddComponent<ScaleAnimation>();
		scale.isAutoPlay = true;
		scale.duration = 0.3f;
		scale.from = new Vector3(0.5f,0.5f,0.5f);
		scale.to = new Vector3(1f,1f,1f);
		scale.Play(0f);

		AlphaAnimation alpha = gameObject.AddComponent<AlphaAnimation>();
		alpha.isAutoPlay = true;
		alpha.duration = 0.3f;
		alpha.from = 0f;
		alpha.to = 1f;
		alpha.Play(0f);
	}
}
