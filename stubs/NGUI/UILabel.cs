// Stand-in for the NGUI UI kit: UILabel, a text widget. The text is kept as given, colour markup
// such as "[FF9911]..[-]" included.
using UnityEngine;

public class UILabel : UIWidget
{
	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] Color mEffectColor = Color.black;

	public string text
	{
		get { return mText; }
		set { mText = value; }
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = value; }
	}

	/// <summary>
	/// Colour of the label's shadow or outline.
	/// </summary>
	public Color effectColor
	{
		get { return mEffectColor; }
		set { mEffectColor = value; }
	}
}
