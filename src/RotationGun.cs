using UnityEngine;

public class RotationGun : MonoBehaviour {
	public Transform pos1;
	public Transform pos2;

	// Use this for initialization
	void Start () {

				// First volley after 1 second, then one every 3 seconds for as long as the object
				// is active.
				InvokeRepeating ("shoot", 1.0f, 3.0f);

		}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Both muzzles fire together, each with its own position and rotation.
	/// </summary>
	void shoot()
	{
				Instantiate (TX_Manage.Instance.TX_Tank_Fire, pos1.position, pos1.rotation);
				Instantiate (TX_Manage.Instance.TX_Tank_Fire, pos2.position, pos2.rotation);
		}
}
