// Stand-in for the NGUI UI kit: TweenAlpha, tweening the alpha of the widget on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		GetComponent<UIWidget>().alpha = from * (1f - factor) + to * factor;
	}
}
