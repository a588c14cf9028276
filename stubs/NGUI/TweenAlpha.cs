// Stand-in for the NGUI UI kit: TweenAlpha, tweening the alpha of the widget on its object, or of
// its renderer's material colour when the object has no widget.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	protected override void OnUpdate(float factor)
	{
		float a = from * (1f - factor) + to * factor;

		UIWidget widget = GetComponent<UIWidget>();
		if (widget != null)
		{
			widget.alpha = a;
			return;
		}

		Renderer r = GetComponent<Renderer>();
		if (r != null)
		{
			Material m = r.material;
			Color c = m.color;
			c.a = a;
			m.color = c;
		}
	}
}
