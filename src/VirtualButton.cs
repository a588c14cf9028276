/*
 * An NGUI click sets IsClicked; Update clears it once it has stayed set longer than _interval
 * seconds.
 */
using UnityEngine;

public class VirtualButton : MonoBehaviour
{
	public bool IsClicked;
	float _elapsedTime;
	public float _interval = 0.2f;

	void Start ()
	{
		UIEventListener.Get(gameObject).onClick = (GameObject go) => {
			IsClicked = true;
		};
	}

	void Update ()
	{
		if (IsClicked)
		{
			_elapsedTime += Time.deltaTime;
			if (_elapsedTime > _interval)
			{
				_elapsedTime = 0.0f;
				IsClicked = false;
			}
		}
	}
}
