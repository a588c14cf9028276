// Stand-in for the NGUI UI kit: UIRect, the base of every widget. The game only sets the absolute
// pixel offset of a widget's right anchor (loading bar, boss health bar), so an anchor point holds
// that offset.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	/// <summary>
	/// One side of a widget's anchoring; absolute is the offset in pixels from the anchor's target.
	/// </summary>
	[System.Serializable]
	public class AnchorPoint
	{
		public int absolute;
	}

	public AnchorPoint rightAnchor = new AnchorPoint();
}
