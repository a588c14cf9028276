// Stand-in for the NGUI UI kit: UIBasicSprite, the shared part of image widgets (sprites and
// textures): mirroring and the filled fraction used by cooldown and loading bars.
using UnityEngine;

public abstract class UIBasicSprite : UIWidget
{
	public enum Flip
	{
		Nothing,
		Horizontally,
		Vertically,
	}

	[SerializeField] Flip mFlip = Flip.Nothing;
	[SerializeField] float mFillAmount = 1f;

	public Flip flip
	{
		get { return mFlip; }
		set { mFlip = value; }
	}

	/// <summary>
	/// Shown fraction of the image, kept within 0..1.
	/// </summary>
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = value < 0f ? 0f : (value > 1f ? 1f : value); }
	}
}
