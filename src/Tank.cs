/*
 * Runs one tank from model setup through driving, firing, taking hits and pickups, to death and
 * respawn. Start caches the transform and Tank_Start sets the fire timings. MX_Start then builds
 * the hull and turret from a prefab; every later step moves, recoils or recolours those two
 * transforms. Update drives UpdateMove every frame, which counts down the shared timers (fire
 * cooldown, shield, speed-up, fire-up, stall) and either steers the tank or, once Dead_Boom sets
 * Tank_Dead_Boom_0, animates the wreck. Hits arrive through OnTriggerEnter into Tank_Hurt. Dead
 * and Tank_AI_Dead lead to Tank_AI_HF, which either destroys the tank or resets it through
 * resetEnemy.
 */
using System;
using System.Collections;
using UnityEngine;

public class Tank : MonoBehaviour
{
	private void Start()
	{
		// MX_Start, UpdateMove and the trigger handlers all read this_transform, so it has to be
		// set before any of them run.
		this.this_transform = base.transform;
	}

	public void Tank_Start()
	{
		// Bullet_Out is the ricochet chance that OnTriggerEnter compares a 0–1 roll against, so
		// 0.1 gives about one deflection in ten hits.
		this.Bullet_Out = 0.1f;
		this.tank_firetime_0 = 1.6f;
		// 0.8 × 1.6 = 1.28 s, the same value Fire sets for a kind 0 shot, so fire_time_max starts
		// out matching the default cooldown.
		this.fire_time_max = 0.8f * this.tank_firetime_0;
		this.tank_foot.startColor = new Color(0.1f, 0.1f, 0.1f);
	}

	/// <summary>
	/// Destroys the current hull and turret objects before building a new pair, so that two models
	/// never sit on the same tank.
	/// </summary>
	public void MX_ReStart(int x)
	{
		if (this.tank_mx_S != null)
		{
			UnityEngine.Object.Destroy(this.tank_mx_S.gameObject);
		}
		if (this.tank_mx_T != null)
		{
			UnityEngine.Object.Destroy(this.tank_mx_T.gameObject);
		}
		this.MX_Start(x);
	}

	public void MX_Start(int x)
	{
		World_UI.Instance.Born_TankName(base.transform.GetComponent<Tank>());
		// num is the child index of the hull under the model's first child: 0 for most models and
		// 1 for model 100.
		int num = 0;
		if (x <= 20)
		{
			// Values up to 20 are also used as an index into the saved player tank levels before
			// they are remapped below.
			this.playerTankLV = Main.Instance.Main_Gamedata.gameData.Player_Tank_Level[x];
		}
		// Values from 10000 to 19999 are fixed emplacements. 10001, 10002 and 10005 map to prefabs
		// 100, 101 and 105; any other value in that range keeps its number, so 10003 loads
		// "Tank/Tank10003". All of them are frozen in place, flagged Tank_PaoTa and given zero top
		// speed.
		if (x >= 10000 && x < 20000)
		{
			if (x == 10001)
			{
				x = 100;
			}
			else if (x == 10002)
			{
				x = 101;
				this.Cannot_Fire = true;
				this.this_transform.eulerAngles = new Vector3(0f, (float)UnityEngine.Random.Range(0, 360), 0f);
			}
			else if (x == 10005)
			{
				x = 105;
				this.Cannot_Fire = true;
				this.this_transform.eulerAngles = new Vector3(0f, (float)UnityEngine.Random.Range(0, 360), 0f);
			}
			this.this_transform.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
			this.Tank_PaoTa = true;
			this.tank_movespeed_0 = 0f;
		}
		else if (x != 71)
		{
			// Other values, except 71 which loads its prefab directly, are looked up in the game
			// dictionary to find the prefab number.
			x = GameDictionary.Instance.GD_GD_A0[x].PlayerTankData_ID;
		}
		if (x == 100)
		{
			num = 1;
		}
		if (this.Tank_Boss)
		{
			this.this_transform.GetComponent<Rigidbody>().mass = 10000f;
		}
		// Prefab numbers below 10 are zero-padded: 5 loads "Tank/Tank05", and 12 loads
		// "Tank/Tank12".
		if (x < 10)
		{
			this.tank_mx0 = Resources.Load("Tank/Tank0" + x) as GameObject;
		}
		else
		{
			this.tank_mx0 = Resources.Load("Tank/Tank" + x) as GameObject;
		}
		this.tank_mx = (UnityEngine.Object.Instantiate(this.tank_mx0, this.this_transform.position, this.this_transform.rotation) as GameObject);
		this.tank_mx_T = this.tank_mx.transform.GetChild(0).transform;
		// Uses the hull's local offset inside the prefab to place tank_PT, lifted 2.4 units, so
		// that the turret pivot sits above the hull.
		this.tank_mx_Locpos = this.tank_mx.transform.GetChild(0).transform.GetChild(num).transform.localPosition;
		this.tank_PT.transform.localPosition = new Vector3(this.tank_mx_Locpos.x, this.tank_mx_Locpos.y + 2.4f, this.tank_mx_Locpos.z);
		// The turret root is moved under tank_PT before the rest of the instance is destroyed.
		// Destroy takes effect later, so the hull is also moved out (further down) before the
		// leftover object goes.
		this.tank_mx.transform.GetChild(0).transform.parent = this.tank_PT.transform;
		UnityEngine.Object.Destroy(this.tank_mx.gameObject);
		this.tank_mx_T.localPosition = new Vector3(0f, 0f, 0f);
		// The turret model is yawed 180° relative to tank_PT, so it faces the same way as the
		// pivot that UpdateMove rotates.
		this.tank_mx_T.eulerAngles = new Vector3(0f, this.tank_PT.eulerAngles.y + 180f, 0f);
		this.tank_mx_S = this.tank_mx_T.transform.GetChild(num).transform;
		if (this.Tank_Boss)
		{
			this.tank_mx_T.localScale += new Vector3(0.3f, 0.3f, 0.3f);
			this.tank_mx_T.localPosition = new Vector3(0f, 1.1f, 0f);
			this.tank_foot.transform.localPosition = new Vector3(0f, 8.2f, 0f);
			this.tank_foot.transform.localScale = new Vector3(13f, 16f, 16f);
		}
		// From here on the hull is a child of the tank root and the turret is a child of tank_PT,
		// so the body and the turret can turn on their own.
		this.tank_mx_T.transform.GetChild(num).transform.parent = this.this_transform;
		this.tank_mx_S.eulerAngles = new Vector3(0f, this.this_transform.eulerAngles.y, 0f);
		// The hull collider is made 1.5 times taller and its centre is raised the same way. For
		// example, a size y of 0.4 becomes 0.6 and a centre y of 0.2 becomes 0.3.
		this.tank_mx_S.transform.GetComponent<BoxCollider>().size = new Vector3(this.tank_mx_S.transform.GetComponent<BoxCollider>().size.x, this.tank_mx_S.transform.GetComponent<BoxCollider>().size.y * 1.5f, this.tank_mx_S.transform.GetComponent<BoxCollider>().size.z);
		this.tank_mx_S.transform.GetComponent<BoxCollider>().center = new Vector3(this.tank_mx_S.transform.GetComponent<BoxCollider>().center.x, this.tank_mx_S.transform.GetComponent<BoxCollider>().center.y * 1.5f, this.tank_mx_S.transform.GetComponent<BoxCollider>().center.z);
		// The hull collider takes the root's tag, so hits on it are recognised the same way as
		// hits on the tank.
		this.tank_mx_S.transform.tag = this.this_transform.tag;
		this.box_z1 = this.tank_mx_S.transform.GetComponent<BoxCollider>().size.z;
		this.box_y2 = this.tank_mx_S.transform.GetComponent<BoxCollider>().center.y;
		// Tank_Up uses this hull height to set the ride height every frame.
		this.box_y0 = this.tank_mx_S.transform.localPosition.y;
		this.mesh0 = this.tank_mx_S.GetComponent<MeshRenderer>();
		this.mesh = this.tank_mx_T.GetComponent<MeshRenderer>();
		// The root BoxCollider is removed, which leaves the stretched hull collider as the tank's
		// collision shape.
		UnityEngine.Object.Destroy(this.this_transform.GetComponent<BoxCollider>());
		this.Fire_Animation_Transform0 = this.tank_mx_S;
		this.Fire_Animation_Transform = this.tank_mx_T;
		// Rest positions that Fire_Animation springs the turret back to after recoil.
		this.tank_mx_T_pos = this.tank_mx_T.localPosition;
		this.tank_mx_S_pos = this.tank_mx_S.localPosition;
		// Records which model is built, so that MX_Restart rebuilds only when Tank_MX changes
		// afterwards.
		this.Tank_MX0 = this.Tank_MX;
		if (this.this_transform.GetComponent<Enemy1>())
		{
			// Boss tanks get a fixed 0.2 cube on the Enemy1 collider and return early. Other tanks
			// copy the hull collider with its depth halved.
			if (this.Tank_Boss)
			{
				this.this_transform.GetComponent<Enemy1>().Enemy1_JC_1.transform.localPosition = this.tank_mx_S.transform.localPosition;
				this.this_transform.GetComponent<Enemy1>().Enemy1_JC_1.transform.localScale = this.tank_mx_S.transform.localScale;
				this.this_transform.GetComponent<Enemy1>().Enemy1_JC_1.transform.GetComponent<BoxCollider>().size = new Vector3(0.2f, 0.2f, 0.2f);
				this.this_transform.GetComponent<Enemy1>().Enemy1_JC_1.transform.GetComponent<BoxCollider>().center = this.tank_mx_S.transform.GetComponent<BoxCollider>().center;
				return;
			}
			this.this_transform.GetComponent<Enemy1>().Enemy1_JC_1.transform.localPosition = this.tank_mx_S.transform.localPosition;
			this.this_transform.GetComponent<Enemy1>().Enemy1_JC_1.transform.localScale = this.tank_mx_S.transform.localScale;
			this.this_transform.GetComponent<Enemy1>().Enemy1_JC_1.transform.GetComponent<BoxCollider>().size = new Vector3(this.tank_mx_S.transform.GetComponent<BoxCollider>().size.x, this.tank_mx_S.transform.GetComponent<BoxCollider>().size.y, this.tank_mx_S.transform.GetComponent<BoxCollider>().size.z * 0.5f);
			this.this_transform.GetComponent<Enemy1>().Enemy1_JC_1.transform.GetComponent<BoxCollider>().center = this.tank_mx_S.transform.GetComponent<BoxCollider>().center;
		}
	}

	public void MX_Restart()
	{
		// Rebuilds only when Tank_MX has changed since the last build. It first destroys the
		// objects holding the MX components found under the tank and under tank_PT.
		if (this.Tank_MX0 != this.Tank_MX)
		{
			UnityEngine.Object.Destroy(base.GetComponentInChildren<MX>().gameObject);
			UnityEngine.Object.Destroy(this.tank_PT.GetComponentInChildren<MX>().gameObject);
			this.MX_Start(this.Tank_MX);
			this.Tank_MX0 = this.Tank_MX;
		}
	}

	public void Music_Start()
	{
		// Assumes both sound arrays hold at least 10 entries, as their initialisers give them.
		// Clearing Tank_Sound_0[0] makes UpdateMove fade source 0 down toward 0.05.
		for (int i = 0; i < 10; i++)
		{
			this.Tank_Sound_0[i] = false;
			if (this.Tank_Sound[i])
			{
				this.Tank_Sound[i].Play();
			}
		}
	}

	private void Update()
	{
		this.UpdateMove();
	}

	public void Tank_HF()
	{
	}

	public void Tank_AI_Dead()
	{
		// Stops the tank and, after a 3 second delay in DD, revives it through Tank_AI_HF.
		this.Tank_AI_life = false;
		this.tank_movespeed = 0f;
		base.StartCoroutine(this.DD(3f));
	}

	private IEnumerator DD(float TIME1)
	{
		yield return new WaitForSeconds(TIME1);
		this.Tank_AI_HF();
		yield break;
	}

	public void Tank_AI_HF()
	{
		// Turns back on the track particles, turret and hull that Dead and Dead_Boom switched off.
		this.tank_foot.gameObject.SetActive(true);
		UnityEngine.Object.Instantiate(TX_Manage.Instance.Tank_BoomOver, new Vector3(this.this_transform.position.x, this.this_transform.position.y - 0.1f, this.this_transform.position.z), new Quaternion(0f, 90f, 90f, 1f));
		this.tank_PT.gameObject.SetActive(true);
		this.Fire_Animation_Transform0.gameObject.SetActive(true);
		// Non-player tanks are removed in challenge mission 10001 and above. In missions of 10002
		// and above, model 71 also drops gold and lowers the resource-enemy counters before it
		// goes. In all other cases, including the object named "Player", the tank is reset in
		// place.
		if (Challenge.Instance.Challenge_MinMission == 10001 && base.name != "Player")
		{
			// Destroy takes effect later, so the rest of this method (GetBox, Move_MB_Set) still
			// runs on the object this frame.
			UnityEngine.Object.Destroy(this.Tank_0);
		}
		else if (Challenge.Instance.Challenge_MinMission >= 10002 && base.name != "Player")
		{
			if (base.GetComponent<Enemy1>().Tank_MX == 71)
			{
				UnityEngine.Object.Destroy(this.Tank_0);
				TX_Manage.Instance.Drop_Gold(base.transform);
				CreateResourceEnemyRule._instance.resourceEnemyNum--;
				CreateResourceEnemyRule._instance.resEnemyNumNow--;
				Challenge.Instance.refreshTaskShow();
			}
			else
			{
				UnityEngine.Object.Destroy(this.Tank_0);
			}
		}
		else
		{
			this.resetEnemy();
		}
		if (base.name == "Player")
		{
			Main.Instance.HeiPing_down();
			base.gameObject.GetComponent<Player1>().player_LIFE = true;
			if (Challenge.Instance.Challenge_MinMission == 10001)
			{
				CreateEnemyController2._instance.selfDieCount++;
			}
			// On the object named "Player", a set Reborn_Message gives the 10 s shield of box 5
			// instead of the short shield of box 0.
			if (Main.Instance.Reborn_Message)
			{
				this.GetBox(5);
				return;
			}
			this.GetBox(0);
			return;
		}
		else
		{
			this.GetBox(0);
			base.gameObject.GetComponent<Enemy1>().Move_MB_Set();
		}
	}

	private void resetEnemy()
	{
		this.tank_movespeed = 0f;
		// Clears the rotations and restores full life. The new position comes from
		// AI.Instance.AI_Get_Place for this Tank_ID.
		this.this_transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
		this.tank_PT.transform.rotation = new Quaternion(0f, 0f, 0f, 0f);
		this.tank_life = this.tank_life_0;
		this.this_transform.position = AI.Instance.AI_Get_Place(this.Tank_ID);
		this.Tank_AI_life = true;
		// Puts the turret and hull back at the local positions Dead_Boom saved, which undoes the
		// thrown-wreck motion.
		this.Fire_Animation_Transform.transform.localPosition = this.PT_pos0;
		this.Fire_Animation_Transform.transform.eulerAngles = new Vector3(0f, this.tank_PT.transform.transform.eulerAngles.y + 180f, 0f);
		this.Fire_Animation_Transform0.transform.localPosition = this.PS_pos0;
		this.Fire_Animation_Transform0.transform.eulerAngles = base.transform.eulerAngles;
		// Dead_Boom and the wreck branch of UpdateMove disable the hull collider and darken the
		// colour to 0.3; this restores both.
		this.Fire_Animation_Transform0.transform.GetComponent<BoxCollider>().enabled = true;
		this.Fire_Animation_Transform0.transform.renderer.material.color = new Color(1f, 1f, 1f, 1f);
		this.Fire_Animation_Transform.transform.renderer.material.color = new Color(1f, 1f, 1f, 1f);
		this.boom = true;
		// Clearing the flag returns UpdateMove to the driving branch, and boom set to true lets
		// the wreck branch's one-time step run on the next death.
		this.Tank_Dead_Boom_0 = false;
		this.tankState = TankState.ResurrectionStop;
		this.tankState = TankState.Alive;
	}

	public void Yan_Set()
	{
	}

	public void Tank_Up()
	{
		// Smoke emission scales with the fraction of top speed: at 0.1 of 0.1 it is 4 per second,
		// and at 0.05 it is 2.
		this.tank_yan.emissionRate = 4f * (Mathf.Abs(this.tank_movespeed) / this.tank_movespeed_0);
		// The ride height comes from the hull's local y. For example, box_y0 = 0.5 gives y = -0.18
		// - 0.06 = -0.24.
		this.this_transform.position = new Vector3(this.this_transform.position.x, -0.18f - this.box_y0 * 0.12f, this.this_transform.position.z);
		// tank_foot_x is in degrees (from YG1), and dividing by 57.29578 converts it to the
		// radians the particle rotation uses.
		this.tank_foot.startRotation = this.tank_foot_x / 57.29578f;
		this.tank_foot.emissionRate = 3.5f * (Mathf.Abs(this.tank_movespeed) / this.tank_movespeed_0);
		// life_a is the fraction of life left, for example 3 of 5 gives 0.6. It is computed before
		// the clamp below, so extra life above the maximum shows as more than 1 for one frame.
		this.life_a = (float)this.tank_life / (float)this.tank_life_0;
		if (this.tank_life <= 0)
		{
			this.life_a = 0f;
		}
		if (this.tank_life >= this.tank_life_0)
		{
			this.tank_life = this.tank_life_0;
		}
		// tank_Mass follows the tank without rotating, so the hit texts anchored on it stay
		// upright.
		this.tank_Mass.position = this.this_transform.position;
		this.tank_Mass.rotation = new Quaternion(0f, 0f, 0f, 0f);
	}

	public void Fire_Animation()
	{
		// YZ_time is the short stall that a bullet hit starts in OnTriggerEnter. When it runs out,
		// the speed saved at the hit is restored.
		if (this.YZ_time > 0f)
		{
			this.YZ_time -= Time.deltaTime;
			if (this.YZ_time <= 0f)
			{
				this.tank_movespeed = this.YZ_speed;
			}
		}
		Transform turret = this.Fire_Animation_Transform.transform;
		Transform hull = this.Fire_Animation_Transform0.transform;
		// Brings the turret back from the 0.06 kick of Fire_Animation0 at 0.4 units per second,
		// which takes about 0.15 s.
		turret.localPosition = new Vector3(this.tank_mx_T_pos.x, turret.localPosition.y, Mathf.MoveTowards(turret.localPosition.z, this.tank_mx_T_pos.z, 0.4f * Time.deltaTime));
		// Levels the turret and hull pitch at 100° per second and the body tilt at 50° per second.
		// The hull's 3° kick clears in about 0.03 s.
		turret.eulerAngles = new Vector3(Mathf.MoveTowards(turret.eulerAngles.x, 0f, 100f * Time.deltaTime), turret.eulerAngles.y, 0f);
		hull.eulerAngles = new Vector3(Mathf.MoveTowards(hull.eulerAngles.x, 0f, 100f * Time.deltaTime), hull.eulerAngles.y, 0f);
		this.this_transform.eulerAngles = new Vector3(Mathf.MoveTowards(this.this_transform.eulerAngles.x, 0f, 50f * Time.deltaTime), this.this_transform.eulerAngles.y, Mathf.MoveTowards(this.this_transform.eulerAngles.z, 0f, 50f * Time.deltaTime));
		// While the 0.5 s recoil window lasts, the tank is nudged along a world axis picked from
		// the turret yaw y. Emplacements skip this.
		if (this.fire_animation_time >= 0f && !this.Tank_PaoTa)
		{
			this.fire_animation_time -= Time.deltaTime;
			// The yaw gap is not wrapped. For example, hull 350 and turret 10 give 340, which
			// counts as lined up (≥150) and gets the larger push.
			int angleDiff = Mathf.Abs(this.x - this.y);
			// Shots along or opposite the hull axis push 0.003 × time left per frame (0.0015 on
			// the first frame). Side shots push one fifth of that.
			float recoil = (angleDiff <= 30 || angleDiff >= 150) ? 0.003f : 0.0006f;
			Vector3 pos = this.this_transform.position;
			// Turret yaw 315–45 pushes along +z, 45–135 along +x, 135–225 along -z and 225–315
			// along -x.
			if ((this.y >= 0 && this.y <= 45) || (this.y >= 315 && this.y <= 360))
			{
				this.this_transform.position = new Vector3(pos.x, pos.y, pos.z + recoil * this.fire_animation_time);
			}
			else if (this.y > 45 && this.y <= 135)
			{
				this.this_transform.position = new Vector3(pos.x + recoil * this.fire_animation_time, pos.y, pos.z);
			}
			else if (this.y > 135 && this.y <= 225)
			{
				this.this_transform.position = new Vector3(pos.x, pos.y, pos.z - recoil * this.fire_animation_time);
			}
			else if (this.y > 225 && this.y <= 315)
			{
				this.this_transform.position = new Vector3(pos.x - recoil * this.fire_animation_time, pos.y, pos.z);
			}
		}
	}

	public void Fire_Animation0()
	{
		Transform turret = this.Fire_Animation_Transform.transform;
		Transform hull = this.Fire_Animation_Transform0.transform;
		// Kicks the turret 0.06 back along local z from its rest position, levels its pitch and
		// tips the hull 3°. Fire_Animation then eases both back during the 0.5 s window.
		turret.localPosition = new Vector3(this.tank_mx_T_pos.x, turret.localPosition.y, this.tank_mx_T_pos.z + 0.06f);
		turret.eulerAngles = new Vector3(0f, turret.eulerAngles.y, 0f);
		hull.eulerAngles = new Vector3(3f, hull.eulerAngles.y, 0f);
		this.fire_animation_time = 0.5f;
	}

	public virtual void UpdateMove()
	{
		// Off-camera tanks have their renderers and shadows switched off. Movement and timers
		// still run.
		this.incamera = Camera_0.Instance.InCamera(base.transform);
		if (this.mesh != null)
		{
			this.mesh.castShadows = this.incamera;
			this.mesh.receiveShadows = this.incamera;
			this.mesh.enabled = this.incamera;
		}
		if (this.mesh0 != null)
		{
			this.mesh0.castShadows = this.incamera;
			this.mesh0.receiveShadows = this.incamera;
			this.mesh0.enabled = this.incamera;
		}
		if (!this.Tank_Dead_Boom_0)
		{
			// The cooldown keeps counting below zero. Fire only checks for ≤ 0, so a long idle
			// spell doesn't queue up extra shots.
			this.tank_firetime -= Time.deltaTime;
			// Recoil easing runs only at normal time scale, so it is skipped while time is slowed
			// or stopped.
			if (this.Fire_Animation_Transform != null && Time.timeScale == 1f)
			{
				this.Fire_Animation();
			}
			if (this.tank_dun_time > 0f)
			{
				this.tank_dun_time -= Time.deltaTime;
				this.tank_dun_0 = true;
			}
			else
			{
				this.tank_dun_0 = false;
			}
			this.Tank_Up();
			// While the speed-up lasts, top speed is 0.15. When it expires, top speed goes back to
			// 0.1 and the speed snaps to ±0.1, keeping its sign. A speed of exactly 0 counts as
			// reverse and becomes -0.1.
			if (this.tank_speedup_time > 0f)
			{
				this.tank_speedup_time -= Time.deltaTime;
				this.tank_movespeed_0 = 0.15f;
				if (this.tank_speedup_time <= 0f)
				{
					this.tank_movespeed_0 = 0.1f;
					if (this.tank_movespeed > 0f)
					{
						this.tank_movespeed = this.tank_movespeed_0;
					}
					else
					{
						this.tank_movespeed = -this.tank_movespeed_0;
					}
				}
			}
			// Fire-up cuts the base cooldown to 0.3 (kind 0 then fires every 0.24 s) and sets
			// m_BOX2, which stops Fire from using up ammo. Both go back when the timer expires.
			if (this.tank_fireup_time > 0f)
			{
				this.tank_fireup_time -= Time.deltaTime;
				this.m_BOX2 = true;
				this.tank_firetime_0 = 0.3f;
				if (this.tank_fireup_time <= 0f)
				{
					this.m_BOX2 = false;
					this.tank_firetime_0 = 1.6f;
				}
			}
			if (this.tank_cameraup_time > 0f)
			{
				this.tank_cameraup_time -= Time.deltaTime;
				Main.Instance.Main_LD = true;
				if (this.tank_cameraup_time <= 0f)
				{
					Main.Instance.Main_LD = false;
				}
			}
			// The engine sound on source 0 changes by 0.01 per frame toward 0.2 when
			// Tank_Sound_0[0] is set, and toward 0.05 when it is clear.
			if (this.Tank_Sound[0])
			{
				if (!this.Tank_Sound_0[0])
				{
					this.Tank_Sound[0].volume = Mathf.Max(this.Tank_Sound[0].volume - 0.01f, 0.05f);
				}
				else
				{
					this.Tank_Sound[0].volume = Mathf.Min(this.Tank_Sound[0].volume + 0.01f, 0.2f);
				}
			}
			// Each wrap is a single step, so -30 becomes 330. A JD1 of 888 is left unwrapped.
			if (this.JD1 != 888)
			{
				if (this.JD1 > 360)
				{
					this.JD1 -= 360;
				}
				else if (this.JD1 < 0)
				{
					this.JD1 += 360;
				}
			}
			if (this.JD2 > 360)
			{
				this.JD2 -= 360;
			}
			else if (this.JD2 < 0)
			{
				this.JD2 += 360;
			}
			// Captures tank_PT's local position once, on the first driving frame.
			if (this.PT_pos_0)
			{
				this.PT_pos_0 = false;
				this.PT_pos = this.tank_PT.transform.localPosition;
			}
			this.YG1();
			// With YG_1 set, the speed grows away from zero in its current direction by 0.096 per
			// second until it reaches top speed, which takes about 1 s from 0 to 0.1. A speed of
			// exactly 0 accelerates forward.
			if (this.YG_1)
			{
				if (this.tank_movespeed < this.tank_movespeed_0 && this.tank_movespeed >= 0f)
				{
					this.tank_movespeed += this.tank_movespeed_add * 1.2f * Time.deltaTime;
				}
				if (this.tank_movespeed > -this.tank_movespeed_0 && this.tank_movespeed < 0f)
				{
					this.tank_movespeed -= this.tank_movespeed_add * 1.2f * Time.deltaTime;
				}
			}
			else
			{
				// With YG_1 clear, the speed decays toward zero by the same rate and is clamped so
				// that it never crosses to the other sign.
				if (this.tank_movespeed > 0f)
				{
					this.tank_movespeed -= this.tank_movespeed_add * 1.2f * Time.deltaTime;
					if (this.tank_movespeed < 0f)
					{
						this.tank_movespeed = 0f;
					}
				}
				if (this.tank_movespeed < 0f)
				{
					this.tank_movespeed += this.tank_movespeed_add * 1.2f * Time.deltaTime;
					if (this.tank_movespeed > 0f)
					{
						this.tank_movespeed = 0f;
					}
				}
			}
			// The move step uses the speed from before the hull steering below forces it
			// non-negative.
			float moveStep = this.tank_movespeed * Time.deltaTime;
			// Integer angles within 4° of the turret yaw snap JD2 to it, which stops the turret
			// from hunting around its target.
			if (this.JD2 > this.y - 5 && this.JD2 < this.y + 5)
			{
				this.JD2 = this.y;
			}
			if (this.x == 360)
			{
				this.x = 0;
			}
			float turnFactor = 1.2f;
			if (!this.Tank_PaoTa)
			{
				float slerpStep = this.rotatespeed * Time.deltaTime;
				// JD1 chooses one of eight compass headings in 45° bands. The rotation moves
				// rotatespeed × dt of the way there each frame (7 × 0.016 ≈ 0.11). Exact boundary
				// values such as 20 or 70 match no band, so the hull holds its rotation for that
				// frame.
				if (this.JD1 > 340 || this.JD1 < 20)
				{
					this.this_transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(new Vector3(0f, 0f, 1f)), slerpStep);
				}
				else if (this.JD1 > 20 && this.JD1 < 70)
				{
					this.this_transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(new Vector3(1f, 0f, 1f)), slerpStep);
				}
				else if (this.JD1 > 70 && this.JD1 < 110)
				{
					this.this_transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(new Vector3(1f, 0f, 0f)), slerpStep);
				}
				else if (this.JD1 > 110 && this.JD1 < 160)
				{
					this.this_transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(new Vector3(1f, 0f, -1f)), slerpStep);
				}
				else if (this.JD1 > 160 && this.JD1 < 200)
				{
					this.this_transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(new Vector3(0f, 0f, -1f)), slerpStep);
				}
				else if (this.JD1 > 200 && this.JD1 < 250)
				{
					this.this_transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(new Vector3(-1f, 0f, -1f)), slerpStep);
				}
				else if (this.JD1 > 250 && this.JD1 < 290)
				{
					this.this_transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(new Vector3(-1f, 0f, 0f)), slerpStep);
				}
				else if (this.JD1 > 290 && this.JD1 < 340)
				{
					this.this_transform.rotation = Quaternion.Slerp(base.transform.rotation, Quaternion.LookRotation(new Vector3(-1f, 0f, 1f)), slerpStep);
				}
				// ZF with 1 returns the absolute value, so tanks that are not emplacements never
				// drive backwards; they turn toward the heading instead.
				this.tank_movespeed = this.ZF(this.tank_movespeed, 1);
			}
			// When YG_2 drops, JD2_0 is set once to the turret yaw plus 180. The latch clears
			// again once YG_2 is set.
			if (this.YG_2)
			{
				this.YG222 = false;
			}
			else if (!this.YG222)
			{
				this.YG222 = true;
				this.JD2_0 = this.y + 180;
			}
			// Turns the turret along the shortest arc toward JD2 - 180 at 360° per second (300 ×
			// 1.2).
			float turretAngle = Mathf.MoveTowardsAngle((float)this.y, (float)(this.JD2 - 180), 300f * Time.deltaTime * turnFactor);
			this.tank_PT.transform.eulerAngles = new Vector3(0f, turretAngle, 0f);
			// Translates along local z. At speed 0.1 and tank_speed_net 1 this is 1 unit per
			// second.
			this.this_transform.Translate(new Vector3(0f, 0f, moveStep * 10f * this.tank_speed_net));
		}
		else
		{
			Transform turret = this.Fire_Animation_Transform.transform;
			Transform hull = this.Fire_Animation_Transform0.transform;
			// Wreck motion: vertical speed drops by 10 per second, so the turret rises and falls,
			// floored at y 0. Each horizontal speed drops by 10 per second, floored at 0, and the
			// spin scales with those speeds.
			this.Tank_Dead_Boom_time += Time.deltaTime;
			this.boom1 -= 10f * Time.deltaTime;
			this.boom1_x = Mathf.Max(0f, this.boom1_x - 10f * Time.deltaTime);
			this.boom1_z = Mathf.Max(0f, this.boom1_z - 10f * Time.deltaTime);
			turret.position = new Vector3(turret.position.x + this.boom1_x * Time.deltaTime, Mathf.Max(0f, turret.position.y + this.boom1 * Time.deltaTime), turret.position.z + this.boom1_z * Time.deltaTime);
			turret.Rotate(400f * this.boom1_x * Time.deltaTime, 300f * this.boom1_x * Time.deltaTime, 500f * this.boom1_z * Time.deltaTime);
			// boom makes this run once per death: it disables the hull collider and darkens the
			// hull. resetEnemy undoes both.
			if (this.boom)
			{
				hull.GetComponent<BoxCollider>().enabled = false;
				this.boom = false;
				hull.renderer.material.color = new Color(0.3f, 0.3f, 0.3f, 1f);
			}
			this.boom0 -= 10f * Time.deltaTime;
			this.boom0_x = Mathf.Max(0f, this.boom0_x - 10f * Time.deltaTime);
			this.boom0_z = Mathf.Max(0f, this.boom0_z - 10f * Time.deltaTime);
			// The hull is floored at the height it had when Dead_Boom ran (ps_y), so it never
			// sinks below its starting point.
			hull.position = new Vector3(hull.position.x + this.boom0_x * Time.deltaTime, Mathf.Max(this.ps_y.y, hull.position.y + this.boom0 * Time.deltaTime), hull.position.z + this.boom0_z * Time.deltaTime);
			hull.Rotate(100f * this.boom0_x * Time.deltaTime, 300f * this.boom0_x * Time.deltaTime, 200f * this.boom0_z * Time.deltaTime);
		}
	}

	public void Dead_Boom()
	{
		// Hides the tracks, darkens the turret and switches UpdateMove to the wreck branch. It
		// then rolls random launch speeds for the turret (boom1*) and the hull (boom0*).
		this.tank_foot.gameObject.SetActive(false);
		this.Fire_Animation_Transform.transform.renderer.material.color = new Color(0.3f, 0.3f, 0.3f, 1f);
		this.Tank_Dead_Boom_0 = true;
		this.boom = true;
		this.boom1 = (float)UnityEngine.Random.Range(4, 5);
		this.boom1_x = (float)UnityEngine.Random.Range(6, -6);
		// Keeps the sign but sets a minimum magnitude, so every wreck drifts visibly. For example,
		// 1 becomes 1.9, -1 becomes -1.9 and 0 becomes 1.9. The hull uses a minimum of 0.9.
		if (this.boom1_x >= 0f)
		{
			this.boom1_x = Mathf.Max(1.9f, this.boom1_x);
		}
		else
		{
			this.boom1_x = Mathf.Min(-1.9f, this.boom1_x);
		}
		this.boom1_z = (float)UnityEngine.Random.Range(6, -6);
		if (this.boom1_z >= 0f)
		{
			this.boom1_z = Mathf.Max(1.9f, this.boom1_z);
		}
		else
		{
			this.boom1_z = Mathf.Min(-1.9f, this.boom1_z);
		}
		this.boom0 = (float)UnityEngine.Random.Range(2, 3);
		this.boom0_x = (float)UnityEngine.Random.Range(2, -2);
		if (this.boom0_x >= 0f)
		{
			this.boom0_x = Mathf.Max(0.9f, this.boom0_x);
		}
		else
		{
			this.boom0_x = Mathf.Min(-0.9f, this.boom0_x);
		}
		this.boom0_z = (float)UnityEngine.Random.Range(2, -2);
		if (this.boom0_z >= 0f)
		{
			this.boom0_z = Mathf.Max(0.9f, this.boom0_z);
		}
		else
		{
			this.boom0_z = Mathf.Min(-0.9f, this.boom0_z);
		}
		Vector3 turretPos = this.Fire_Animation_Transform.transform.position;
		this.pt_y = new Vector3(turretPos.x, turretPos.y - 1f, turretPos.z);
		// ps_y is the floor for the hull in the wreck branch. PT_pos0 and PS_pos0 are the local
		// positions that resetEnemy restores.
		this.ps_y = this.Fire_Animation_Transform0.transform.position;
		this.PT_pos0 = this.Fire_Animation_Transform.transform.localPosition;
		this.PS_pos0 = this.Fire_Animation_Transform0.transform.localPosition;
		UnityEngine.Object.Instantiate(this.tank_boom, new Vector3(this.this_transform.position.x, this.this_transform.position.y + 0.5f, this.this_transform.position.z), new Quaternion(0f, 90f, 90f, 1f));
	}

	public void YG1()
	{
		// Vector3.Angle gives only 0–180°, truncated to an integer. The sign of rotation.y ×
		// rotation.w tells the two halves apart: facing -x gives y > 0 and w < 0, so 90 becomes
		// 270. Facing +z gives y = 0, which yields 360.
		this.tank_foot_x = (float)((int)Vector3.Angle(this.this_transform.forward, Vector3.forward));
		if (this.this_transform.rotation.y * this.this_transform.rotation.w <= 0f)
		{
			this.tank_foot_x = 360f - this.tank_foot_x;
		}
		// x and y are the hull and turret yaw as integers from 0 to 359. UpdateMove and
		// Fire_Animation compare them with JD1 and JD2.
		this.x = (int)this.this_transform.eulerAngles.y;
		this.y = (int)this.tank_PT.transform.eulerAngles.y;
	}

	private IEnumerator delyReload(float time)
	{
		yield return new WaitForSeconds(time);
		if (base.name.Contains("Player"))
		{
			Music.Instance.MusicPlay(3);
		}
		yield break;
	}

	public void Fire()
	{
		// Pins the muzzle height at 0.2 on every call, even when the tank cannot fire.
		this.tank_PK.transform.position = new Vector3(this.tank_PK.transform.position.x, 0.2f, this.tank_PK.transform.position.z);
		if (this.Cannot_Fire)
		{
			return;
		}
		// Once special ammo runs out (Num ≤ 0), the tank falls back to kind 0. Kinds -1 and 4
		// match no case below, so they fire nothing.
		if (this.tank_bullet_kind > 0 && this.tank_bullet_Num <= 0)
		{
			this.tank_bullet_kind = 0;
		}
		if (Main.Instance.Main_Pause)
		{
			return;
		}
		Transform muzzle = this.tank_PK.transform;
		switch (this.tank_bullet_kind)
		{
		// Cooldowns scale the base of 1.6 s: kind 0 uses 0.8× (1.28 s), kind 1 uses 1.2× (1.92 s),
		// kinds 2 and 5 use 1.5× (2.4 s) and kind 3 uses 0.1× (0.16 s).
		case 0:
			if (this.tank_firetime <= 0f)
			{
				this.tank_firetime = 0.8f * this.tank_firetime_0;
				this.fire_time_max = this.tank_firetime;
				if (Camera_0.Instance.InCamera(muzzle))
				{
					TX_Manage.Instance.Set_TX_Tank_Fire(muzzle.position, muzzle.rotation);
				}
				// The owner is set on the bullet prefab before it is instantiated, so each spawned
				// copy carries this tank as its owner.
				this.tank_bullet0.Master_Set(this.this_transform.GetComponent<Tank>());
				this.Fire_Animation0();
				this.tank_bullet0.transform.position = muzzle.position;
				UnityEngine.Object.Instantiate(this.tank_bullet0, muzzle.position, muzzle.rotation);
			}
			break;
		case 1:
			if (this.tank_firetime <= 0f)
			{
				this.tank_firetime = 1.2f * this.tank_firetime_0;
				this.fire_time_max = this.tank_firetime;
				if (Camera_0.Instance.InCamera(muzzle))
				{
					TX_Manage.Instance.Set_TX_Tank_Fire(muzzle.position, muzzle.rotation);
				}
				this.tank_bullet1.Master_Set(this.this_transform.GetComponent<Tank>());
				this.Fire_Animation0();
				UnityEngine.Object.Instantiate(this.tank_bullet1, muzzle.position, muzzle.rotation);
				if (!this.m_BOX2)
				{
					this.tank_bullet_Num--;
				}
			}
			break;
		case 2:
			if (this.tank_firetime <= 0f)
			{
				this.tank_firetime = 1.5f * this.tank_firetime_0;
				this.fire_time_max = this.tank_firetime;
				if (Camera_0.Instance.InCamera(muzzle))
				{
					TX_Manage.Instance.Set_TX_Tank_Fire(muzzle.position, muzzle.rotation);
				}
				// Kind 2 fires a burst of three: this shell, plus two more that Bullet2 fires 0.1
				// s and 0.2 s later. Without fire-up, each shell uses one round.
				base.StartCoroutine(this.Bullet2(0.1f, 1));
				this.tank_bullet2.Master_Set(this.this_transform.GetComponent<Tank>());
				this.Fire_Animation0();
				// The random offset is added to the rotation's y component, which spreads the
				// shells sideways.
				UnityEngine.Object.Instantiate(this.tank_bullet2, muzzle.position, new Quaternion(muzzle.rotation.x, muzzle.rotation.y + UnityEngine.Random.Range(-0.1f, 0.1f), muzzle.rotation.z, muzzle.rotation.w));
				if (!this.m_BOX2)
				{
					this.tank_bullet_Num--;
				}
			}
			break;
		case 3:
			if (this.tank_firetime <= 0f)
			{
				this.tank_firetime = 0.1f * this.tank_firetime_0;
				this.fire_time_max = this.tank_firetime;
				if (Camera_0.Instance.InCamera(muzzle))
				{
					// Kind 3 uses its own muzzle prefab and skips the recoil kick, so its rapid
					// fire does not keep restarting the recoil window.
					UnityEngine.Object.Instantiate(this.tank_fire1, muzzle.position, muzzle.rotation);
				}
				this.tank_bullet3.Master_Set(this.this_transform.GetComponent<Tank>());
				UnityEngine.Object.Instantiate(this.tank_bullet3, muzzle.position, new Quaternion(muzzle.rotation.x, muzzle.rotation.y + UnityEngine.Random.Range(-0.1f, 0.1f), muzzle.rotation.z, muzzle.rotation.w));
				if (!this.m_BOX2)
				{
					this.tank_bullet_Num--;
				}
			}
			break;
		case 5:
			if (this.tank_firetime <= 0f)
			{
				this.tank_firetime = 1.5f * this.tank_firetime_0;
				this.fire_time_max = this.tank_firetime;
				if (Camera_0.Instance.InCamera(muzzle))
				{
					TX_Manage.Instance.Set_TX_Tank_Fire(muzzle.position, muzzle.rotation);
				}
				this.tank_bullet5.Master_Set(this.this_transform.GetComponent<Tank>());
				this.Fire_Animation0();
				UnityEngine.Object.Instantiate(this.tank_bullet5, muzzle.position, muzzle.rotation);
				if (!this.m_BOX2)
				{
					this.tank_bullet_Num--;
				}
			}
			break;
		}
		// Both states are set on every call that passes the pause check, including calls made
		// while the cooldown is still running.
		this.tankState = TankState.ShootStop;
		this.gunturretState = GunTurretState.ShootStop;
	}

	private IEnumerator Bullet2(float TIME1, int x)
	{
		yield return new WaitForSeconds(TIME1);
		// Reads the muzzle again at each step, so the delayed shells follow the turret as it
		// turns. Step 1 angles right, then schedules step 2, which angles left.
		Transform muzzle = this.tank_PK.transform;
		if (x == 1)
		{
			if (Camera_0.Instance.InCamera(muzzle))
			{
				TX_Manage.Instance.Set_TX_Tank_Fire(muzzle.position, muzzle.rotation);
			}
			this.tank_bullet2.Master_Set(this.this_transform.GetComponent<Tank>());
			UnityEngine.Object.Instantiate(this.tank_bullet2, muzzle.position, new Quaternion(muzzle.rotation.x, muzzle.rotation.y + UnityEngine.Random.Range(0.1f, 0.2f), muzzle.rotation.z, muzzle.rotation.w));
			this.Fire_Animation0();
			if (!this.m_BOX2)
			{
				// tank_bullet_Num can go below zero here. Fire switches back to kind 0 on its next
				// call when Num ≤ 0.
				this.tank_bullet_Num--;
			}
			base.StartCoroutine(this.Bullet2(0.1f, 2));
		}
		if (x == 2)
		{
			if (Camera_0.Instance.InCamera(muzzle))
			{
				TX_Manage.Instance.Set_TX_Tank_Fire(muzzle.position, muzzle.rotation);
			}
			this.tank_bullet2.Master_Set(this.this_transform.GetComponent<Tank>());
			this.Fire_Animation0();
			UnityEngine.Object.Instantiate(this.tank_bullet2, muzzle.position, new Quaternion(muzzle.rotation.x, muzzle.rotation.y + UnityEngine.Random.Range(-0.2f, -0.1f), muzzle.rotation.z, muzzle.rotation.w));
			if (!this.m_BOX2)
			{
				this.tank_bullet_Num--;
			}
		}
		yield break;
	}

	public bool JDPD(int JDPD1, int JDPD2, float JDPD3)
	{
		// Tests whether angle JDPD1 lies within ±JDPD3 of JDPD2 on a 0–360 circle. For example,
		// with JDPD2 = 10 and JDPD3 = 30, the accepted ranges are 0–40 and 340–360. With JDPD2 =
		// 350 and JDPD3 = 30, they are 320–360 and 0–20.
		if ((float)JDPD2 - JDPD3 < 0f)
		{
			return ((float)JDPD1 <= (float)JDPD2 + JDPD3 && JDPD1 >= 0) || ((float)JDPD1 >= 360f - (JDPD3 - (float)JDPD2) && JDPD1 <= 360);
		}
		if ((float)JDPD2 + JDPD3 > 360f)
		{
			return ((float)JDPD1 >= (float)JDPD2 - JDPD3 && JDPD1 <= 360) || (JDPD1 >= 0 && (float)JDPD1 <= JDPD3 - (float)(360 - JDPD2));
		}
		return (float)JDPD1 >= (float)JDPD2 - JDPD3 && (float)JDPD1 <= (float)JDPD2 + JDPD3;
	}

	public void LifeChange()
	{
		// Calls XX only when the life differs from the last value seen here. tank_life_1 starts at
		// 0, so the first check with any life above zero triggers it.
		if (this.tank_life_1 != (float)this.tank_life)
		{
			this.XX();
			this.tank_life_1 = (float)this.tank_life;
		}
	}

	public void XX()
	{
	}

	public void Tank_Hurt(int attack, float bullet_kind, bool OUT)
	{
		// Hits are ignored once life is 0 or while Result_Cannot_Hurt is set.
		this.tank_life = Mathf.Max(0, this.tank_life);
		if (this.tank_life <= 0 || this.Result_Cannot_Hurt)
		{
			return;
		}
		// Scales the damage by a random 0.6–1.3 (integer 6–13 times 0.1), truncates it and keeps
		// at least 1. For example, 10 becomes 6–13, and 1 becomes 0 or 1, which is then raised to
		// 1.
		this.attack_random = UnityEngine.Random.Range(6, 14);
		attack = (int)((float)(attack * this.attack_random) * 0.1f);
		attack = Mathf.Max(1, attack);
		this.hit_text = string.Empty;
		// tank_dun_0 is the shield flag set in UpdateMove from tank_dun_time. Without a shield,
		// Tank_ZT[2] blocks all damage.
		if (!this.tank_dun_0)
		{
			if (!this.Tank_ZT[2])
			{
				this.attack_random = UnityEngine.Random.Range(0, 100);
				// A roll of 0–20 out of 0–99 (21 in 100) deals 1.5× damage, unless the hit is a
				// ricochet. For example, 10 becomes 15.
				if (this.attack_random <= 20 && !OUT)
				{
					attack = (int)((float)attack * 1.5f);
					this.tank_life -= attack;
					this.hit_text = "-" + attack + " (击穿!)";
					if (Camera_0.Instance.InCamera(this.this_transform))
					{
						TX_Manage.Instance.Tank_Hit_TS(this.tank_Mass, this.hit_text, 2);
						this.jichuan = UnityEngine.Object.Instantiate(TX_Manage.Instance.TX_Bullet_JiChuan, new Vector3(this.this_transform.position.x, this.this_transform.position.y + 0.32f, this.this_transform.position.z), TX_Manage.Instance.TX_Bullet_JiChuan.transform.rotation) as Transform;
						// The penetration effect is turned to the bullet's yaw, which
						// OnTriggerEnter saved before calling here.
						this.jichuan.transform.eulerAngles = new Vector3(this.jichuan.transform.eulerAngles.x, this.bullet_rot_eu.y, this.jichuan.transform.eulerAngles.z);
					}
					if (this.Tank_ID == 1)
					{
						Main.Instance.HongPing(0.45f);
					}
				}
				else
				{
					this.tank_life -= attack;
					this.hit_text = "-" + attack;
					if (OUT)
					{
						this.hit_text += "(弹开)";
						if (Camera_0.Instance.InCamera(base.transform))
						{
							UnityEngine.Object.Instantiate(TX_Manage.Instance.TX_Bullet_Tankai, this.bullet_pos, this.bullet_rot);
							TX_Manage.Instance.Tank_Hit_TS(this.tank_Mass, this.hit_text, 1);
						}
					}
					else if (Camera_0.Instance.InCamera(base.transform))
					{
						TX_Manage.Instance.Tank_Hit_TS(this.tank_Mass, this.hit_text, 0);
					}
				}
			}
			else
			{
				this.hit_text = "免疫(无敌)";
				if (Camera_0.Instance.InCamera(base.transform))
				{
					TX_Manage.Instance.Tank_Hit_TS(this.tank_Mass, this.hit_text, 1);
				}
			}
		}
		else if (bullet_kind == 1f)
		{
			if (!this.Tank_ZT[1])
			{
				this.tank_life -= attack;
				this.hit_text = "-" + attack + "(破盾!)";
				if (this.Tank_ID == 1)
				{
					Main.Instance.HongPing(0.3f);
				}
				if (Camera_0.Instance.InCamera(base.transform))
				{
					TX_Manage.Instance.Tank_Hit_TS(this.tank_Mass, this.hit_text, 2);
				}
			}
		}
		else
		{
			this.hit_text = "免疫(护盾)";
			if (Camera_0.Instance.InCamera(base.transform))
			{
				TX_Manage.Instance.Tank_Hit_TS(this.tank_Mass, this.hit_text, 1);
			}
		}
		// Clamps life at 0 and passes the change to LifeChange.
		this.tank_life = Mathf.Max(0, this.tank_life);
		this.LifeChange();
	}

	public void Fire_Shoot()
	{
		// Firing through this entry point works only when Challenge_MinMission is above 0.
		if (Challenge.Instance.Challenge_MinMission > 0)
		{
			this.Fire();
		}
	}

	public void Dead()
	{
		// Returns when Tank_0 no longer exists, so a second death call on a destroyed tank does
		// nothing.
		if (!this.Tank_0)
		{
			return;
		}
		if (Camera_0.Instance.InCamera(base.transform))
		{
			UnityEngine.Object.Instantiate(this.tank_boom, new Vector3(this.this_transform.position.x, this.this_transform.position.y + 0.5f, this.this_transform.position.z), new Quaternion(0f, 90f, 90f, 1f));
		}
		// The ground effect always spawns. The explosion above spawns only when the tank is on
		// camera.
		UnityEngine.Object.Instantiate(TX_Manage.Instance.Tank_BoomOver, this.this_transform.position, new Quaternion(0f, 90f, 90f, 1f));
		this.DeadTankEffect(this.Tank_MX);
		this.tank_PT.gameObject.SetActive(false);
		this.Fire_Animation_Transform0.gameObject.SetActive(false);
		// When AI.Instance.AI_0 is set, BOSS_ON is not, and Challenge_Result is not 2, the tank
		// goes through the delayed revival of Tank_AI_Dead. Otherwise Tank_0 is destroyed.
		if (AI.Instance.AI_0 && !AI.Instance.BOSS_ON && Challenge.Instance.Challenge_Result != 2)
		{
			this.Tank_AI_Dead();
		}
		else
		{
			UnityEngine.Object.Destroy(this.Tank_0);
		}
	}

	public void DeadTankEffect(int no)
	{
		// Maps the model number to a TankDead effect: models 0, 27 and 10 use index 0; 9, 11, 1
		// and 2 use 1; 71 uses 3; 10005 uses 4; 4 uses 2; 10001 spawns none. Any other model gets
		// index 1 or 2 at random, since the integer Random.Range excludes its maximum.
		if (no == 0 || no == 27 || no == 10)
		{
			this.go = UnityEngine.Object.Instantiate(TX_Manage.Instance.TankDead[0], this.this_transform.position, this.this_transform.rotation) as GameObject;
		}
		else if (no == 9 || no == 11 || no == 1 || no == 2)
		{
			this.go = UnityEngine.Object.Instantiate(TX_Manage.Instance.TankDead[1], this.this_transform.position, this.this_transform.rotation) as GameObject;
		}
		else if (no == 71)
		{
			this.go = UnityEngine.Object.Instantiate(TX_Manage.Instance.TankDead[3], this.this_transform.position, this.this_transform.rotation) as GameObject;
		}
		else if (no == 10001)
		{
		}
		else if (no == 10005)
		{
			// Model 10005 places its effect at the parent's position, so it relies on the tank
			// having a parent.
			this.go = UnityEngine.Object.Instantiate(TX_Manage.Instance.TankDead[4], base.transform.parent.position, this.this_transform.rotation) as GameObject;
		}
		else if (no == 4)
		{
			this.go = UnityEngine.Object.Instantiate(TX_Manage.Instance.TankDead[2], this.this_transform.position, this.this_transform.rotation) as GameObject;
		}
		else
		{
			int index = UnityEngine.Random.Range(1, 3);
			this.go = UnityEngine.Object.Instantiate(TX_Manage.Instance.TankDead[index], this.this_transform.position, this.this_transform.rotation) as GameObject;
		}
		// Every spawned effect is destroyed after 3 seconds.
		UnityEngine.Object.Destroy(this.go, 3f);
	}

	private void OnTriggerEnter(Collider other)
	{
		if (other.tag.CompareTo("Build") == 0)
		{
			this.Tank_Building = true;
		}
		if (other.tag.CompareTo("Bullet1") == 0)
		{
			// The bullet's position and rotation are kept so that Tank_Hurt can place ricochet and
			// penetration effects where the shell struck.
			this.BB = (Bullet)other.gameObject.GetComponent("Bullet");
			this.bullet_pos = this.BB.transform.position;
			this.bullet_rot = this.BB.transform.rotation;
			this.bullet_rot_eu = this.BB.transform.eulerAngles;
			// Saves the speed only when no stall is running, so a second hit during a stall
			// doesn't save the 0 and freeze the tank. The stall is 0.05 s, or 0.03 s for kind 3.
			if (this.YZ_time <= 0f)
			{
				this.YZ_speed = this.tank_movespeed;
			}
			this.tank_movespeed = 0f;
			if (this.BB.bullet_kind != 3f)
			{
				this.YZ_time = 0.05f;
			}
			else
			{
				this.YZ_time = 0.03f;
			}
			// A tank's own bullets do nothing. Tank IDs with different parity are enemies: 1 and 2
			// are foes, while 1 and 3 are on the same side.
			if (this.Tank_ID != this.BB.bullet_belongto_tank)
			{
				if (this.Tank_ID % 2 != this.BB.bullet_belongto_tank % 2)
				{
					if (this.BB.bullet_kind != 3f && Camera_0.Instance.InCamera(other.transform))
					{
						TX_Manage.Instance.TX_Hit_Set(other.transform.position, other.transform.rotation);
					}
					this.tank_Killer = this.BB.bullet_belongto_tank;
					if (this.Tank_ID == 1 && this.BB.bullet_kind != 3f)
					{
						Camera_0.Instance.Camera_ZD(0.1f);
					}
					// Kinds 3, 5 and 5.5 always deal full damage and never ricochet. Of these,
					// only kind 3 is destroyed on impact.
					if (this.BB.bullet_kind == 3f || this.BB.bullet_kind == 5f || this.BB.bullet_kind == 5.5f)
					{
						this.Tank_Hurt(this.BB.bullet_power, this.BB.bullet_kind, false);
						if (this.BB.bullet_kind == 3f)
						{
							UnityEngine.Object.Destroy(other.gameObject);
						}
					}
					else
					{
						// A roll at or below Bullet_Out is a ricochet. The tank takes 30% damage,
						// and the bullet is turned 10–39° (one way for the lower half of the
						// window, the other way above it) and keeps flying at 70% power. For
						// example, power 20 passes 6 to Tank_Hurt and leaves the bullet with 14.
						this.Bullet_Out_Random = UnityEngine.Random.Range(0f, 100f) / 100f;
						if (this.Bullet_Out_Random <= this.Bullet_Out)
						{
							Music.Instance.MusicPlay(2);
							this.Tank_Hurt((int)(this.BB.bullet_power * 0.3f), this.BB.bullet_kind, true);
							Vector3 bulletAngles = this.BB.transform.eulerAngles;
							if (this.Bullet_Out_Random <= this.Bullet_Out / 2f)
							{
								this.BB.transform.eulerAngles = new Vector3(bulletAngles.x, bulletAngles.y + (float)UnityEngine.Random.Range(10, 40), bulletAngles.z);
							}
							else
							{
								this.BB.transform.eulerAngles = new Vector3(bulletAngles.x, bulletAngles.y - (float)UnityEngine.Random.Range(10, 40), bulletAngles.z);
							}
							this.BB.bullet_power = (int)(0.7f * this.BB.bullet_power);
						}
						else
						{
							this.Tank_Hurt(this.BB.bullet_power, this.BB.bullet_kind, false);
							// On a full hit, kind 1 bullets keep flying; all others are destroyed.
							if (this.BB.bullet_kind != 1f)
							{
								UnityEngine.Object.Destroy(other.gameObject);
							}
						}
					}
				}
				else
				{
					// Friendly bullets do no damage. Kinds 1, 2, 4, 5 and 5.5 fly on, and the rest
					// are removed.
					if (this.BB.bullet_kind != 3f && Camera_0.Instance.InCamera(other.transform))
					{
						TX_Manage.Instance.TX_Hit_Set(other.transform.position, other.transform.rotation);
					}
					if (this.BB.bullet_kind != 1f && this.BB.bullet_kind != 2f && this.BB.bullet_kind != 4f && this.BB.bullet_kind != 5f && this.BB.bullet_kind != 5.5f)
					{
						UnityEngine.Object.Destroy(other.gameObject);
					}
				}
			}
		}
		// Bosses and emplacements never collect pickups or touch trees.
		if (this.Tank_Boss || this.Tank_PaoTa)
		{
			return;
		}
		if (other.GetComponent<L_Tree>())
		{
			other.GetComponent<L_Tree>().TriggerEnter(this.this_transform);
		}
		if (other.tag.CompareTo("Box1") == 0)
		{
			this.GetBox(1);
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else if (other.tag.CompareTo("Box2") == 0)
		{
			this.GetBox(2);
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else if (other.tag.CompareTo("Box3") == 0)
		{
			Debug.Log(888);
			this.GetBox(3);
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else if (other.tag.CompareTo("Box4") == 0)
		{
			// Both Box4 and Box5 tags grant pickup 5, the 10 second shield.
			this.GetBox(5);
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else if (other.tag.CompareTo("Box5") == 0)
		{
			this.GetBox(5);
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else if (other.tag.CompareTo("Box6") == 0)
		{
			this.GetBox(6);
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else if (other.tag.CompareTo("Box7") == 0)
		{
			this.GetBox(7);
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else if (other.tag.CompareTo("BoxW1") == 0)
		{
			// The BoxW tags grant the ammo pickups 11, 12, 13 and 15.
			this.GetBox(11);
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else if (other.tag.CompareTo("BoxW2") == 0)
		{
			this.GetBox(12);
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else if (other.tag.CompareTo("BoxW3") == 0)
		{
			this.GetBox(13);
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else if (other.tag.CompareTo("BoxW5") == 0)
		{
			this.GetBox(15);
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			UnityEngine.Object.Destroy(other.gameObject);
		}
		else if (other.tag.CompareTo("Box_RW") == 0 && this.Tank_ID == 1 && Challenge.Instance.Challenge_MinMission != 15)
		{
			this.Tank_Sound[1].Play();
			UnityEngine.Object.Instantiate(TX_Manage.Instance.Eat, new Vector3(other.transform.position.x, other.transform.position.y - 0.5f, other.transform.position.z), TX_Manage.Instance.Eat.transform.rotation);
			other.transform.position = Mini_Map.Instance.Remove_Pos(other.transform);
			Challenge.Instance.Challenge_Box_RW_Now++;
			if (MissionManage.Instance) MissionManage.Instance.Misssion_Message(2);
			if (Challenge.Instance.Challenge_Mission == 1 && Challenge.Instance.Challenge_MinMission == 2)
			{
				TX_Manage.Instance.Tank_Hit_TS(this.tank_Mass, "土质样本+1", 4);
			}
			else if (Challenge.Instance.Challenge_MinMission == 17)
			{
				TX_Manage.Instance.Tank_Hit_TS(this.tank_Mass, "资源箱+1", 4);
			}
		}
		else if (other.tag.CompareTo("Box_RW_Man") == 0 && this.Tank_ID == 1)
		{
			this.Tank_Sound[1].Play();
			UnityEngine.Object.Instantiate(TX_Manage.Instance.Eat, new Vector3(other.transform.position.x, other.transform.position.y - 0.5f, other.transform.position.z), TX_Manage.Instance.Eat.transform.rotation);
			other.transform.position = Mini_Map.Instance.Remove_Pos(other.transform);
			Challenge.Instance.Challenge_Box_RW_Now++;
			TX_Manage.Instance.Tank_Hit_TS(this.tank_Mass, "解救士兵+1", 4);
		}
		else if (other.tag.CompareTo("Box_Gold") == 0 && this.Tank_ID == 1)
		{
			this.Tank_Sound[1].Play();
			UnityEngine.Object.Instantiate(TX_Manage.Instance.Eat, new Vector3(other.transform.position.x, other.transform.position.y - 0.5f, other.transform.position.z), TX_Manage.Instance.Eat.transform.rotation);
			// Gold box kinds 1, 3, 4 and 5 add Box_Gold_Num to a War_UI drop total, and kind 2
			// only sets its label. The game is saved after every gold box.
			this.bg = other.transform.GetComponent<Box_Gold>();
			if (this.bg.Box_Gold_Kind == 1)
			{
				this.bgname = "体力值×";
				War_UI.Instance.Drop_Life += this.bg.Box_Gold_Num;
				Challenge.Instance.resfreshEnergy();
			}
			else if (this.bg.Box_Gold_Kind == 2)
			{
				this.bgname = "复活币×";
			}
			else if (this.bg.Box_Gold_Kind == 3)
			{
				this.bgname = "勋章×";
				War_UI.Instance.Drop_Medal += this.bg.Box_Gold_Num;
			}
			else if (this.bg.Box_Gold_Kind == 4)
			{
				this.bgname = "钞票×";
				War_UI.Instance.Drop_Money += this.bg.Box_Gold_Num;
			}
			else if (this.bg.Box_Gold_Kind == 5)
			{
				this.bgname = "金条×";
				War_UI.Instance.Drop_Gold += this.bg.Box_Gold_Num;
				Challenge.Instance.refreshDropGold();
			}
			Main.Instance.Main_Gamedata.Save();
			TX_Manage.Instance.Tank_Hit_TS(this.tank_Mass, this.bgname + this.bg.Box_Gold_Num, 4);
			UnityEngine.Object.Destroy(other.gameObject);
		}
	}

	public void GetBox(int x)
	{
		switch (x)
		{
		// Kind -1 matches no case in Fire, so the tank cannot shoot until another weapon kind is
		// set.
		case -1:
			this.tank_bullet_kind = -1;
			break;
		case 0:
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
				TX_Manage.Instance.Get_Tank_Dun(this.this_transform, 2f);
				// The short shield adds to what is left: 2 s for Tank_ID 1 and 1 s for others. For
				// example, 0.5 s remaining becomes 2.5 s. Case 5 instead sets the shield to 10 s.
				this.tank_dun_time = Mathf.Max(0f, this.tank_dun_time) + 2f;
			}
			else
			{
				TX_Manage.Instance.Get_Tank_Dun(this.this_transform, 1f);
				this.tank_dun_time = Mathf.Max(0f, this.tank_dun_time) + 1f;
			}
			break;
		case 1:
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			// Speed-up and fire-up reset their timers to 10 s rather than adding to them.
			this.tank_speedup_time = 10f;
			break;
		case 2:
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			this.tank_fireup_time = 10f;
			break;
		case 3:
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			this.tank_life = this.tank_life_0;
			this.LifeChange();
			break;
		case 4:
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			TX_Manage.Instance.Mine_Set(this.this_transform.GetComponent<Tank>());
			break;
		case 5:
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			TX_Manage.Instance.Get_Tank_Dun(this.this_transform, 10f);
			this.tank_dun_time = 10f;
			break;
		case 6:
			if (this.Tank_ID == 1)
			{
				// Only Tank_ID 1 gets the 20 s camera timer that UpdateMove counts down.
				this.tank_cameraup_time = 20f;
				this.Tank_Sound[1].Play();
			}
			break;
		case 7:
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			TX_Manage.Instance.Call_HongZha_New(this.this_transform.GetComponent<Tank>());
			break;
		case 11:
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			// Ammo stacks only onto the same kind. Otherwise it replaces the current kind. For
			// example, kind 1 with 4 rounds plus BoxW1 gives 19, but kind 2 with 10 rounds plus
			// BoxW1 gives kind 1 with 15.
			this.tbn = 0;
			if (this.tank_bullet_kind == 1)
			{
				this.tbn = this.tank_bullet_Num;
			}
			this.tank_bullet_kind = 1;
			this.tank_bullet_Num = this.tbn + 15;
			break;
		case 12:
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			this.tbn = 0;
			if (this.tank_bullet_kind == 2)
			{
				this.tbn = this.tank_bullet_Num;
			}
			this.tank_bullet_kind = 2;
			this.tank_bullet_Num = this.tbn + 30;
			break;
		case 13:
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			this.tbn = 0;
			if (this.tank_bullet_kind == 3)
			{
				this.tbn = this.tank_bullet_Num;
			}
			this.tank_bullet_kind = 3;
			this.tank_bullet_Num = this.tbn + 80;
			break;
		case 15:
			if (this.Tank_ID == 1)
			{
				this.Tank_Sound[1].Play();
			}
			this.tbn = 0;
			if (this.tank_bullet_kind == 5)
			{
				this.tbn = this.tank_bullet_Num;
			}
			this.tank_bullet_kind = 5;
			this.tank_bullet_Num = this.tbn + 10;
			break;
		}
		// The pickup message is shown for every positive code except 4. Codes 0 and -1 show
		// nothing.
		if (x > 0 && x != 4)
		{
			TX_Manage.Instance.Get_UseItem(this.tank_Mass, x);
		}
	}

	private void OnTriggerStay(Collider other)
	{
		// Inside a building with BuildState FiveDestroy, the speed is set to ±0.8 of top speed
		// (0.08 by default). This slows a faster tank and raises a slower one.
		if (other.tag.CompareTo("Build") == 0 && other.GetComponent<Build>() != null && other.GetComponent<Build>().BuildDestroy == BuildState.FiveDestroy)
		{
			if (this.tank_movespeed > 0f)
			{
				this.tank_movespeed = Mathf.Max(0f, 0.8f * this.tank_movespeed_0);
			}
			if (this.tank_movespeed < 0f)
			{
				this.tank_movespeed = Mathf.Min(0f, -0.8f * this.tank_movespeed_0);
			}
		}
		// In mission 15, Tank_ID 1 raises the flag every frame it stays inside. When the flag's y
		// reaches 0 or below, it is collected and moved like other boxes.
		if (Challenge.Instance.Challenge_MinMission == 15 && other.tag.CompareTo("Box_RW") == 0 && this.Tank_ID == 1)
		{
			other.GetComponent<Box_RW_Flag>().PlayerIn();
			if (other.GetComponent<Box_RW_Flag>().y <= 0f)
			{
				this.Tank_Sound[1].Play();
				UnityEngine.Object.Instantiate(TX_Manage.Instance.Eat, new Vector3(other.transform.position.x, other.transform.position.y - 0.5f, other.transform.position.z), TX_Manage.Instance.Eat.transform.rotation);
				other.transform.position = Mini_Map.Instance.Remove_Pos(other.transform);
				Challenge.Instance.Challenge_Box_RW_Now++;
				TX_Manage.Instance.Tank_Hit_TS(this.tank_Mass, "摘取德军军旗+1", 4);
			}
		}
	}

	private void OnTriggerExit(Collider other)
	{
		if (other.tag.CompareTo("Build") == 0)
		{
			this.Tank_Building = false;
		}
		if (Challenge.Instance.Challenge_MinMission == 15 && other.tag.CompareTo("Box_RW") == 0 && this.Tank_ID == 1)
		{
			other.GetComponent<Box_RW_Flag>().PlayerOut();
		}
	}

	/// <summary>
	/// Delayed undo of pickups, told apart from DD(float) by its parameter count. Box 1 restores
	/// the speed, box 6 clears Main_LD, and codes 101, 102, 103 and 105 return the weapon to kind
	/// 0. m_BOX1 is cleared in every case.
	/// </summary>
	private IEnumerator DD(float TIME1, int box)
	{
		yield return new WaitForSeconds(TIME1);
		if (box == 1)
		{
			this.tank_movespeed_0 = 0.1f;
			this.tank_movespeed = this.tank_movespeed_0;
		}
		this.m_BOX1 = false;
		if (box == 6)
		{
			Main.Instance.Main_LD = false;
		}
		if (box == 101 || box == 102 || box == 103 || box == 105)
		{
			this.tank_bullet_kind = 0;
		}
		yield break;
	}

	private float ZF(float x, int y)
	{
		if (y == 1)
		{
			// y = 1 returns |x|, y = -1 returns -|x|, and any other y returns x unchanged.
			return (x >= 0f) ? x : -x;
		}
		if (y == -1)
		{
			return (x >= 0f) ? -x : x;
		}
		return x;
	}

	public TankState tankState = TankState.Alive;

	public GunTurretState gunturretState;

	public bool Tank_AI_life;

	public bool Tank_Boss;

	public int Tank_No;

	public string Tank_Name;

	public bool Tank_PaoTa;

	public EnemyType enemyType;

	public int playerTankLV;

	public BoxCollider Tank_BOX1;

	public bool Tank_Building;

	public GameObject Tank_0;

	/// <summary>
	/// Tank_ID 1 is the one that gets the sounds, screen flashes and camera shake here. The parity
	/// of an ID decides which side it is on.
	/// </summary>
	public int Tank_ID;

	public int tank_life;

	/// <summary>
	/// Maximum life. Tank_Up clamps tank_life to it, and resetEnemy and pickup 3 restore it.
	/// </summary>
	public int tank_life_0 = 5;

	/// <summary>
	/// Last life value LifeChange has seen.
	/// </summary>
	private float tank_life_1;

	public int tank_power;

	public int tank_defense;

	public Transform tank_PT;

	public Transform tank_PK;

	public Transform tank_PT_0;

	public Transform PT_back_Direction;

	/// <summary>
	/// Hull yaw (x) and turret yaw (y) as integers, refreshed by YG1 each driving frame.
	/// </summary>
	public int x;

	public int y;

	/// <summary>
	/// JD1 is the target hull heading, sorted into eight bands. JD2 is the turret target, which
	/// UpdateMove turns toward after subtracting 180.
	/// </summary>
	public int JD1;

	public int JD2;

	public int JD2_0;

	/// <summary>
	/// YG_1 makes the tank accelerate when set and coast to a stop when clear.
	/// </summary>
	public bool YG_1;

	public bool YG_2;

	private float YG_wc;

	/// <summary>
	/// Index 1 stops shield-piercing damage and index 2 blocks all damage in Tank_Hurt.
	/// </summary>
	public bool[] Tank_ZT = new bool[10];

	/// <summary>
	/// Source 0 is the engine, whose volume UpdateMove fades. Source 1 is the pickup sound.
	/// </summary>
	public AudioSource[] Tank_Sound = new AudioSource[10];

	public bool[] Tank_Sound_0 = new bool[10];

	/// <summary>
	/// 0 is the default unlimited shell, 1, 2, 3 and 5 use tank_bullet_Num rounds, and -1 fires
	/// nothing.
	/// </summary>
	public int tank_bullet_kind;

	public int tank_bullet_Num;

	public Transform tank_fire1;

	/// <summary>
	/// Anchor for floating hit and pickup texts. Tank_Up keeps it on the tank with no rotation.
	/// </summary>
	public Transform tank_Mass;

	/// <summary>
	/// When set, UpdateMove runs the wreck animation instead of driving.
	/// </summary>
	public bool Tank_Dead_Boom_0;

	public float Tank_Dead_Boom_time;

	public Transform tank_boom;

	/// <summary>
	/// Tank_ID that owns the last enemy bullet to hit this tank.
	/// </summary>
	public int tank_Killer;

	public ParticleSystem tank_foot;

	public ParticleSystem tank_yan;

	public Transform tank_Guang;

	public float tank_foot_x;

	public bool tank_getbox;

	public Bullet tank_bullet0;

	public Bullet tank_bullet1;

	public Bullet tank_bullet2;

	public Bullet tank_bullet3;

	public Bullet tank_bullet4;

	public Bullet tank_bullet5;

	public Bullet tank_bullet6;

	public M_BOX5 m_box5;

	public Transform m_box6;

	public Transform m_box7;

	public bool m_BOX1;

	public bool m_BOX2;

	public bool m_BOX3;

	public bool m_BOX6;

	/// <summary>
	/// Signed current speed in units per frame-step. Translate multiplies it by 10 and by
	/// tank_speed_net, and Tank_Up scales smoke and track dust by its share of tank_movespeed_0.
	/// </summary>
	public float tank_movespeed = 0.1f;

	public float tank_movespeed_add = 0.08f;

	public float tank_speed_net = 1f;

	public float tank_movespeed_0 = 0.1f;

	public float tank_rotationspeed = 100f;

	public float tank_ptspeed = 100f;

	public float tank_speedup_time;

	public float tank_fireup_time;

	public float tank_cameraup_time;

	/// <summary>
	/// Remaining shield time. While it is above 0, UpdateMove keeps tank_dun_0 set.
	/// </summary>
	public float tank_dun_time;

	public bool tank_dun_0;

	/// <summary>
	/// Time left before the next shot. Fire reloads it from tank_firetime_0 times a per-kind
	/// factor.
	/// </summary>
	public float tank_firetime;

	public float tank_firetime_0;

	private Color yan_colot;

	public bool tank_PZ_build;

	public float Bullet_Out;

	public float Bullet_Out_Random;

	/// <summary>
	/// Fraction per second used to slerp the hull toward its JD1 heading.
	/// </summary>
	public float rotatespeed = 7f;

	public int Tank_Score;

	public bool Player_MB_0;

	private Color Life1_color;

	private Color Life2_color;

	public bool YG222 = true;

	public float life_a = 1f;

	private Vector3 PT_pos;

	public Transform this_transform;

	/// <summary>
	/// Model number to build. MX_Restart compares it with Tank_MX0, the last model built.
	/// </summary>
	public int Tank_MX = 1;

	public int Tank_MX0;

	private GameObject tank_mx0;

	private GameObject tank_mx;

	private Transform tank_mx_T;

	private Transform tank_mx_S;

	private Vector3 tank_mx_T_pos;

	private Vector3 tank_mx_S_pos;

	private Vector3 tank_mx_Locpos;

	public float box_y0;

	public float box_z1;

	public float box_y2;

	/// <summary>
	/// Fire_Animation_Transform is the turret model and Fire_Animation_Transform0 is the hull
	/// model, both set in MX_Start.
	/// </summary>
	public Transform Fire_Animation_Transform;

	public Transform Fire_Animation_Transform0;

	private int dd1;

	private float angle;

	private MeshRenderer mesh;

	private MeshRenderer mesh0;

	private float fire_animation_time;

	private bool incamera;

	/// <summary>
	/// Horizontal launch speeds of the turret (boom1_*) and hull (boom0_*) in the wreck animation.
	/// boom1 and boom0 are the falling vertical speeds.
	/// </summary>
	public float boom1_x;

	public float boom1_z;

	public float boom0_x;

	public float boom0_z;

	public float boom1 = 5f;

	public float boom0 = 3f;

	private Vector3 pt_y;

	/// <summary>
	/// Hull position when it died, used as its lowest height while it is a wreck.
	/// </summary>
	private Vector3 ps_y;

	private Vector3 PT_pos0;

	private Vector3 PS_pos0;

	/// <summary>
	/// One-time switch for the first wreck frame, which disables the hull collider and darkens it.
	/// </summary>
	private bool boom;

	private bool PT_pos_0 = true;

	private float box3_time = 0.16f;

	public bool Cannot_Fire;

	public int JDPDW;

	private int attack_random;

	/// <summary>
	/// Speed held while a hit stall is running and restored when YZ_time reaches 0.
	/// </summary>
	private float YZ_speed;

	private float YZ_time;

	private string hit_text;

	private Transform jichuan;

	public bool Result_Cannot_Hurt;

	/// <summary>
	/// Length of the last cooldown Fire set.
	/// </summary>
	public float fire_time_max;

	private GameObject go;

	private Vector3 bullet_pos;

	private Quaternion bullet_rot;

	private Vector3 bullet_rot_eu;

	private Bullet BB;

	private Box_Gold bg;

	private string bgname;

	private int tbn;
}
