/*
 * Per-frame input snapshot: each Update clears directions and button flags, then invokes
 * InputComponentUpdateCallback so subscribers add fresh values.
 */
using UnityEngine;

public class InputStatus : MonoBehaviour
{
	public System.Action InputComponentUpdateCallback;
	public Vector3 _moveDirection;
	public Vector3 _fireDirection;
	public bool _itemButton1;
	public bool _itemButton2;
	public bool _itemButton3;
	public bool _itemButton4;
	public bool _skillButton1;
	public bool _skillButton2;

	void Update ()
	{
		ResetStatus ();
		// Throws if no subscriber is registered yet.
		InputComponentUpdateCallback ();
	}

	void ResetStatus()
	{
		_moveDirection = Vector3.zero;
		_fireDirection = Vector3.zero;

		_itemButton1 = false;
		_itemButton2 = false;
		_itemButton3 = false;
		_itemButton4 = false;
		_skillButton1 = false;
		_skillButton2 = false;
	}
}
