/*
 * Animates a gun emplacement with two timers. One swings Build32_1's yaw up to 15 degrees either
 * side of Build32_0's. The other pulls the barrel back, spawns muzzle effects once per cycle, then
 * eases it forward. Pause lengths are randomized once in Start.
 */
using UnityEngine;

public class Build32 : MonoBehaviour
{
	//炮塔
	public Transform Build32_0;
	//底座
	public Transform Build32_1;
	//炮塔
	public Transform Build32_2;
	//炮筒
	public Transform Build32_2_1;
	public Transform Build32_2_2;
	public Transform ps1;
	public float Build32_0_Y;
	public float Build32_1_Y;
	//踏车转动角度
	public float x1;
	//炮车后退距离
	public float x2;

	private float time1 = 0;
	private float time2 = 0;
	private bool fire;
	private float x00;
	private float x01;
	private float x02;

	void Start ()
	{
		// This is the integer overload, so x00 and x01 are whole numbers from 0 to 4 and x02 is 0.
		x00 = Random.Range (0, 5);
		x01 = Random.Range (0, 5);
		x02 = Random.Range (0, 1);
	}

	void Update ()
	{
		
		time1 += Time.deltaTime;
		// Sweep: up at 25°/s for 1 s, down for 2 s, then up again until 4+x00 s, after which the
		// timer restarts. x1 itself is not reset, so each cycle starts from where the last one
		// ended.
		if (time1 <= 1) {
			x1 = Mathf.Min (15f, x1 + 25f * Time.deltaTime);
		} else {
			if (time1 <= 3) {
				x1 = Mathf.Max (-15f, x1 - 25f * Time.deltaTime);
			} else {
				if (time1 <= 4 + x00) {
					x1 = Mathf.Min (15f, x1 + 25f * Time.deltaTime);
				} else {
					time1 = 0;
				}
			}
		}
		Build32_1.eulerAngles = new Vector3 (0, Build32_0.eulerAngles.y + x1, 0);
		time2 += Time.deltaTime;
		if (time2 <= 3 + x01) {
		} else {
			// Recoil moves at 10 units/s for 0.1 s, reaching the -0.5 cap. The fire flag stops a
			// second spawn in the same cycle.
			if (time2 <= 3.1f + x01) {
				x2 = Mathf.Max (-0.5f, x2 - 10f * Time.deltaTime);
				if (!fire) {
					fire = true;
					if (!name.Contains ("Build33")) {
						Instantiate (TX_Manage.Instance.TX_Tank_Fire, Build32_2_1.position, Build32_2_1.rotation);
						Instantiate (TX_Manage.Instance.TX_Tank_Fire, Build32_2_2.position, Build32_2_2.rotation);
					} else {
						Instantiate (TX_Manage.Instance.gunShot, Build32_2_1.position, Build32_2_1.rotation);
						Instantiate (TX_Manage.Instance.gunShot, Build32_2_2.position, Build32_2_2.rotation);
					}

				}
			} else {
				// The return runs at 1 unit/s for 0.4 s, so x2 comes back only to about -0.1
				// before the next pause.
				if (time2 <= 3.5 + x01 + x02) {
					x2 = Mathf.Min (0, x2 + 1f * Time.deltaTime);
				} else {
					time2 = 0;
					fire = false;
				}
			}
		}
		// Names containing "33" keep a fixed barrel position and show no recoil.
		if (name.Contains ("33")) {
			Build32_2.transform.localPosition = new Vector3 (0.001f, 0.1175f, -0.015f);
		} else {
			Build32_2.transform.localPosition = new Vector3 (0, 0, x2);
		}
		Build32_0_Y = Build32_0.eulerAngles.y;
		Build32_1_Y = Build32_1.eulerAngles.y;
	}

	
}
