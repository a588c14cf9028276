/*
 * Turns tank_yg's offset from the rest point yg1_0 into a world direction via the camera's
 * rotation.
 */
using UnityEngine;

public class Joystick : MonoBehaviour
{
	public Camera _scenenCamera;
	public Vector3 _direction;

	public Transform tank_yg;
	public Vector2 uiDelta;
	public Vector2 yg1_0 = new Vector2 (0.17f, 0.25f);
	
	void Start () {
		if (_scenenCamera == null)
			_scenenCamera = Camera.main;
	}

	void Update ()
	{

		uiDelta= new Vector2 (tank_yg.position.x - yg1_0.x, tank_yg.position.y - yg1_0.y);
		_direction =_scenenCamera.transform.TransformDirection( new Vector3(uiDelta.x, uiDelta.y, 0.0f));
		// Flattening keeps it horizontal; a knob at (0.27, 0.25) gives local (0.1, 0, 0) before
		// rotation.
		_direction.y = 0;
	}
}
