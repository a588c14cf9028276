// Stand-in for the NGUI UI kit: UIEventListener, which turns the "OnClick" message NGUI's UI camera
// sends to a clicked object into a call of the delegate the game assigned.
using UnityEngine;

public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	// Not copied by Instantiate, as Unity does not serialise delegates.
	[System.NonSerialized] public VoidDelegate onClick;

	/// <summary>
	/// The listener of the object, added on first use.
	/// </summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}
}
