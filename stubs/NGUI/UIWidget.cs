// Stand-in for the NGUI UI kit: UIWidget, a rectangle of the UI with a colour (alpha included), a
// drawing depth and a pixel size. The pivot is the widget's centre, so its local position is the
// middle of its rectangle.
using UnityEngine;

public class UIWidget : UIRect
{
	[SerializeField] Color mColor = Color.white;
	[SerializeField] int mDepth;
	[SerializeField] int mWidth = 100;
	[SerializeField] int mHeight = 100;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	/// <summary>
	/// The alpha of the widget's colour.
	/// </summary>
	public float alpha
	{
		get { return mColor.a; }
		set
		{
			Color c = mColor;
			c.a = value;
			mColor = c;
		}
	}

	/// <summary>
	/// Drawing order: higher depths are drawn over lower ones.
	/// </summary>
	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	/// <summary>
	/// Width and height in the widget's local space.
	/// </summary>
	public Vector2 localSize
	{
		get { return new Vector2(mWidth, mHeight); }
	}

	/// <summary>
	/// Places the widget's rectangle with its bottom-left corner at (x, y) in the parent's space
	/// and sizes it to whole pixels. This moves the widget: its position becomes the rectangle's centre.
	/// </summary>
	public void SetRect(float x, float y, float width, float height)
	{
		Transform t = transform;
		Vector3 p = t.localPosition;
		t.localPosition = new Vector3(x + width * 0.5f, y + height * 0.5f, p.z);
		mWidth = (int)System.Math.Floor(width + 0.5f);
		mHeight = (int)System.Math.Floor(height + 0.5f);
	}
}
