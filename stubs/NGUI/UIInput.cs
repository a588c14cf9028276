// Stand-in for the NGUI UI kit: UIInput, a text field whose value is what the player typed.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	[SerializeField] string mValue = "";

	public string value
	{
		get { return mValue; }
		set { mValue = value; }
	}
}
