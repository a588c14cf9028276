/*
 * Feeds on-screen joystick directions into the sibling InputStatus. Start finds the scene's
 * joysticks and virtual buttons by object name, then subscribes a callback that InputStatus runs
 * every Update after zeroing its state. The callback adds the left stick to the move direction
 * while _left_Open is true, and the right stick to the fire direction.
 */
using UnityEngine;

public class InputJoystick : MonoBehaviour
{
	InputStatus _inputStatus;
	public Joystick _left;
	public Joystick _right;
	public VirtualButton _itemButton1;
	public VirtualButton _itemButton2;
	public VirtualButton _itemButton3;
	public VirtualButton _itemButton4;
	public VirtualButton _skillButton1;
	public VirtualButton _skillButton2;
	public bool _left_Open=true;
	public bool _right_Open=true;
	void Start ()
	{
		_inputStatus = GetComponent<InputStatus> ();
		// Must be registered before InputStatus.Update first invokes the callback, which it does
		// without a null check.
		_inputStatus.InputComponentUpdateCallback += OnInputStatusUpdate;

		Joystick[] joysticks = FindObjectsOfType<Joystick>();
		// Roles come from names containing "Left" or "Right"; with any count other than two, the
		// inspector-assigned sticks are kept.
		if (joysticks.Length != 2)
			Debug.LogError ("there is no 2 joysticks");
		else {
			if(joysticks[0].name.Contains("Left"))
				_left = joysticks[0];
			if(joysticks[0].name.Contains("Right"))
				_right = joysticks[0];
			
			if(joysticks[1].name.Contains("Left"))
				_left = joysticks[1];
			if(joysticks[1].name.Contains("Right"))
				_right = joysticks[1];
		}

		VirtualButton[] vbuttons = FindObjectsOfType<VirtualButton>();
		// Button fields are filled only when exactly six VirtualButtons exist; names matching none
		// of the six are ignored.
		if (vbuttons.Length != 6)
		{
		}
		else
		{
			foreach (VirtualButton vb in vbuttons)
			{
				if (vb.name == "ItemButton1")
				{
					_itemButton1 = vb;
				}
				else if (vb.name == "ItemButton2")
				{
					_itemButton2 = vb;
				}
				else if (vb.name == "ItemButton3")
				{
					_itemButton3 = vb;
				}
				else if (vb.name == "ItemButton4")
				{
					_itemButton4 = vb;
				}
				else if (vb.name == "SkillButton1")
				{
					_skillButton1 = vb;
				}
				else if (vb.name == "SkillButton2")
				{
					_skillButton2 = vb;
				}
			}
		}
	}

	void OnInputStatusUpdate ()
	{
		if(_left_Open)
			_inputStatus._moveDirection += _left._direction;

		_inputStatus._fireDirection += _right._direction;
	}
}
