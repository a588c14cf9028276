using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Switches the battle HUD into the result layout and back: Result hides the HUD objects listed in
/// SpereToXY_HUD (those that are showing), ResultBack shows again the ones it hid (survival goes on
/// after its settlement).
/// </summary>
public class SpereToXY : MonoBehaviour {
	public static SpereToXY Instance;

	public GameObject[] SpereToXY_HUD = new GameObject[0];

	private List<GameObject> STX_Hidden = new List<GameObject>();

	void Awake()
	{
		Instance = this;
	}

	public void Result()
	{
		foreach (GameObject go in SpereToXY_HUD)
		{
			if (go != null && go.activeSelf)
			{
				go.SetActive(false);
				STX_Hidden.Add(go);
			}
		}
	}

	public void ResultBack()
	{
		foreach (GameObject go in STX_Hidden)
		{
			if (go != null)
			{
				go.SetActive(true);
			}
		}
		STX_Hidden.Clear();
	}
}
