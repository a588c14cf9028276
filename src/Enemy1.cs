/*
 * Drives an AI tank that picks a movement target, finds the nearest opposing tank or nearby
 * building to aim at, fires, and handles its own death. Start copies stats from the attached
 * Enemy0 data, puts the tank on a team by the parity of Tank_ID (odd is blue, even is red) and
 * points list1 at the other team's list. Each frame Update calls KZ1, which runs Enemy1Move to
 * choose an aim target and KZ11 to set the turret angle JD2, then steers the body angle JD1 toward
 * AI_Move_MB through KZ10. The DD coroutine reschedules itself every 1.5 to 4 seconds to
 * re-randomize aim offsets and sometimes the movement target. Bosses also run a timed sweep-fire
 * cycle in BOSS_Update and a shared death countdown before the game result.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class Enemy1 : Tank {
	private int TB = 1;

	public Transform Enemy1_Box;

	private int Killer;
	public Enemy1_JC Enemy1_JC_1;

	public Transform Enemy1_MB;

	/// <summary>
	/// Own (ex1, ey1) and aim target (tx1, ty1) positions on the XZ plane, written by Enemy1Move
	/// and read by KZ11.
	/// </summary>
	public float ex1;

	public float ey1;

	public float tx1;

	public float ty1;

	public float zx1;

	public float zy1;

	public float jd01;

	public int jd1;

	public int jd11;

	public float jd;

	public Transform Enemy_JC;

	public Enemy0 Enemy1_enemy0;

	/// <summary>
	/// Seconds before KZ1 starts steering toward AI_Move_MB; Start sets it to 2 and KZ1 counts it
	/// down to exactly 0.
	/// </summary>
	public float out_time;

	/// <summary>
	/// Period of the get_item_time cycle; get_item_time is exactly 0 for one frame in each 3
	/// seconds, and only on that frame can KZ11 roll for a box.
	/// </summary>
	private float get_item_time1 = 3f;

	/// <summary>
	/// Boss fire interval outside a sweep; lowered by 0.1 at each sweep start and reset to 1.5 once
	/// it falls to the life-based floor in BOSS_Update.
	/// </summary>
	private float bbs = 1.5f;

	public Transform AI_Move_MB;


	/// <summary>
	/// Random offsets added to the movement target position in KZ10, drifted by DD and clamped to
	/// ±3 on X and ±4 on Z.
	/// </summary>
	public float AI_Move_WC_X;
	public float AI_Move_WC_Z;

	/// <summary>
	/// Replaced in Start by the opposing team's list from Main, so later additions to and removals
	/// from that list show up in Enemy1Move's scan.
	/// </summary>
	ArrayList list1 = new ArrayList();

	/// <summary>
	/// Index of this boss's slot in AI.Instance.BOSS, cleared when the boss dies so BOSS_ALL_Dead
	/// can tell when every boss is gone.
	/// </summary>
	private int boss_num;

	/// <summary>
	/// Counts finished boss sweeps; dw % 3 picks which of the three effects runs after each sweep.
	/// </summary>
	private int dw;

	/// <summary>
	/// Makes the Boss_DW6 effect fire exactly once, on the first BOSS_Update call.
	/// </summary>
	private int boss_DW6 = 1;

	public int bornNo;

	public bool Enemy1_SJ = true;

	public int Enemy1_Kind = 1;

	private float get_item_time;

	private int bn;

	private bool boss_ss;

	private float boss_ss_time;

	private int ss_jd2;

	private int mb_random;

	private float boos_born_time;

	private float a;

	private float b;

	/// <summary>
	/// Firing gate: KZ11 sets it true within dist00 of the aim target and false outside, and KZ1
	/// fires only while it is true.
	/// </summary>
	private bool SD;

	public static event Enemy1.AienemyNumChanged aienemyNumChanged;

	private int dd_num;

	/// <summary>
	/// Furthest XZ distance at which Enemy1Move will pick an opposing tank: 50 normally, 100000 for
	/// a boss.
	/// </summary>
	private int fire_dist;

	private Vector3 em_pos1;

	private Vector3 em_pos2;

	private Vector3 em_pos3;

	private float em_dist1;

	private float em_dist2;

	private float dist_min;

	/// <summary>
	/// XZ distance within which KZ11 aims and allows firing: 6 normally, 20 for a boss.
	/// </summary>
	private int dist00 = 6;

	private float ex10;

	private float ey10;

	private float tx10;

	private float ty10;

	private float zx10;

	private float zy10;

	private float jd010;

	private int jd10;

	private int jd110;

	private float jd0;

	/// <summary>
	/// Per-tick random turret offset from DD, an integer from -15 to 14, added to JD2 in DD and
	/// KZ11.
	/// </summary>
	public int JD2_WC;

	private int AI_GetBox_x;

	/// <summary>
	/// Exact turret angle toward the aim target from KZ11, used when the boss sweep ends and when
	/// Cannot_Fire is set.
	/// </summary>
	public int kz11_jd2;

	private Vector3 pos11;

	private Vector3 pos22;

	private float dist11;

	public delegate void AienemyNumChanged(int i);

	public void Start() {
		this_transform = transform;
		out_time = 2f;
		Tank_Start();

		Tank_AI_life = true;
		Tank_ID = Enemy1_enemy0.Enemy0_No;
		Tank_Name = Enemy1_enemy0.Enemy0_name;
		Tank_Boss = Enemy1_enemy0.Enemy0_Tank_BOSS;

		fire_dist = 50;
		dist00 = 6;
		// Bosses take the first empty slot in AI.Instance.BOSS, turn 180 degrees, get unlimited
		// range and always move and aim toward the player's tank.
		if (Tank_Boss) {
			int num = 0;
			foreach (Enemy1 enemy in AI.Instance.BOSS) {
				if (enemy == null) {
					AI.Instance.BOSS[num] = transform.GetComponent<Enemy1>();
					boss_num = num;
					break;
				} else {
					num++;
				}
			}
			// 10000 is the value BOSS_Update reads as the start of its bullet-kind sequence.
			tank_bullet_Num = 10000;
			Main.Instance.boss_dead_time = 5f;
			fire_dist = 100000;
			dist00 = 20;
			transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y + 180f, 0f);
			AI.Instance.BOSS_0 = transform.GetComponent<Enemy1>();
			if (x != 71) {
				playerTankLV = Main.Instance.Main_Gamedata.gameData.Player_Tank_Level[x];
			}
			AI_Move_MB = Main.Instance.Main_Player_Tank0.transform;
			Enemy1_MB = Main.Instance.Main_Player_Tank0.transform;
			KZ10(Main.Instance.Main_Player_Tank0.transform);
		}



		// In a challenge, tanks with IDs 50 to 59 get no starting box and no minimap icon; others
		// get an icon by team, with kind 71 on the even team shown as icon 5.
		if (Challenge.Instance.Challenge_MinMission != 0) {
			if (Tank_ID >= 50 && Tank_ID < 60) {
			} else {
				GetBox(0);
				if (Tank_ID % 2 == 0) {
					if (Enemy1_enemy0.Enemy0_Tank_Kind == 71) {
						Mini_Map.Instance.ADD_Mini_Map1(transform, 5);
					} else {
						Mini_Map.Instance.ADD_Mini_Map1(transform, 2);
					}

				} else if (Tank_ID % 2 == 1) {
					Mini_Map.Instance.ADD_Mini_Map1(transform, 3);
				}
			}
			// Every challenge tank then gets a box numbered 10 plus its Enemy0_Tank_Buttle value.
			int buttleKind = 10 + Enemy1_enemy0.Enemy0_Tank_Buttle;
			GetBox(buttleKind);
		} else {
			tank_bullet_kind = -1;
			// Outside a challenge, get_item_time starts at -1e9 so it never reaches the 3-second
			// reset to 0, which keeps KZ11's box roll from ever running.
			get_item_time = -1e9f;
		}

		Tank_MX = Enemy1_enemy0.Enemy0_Tank_Kind;
		if (Tank_MX == 10005) {
			Mini_Map.Instance.ADD_Mini_Map1(transform, 5);
		}
		MX_Start(Tank_MX);


		// Kind 71 gets the same no-box setup and YG_1 forced true; below, it also skips the DD
		// loop and Move_MB_Set, so without a boss target it keeps no movement target.
		if (Tank_MX == 71) {
			tank_bullet_kind = -1;
			get_item_time = -1e9f;
			YG_1 = true;
		}
		tank_life_0 = 1;
		tank_life_0 = Enemy1_enemy0.Enemy0_Tank_Life;
		tank_life = tank_life_0;
		tank_power = Enemy1_enemy0.Enemy0_Tank_Power;
		tank_movespeed_0 = Enemy1_enemy0.Enemy0_Tank_Speed;

		// Actual speed starts at 0; tank_movespeed_0 holds the configured speed.
		tank_movespeed = 0;
		Music_Start();
		jd1 = 0;
		jd11 = 0;
		tank_rotationspeed = 3; //敌人转向速度
		tank_firetime_0 = 1.8f; //敌小方坦克开火时间间隔
		// Both body (JD1) and turret (JD2) angles start at 180 degrees.
		JD1 = 180;
		JD2 = 180;

		if (Enemy1_enemy0.Enemy0_Tank_Kind != 71) {
			SJ();
		}
		Tank_Sound_0[0] = true;
		if (Tank_ID % 2 == 1) {
			Main.Instance.m_EnemyList_Blue.Add(this);
		} else if (Tank_ID % 2 == 0) {
			Main.Instance.m_EnemyList_Red.Add(this);
		}
		Main.Instance.m_EnemyList.Add(this);




		// list1 holds the other team: odd IDs scan the red list, even IDs the blue list.
		if (Tank_ID % 2 == 1) {
			list1 = Main.Instance.m_EnemyList_Red;
		} else if (Tank_ID % 2 == 0) {
			list1 = Main.Instance.m_EnemyList_Blue;
		}



		if (Enemy1_enemy0.Enemy0_Tank_Kind != 71) {
			Move_MB_Set();
		}

	}

	/// <summary>
	/// Starts one DD tick; DD calls SJ again at its end, so a single call keeps the loop running
	/// for the tank's lifetime.
	/// </summary>
	public void SJ() {
		StartCoroutine(DD(UnityEngine.Random.Range(1.5f, 4f)));
	}


	/// <summary>
	/// Runs each frame for a boss in mission 20: sets the bullet kind from tank_bullet_Num, starts
	/// a 10-second turret sweep with 0.2-second fire when that number falls into (9900, 9980], then
	/// resets it to 10000.
	/// </summary>
	private void BOSS_Update() {
		if (boss_DW6 > 0) {
			boss_DW6--;
			TX_Manage.Instance.Boss_DW6_Set(transform.GetComponent<Tank>());
		}
		SD = true;
		m_BOX2 = false;
		bn = tank_bullet_Num;
		// Fire interval floor: min(0.2, 0.4 × life fraction). At full life bbs resets to 1.5 once
		// it is 0.2 or below; at 25% life the floor is 0.1, so bbs can drop one more step before
		// resetting.
		float num = (float)tank_life / (float)tank_life_0;
		if (bbs <= Mathf.Min(0.2f, 0.4f * num)) {
			bbs = 1.5f;
		}
		// During a sweep the 0.2-second interval set below is kept instead of bbs.
		if (!boss_ss) {
			tank_firetime_0 = bbs;
		}

		if (bn == 10000) {
			tank_bullet_kind = 1;
		} else if (bn == 9999) {
			tank_bullet_kind = 2;
		} else if (bn == 9990) {
			tank_bullet_kind = 3;
		} else if (bn == 9980) {
			tank_bullet_kind = 5;
		} else if (bn == 9989) {
			tank_bullet_kind = 2;
		}

		// Setting the number to 9000 takes it out of this range, so the sweep starts once; it is
		// restored to 10000 when the sweep ends.
		if (bn <= 9980 && bn > 9900) {
			tank_bullet_kind = 1;
			tank_bullet_Num = 9000;
			boss_ss = true;
			ss_jd2 = y + 90;
			tank_bullet_kind = 0;
			tank_firetime_0 = 0.2f;
			bbs -= 0.1f;
		}
		// Sweep timeline: the turret turns +2 degrees per frame for 2 seconds, -2 for the next 2,
		// +2 for the next 2, then snaps to kz11_jd2 from 6 to 8 seconds; nothing changes from 8 to
		// 10 seconds.
		if (boss_ss) {
			boss_ss_time += Time.deltaTime;
			if (boss_ss_time <= 2f) {
				ss_jd2 += 2;
				JD2 = ss_jd2;
			} else if (boss_ss_time <= 4f) {
				ss_jd2 -= 2;
				JD2 = ss_jd2;
			} else if (boss_ss_time <= 6f) {
				ss_jd2 += 2;
				JD2 = ss_jd2;
			} else if (boss_ss_time <= 8f) {
				ss_jd2 -= 2;
				JD2 = kz11_jd2;
			}
			if (boss_ss_time > 10f) {
				boss_ss = false;
				JD2 = kz11_jd2;
				boss_ss_time = 0f;
				tank_bullet_Num = 10000;
				mb_random = UnityEngine.Random.Range(0, 100);
				if (dw % 3 == 0) {
					TX_Manage.Instance.Boss_DW4_Set(transform.GetComponent<Tank>());
				} else if (dw % 3 == 1) {
					TX_Manage.Instance.Boss_DW2_Set(transform.GetComponent<Tank>());
				} else if (dw % 3 == 2) {
					TX_Manage.Instance.Boss_DW7_Set(transform.GetComponent<Tank>());
				}
				dw++;
			}
		}

		// One wrap step keeps JD2 in range when it is only slightly out, e.g. 362 becomes 2 and -4
		// becomes 356.
		if (JD2 > 360) {
			JD2 -= 360;
		} else if (JD2 < 0) {
			JD2 += 360;
		}
	}

	/// <summary>
	/// Picks the movement target for KZ1: mb_random is an integer 0 to 99, so the general case
	/// gives 51% no target and otherwise building A[0], or the player for a boss.
	/// </summary>
	public void Move_MB_Set() {
		mb_random = UnityEngine.Random.Range(0, 100);
		if (mb_random <= 50) {
			AI_Move_MB = null;
			if (Tank_Boss) {
				AI_Move_MB = Main.Instance.Main_Player_Tank0.transform;
			}
		} else if (Challenge.Instance.BuildA_Transform[0] != null) {
			AI_Move_MB = Tank_Boss ? Main.Instance.Main_Player_Tank0.transform : Challenge.Instance.BuildA_Transform[0].transform;
		}

		// Some IDs override the general choice with their own no-target chance; IDs 12 and 14 use
		// <= 0, so only a roll of 0 (1%) leaves them without a target.
		switch (Tank_ID) {
			case 3:
				if (mb_random <= 30) {
					AI_Move_MB = null;
				} else {
					if (Challenge.Instance.BuildA_Transform[0] != null) {
						AI_Move_MB = Challenge.Instance.BuildA_Transform[0].transform;
					} else {
						AI_Move_MB = Main.Instance.Main_Player_Tank0.transform;
					}
				}
				break;
			case 2:
				if (mb_random <= 10) {
					AI_Move_MB = null;
				} else {
					AI_Move_MB = Main.Instance.Main_Player_Tank0.transform;
				}
				break;
			case 4:
				if (mb_random <= 40) {
					AI_Move_MB = null;
				} else {
					if (Challenge.Instance.BuildA_Transform[0] != null) {
						AI_Move_MB = Challenge.Instance.BuildA_Transform[0].transform;
					} else {
						AI_Move_MB = Main.Instance.Main_Player_Tank0.transform;
					}
				}
				break;
			case 6:
				if (mb_random <= 20) {
					AI_Move_MB = null;
				} else {
					AI_Move_MB = Main.Instance.Main_Player_Tank0.transform;
				}
				break;
			case 8:
				if (mb_random <= 10) {
					AI_Move_MB = null;
				} else {
					if (Challenge.Instance.BuildA_Transform[0] != null) {
						AI_Move_MB = Challenge.Instance.BuildA_Transform[0].transform;
					} else {
						AI_Move_MB = Main.Instance.Main_Player_Tank0.transform;
					}
				}
				break;
			case 10:
				if (mb_random <= 15) {
					AI_Move_MB = null;
				} else {
					AI_Move_MB = Main.Instance.Main_Player_Tank0.transform;
				}
				break;
			case 12:
				if (mb_random <= 0) {
					AI_Move_MB = null;
				} else {
					AI_Move_MB = Main.Instance.Main_Player_Tank0.transform;
				}
				break;
			case 14:
				if (mb_random <= 0) {
					AI_Move_MB = null;
				} else {
					if (Challenge.Instance.BuildA_Transform[0] != null) {
						AI_Move_MB = Challenge.Instance.BuildA_Transform[0].transform;
					} else {
						AI_Move_MB = Main.Instance.Main_Player_Tank0.transform;
					}
				}
				break;
			case 16:

				if (mb_random <= 50) {
					AI_Move_MB = null;
				} else {
					if (Challenge.Instance.BuildA_Transform[0] != null) {
						AI_Move_MB = Challenge.Instance.BuildA_Transform[0].transform;
					} else {
						AI_Move_MB = Main.Instance.Main_Player_Tank0.transform;
					}

				}
				break;

			case 1002:
				if (mb_random <= 40) {
					AI_Move_MB = null;
					if (Tank_Boss) {
						AI_Move_MB = Main.Instance.Main_Player_Tank0.transform;
					}
				} else {
					AI_Move_MB = Main.Instance.Main_Player_Tank0.transform;
				}
				break;
		}
	}

	private void Update() {
		boos_born_time += Time.deltaTime;
		if (Tank_Boss) {
			if (Challenge.Instance.Challenge_MinMission == 20) {
				BOSS_Update();
			} else {
				tank_bullet_kind = 5;
				tank_bullet_Num = 100;
			}
		} else if (Tank_PaoTa) {
			tank_movespeed_0 = 0f;
		}
		// A boss registered as AI.Instance.BOSS_0 stops obstacle turning, steering and firing once
		// its death countdown has started (boss_dead_time below 5).
		if (Tank_Boss && AI.Instance.BOSS_0 == GetComponent<Enemy1>() &&
			Main.Instance.boss_dead_time < 5f) {
		} else {
			// While the obstacle detector reports a blockage, JD1 turns one degree per frame in
			// the reported direction.
			if (Enemy1_JC_1.JC_ZT) {
				if (Enemy1_JC_1.JC_Foward == 1) {
					//右
					JD1++;
				} else {
					JD1--;
				}
			}
			Enemy_JC.transform.position = transform.position;
			Enemy_JC.transform.rotation = transform.rotation;
			get_item_time += Time.deltaTime;
			// Resets to exactly 0 every 3 seconds; KZ1 runs later in the same frame, so KZ11 sees
			// the 0 value on that frame.
			if (get_item_time >= get_item_time1) {
				get_item_time = 0f;
			}
			KZ1();
		}
		// Death is handled here once life reaches zero; the branch taken depends on boss status
		// and the challenge mission number.
		if (tank_life <= 0 && Tank_AI_life) {
			if (!Tank_Boss) {
				if (!Tank_PaoTa) {
					Dead_Boom();
				}
				if (Challenge.Instance.Challenge_MinMission > 0 && Challenge.Instance.Challenge_MinMission < 10000) {
					// num is 0 to 99: values 0 and 1 (2%) drop an Enemy1_Box for non-turret tanks,
					// every other value drops gold.
					int num = UnityEngine.Random.Range(0, 100);
					if (num <= 1 && !Tank_PaoTa) {
						UnityEngine.Object.Instantiate(Enemy1_Box, tank_Mass.transform.position, tank_Mass.transform.rotation);
					}
					if (num > 1) {
						TX_Manage.Instance.Drop_Box_Gold(transform);
					}

					if (AI.Instance.AI_0 && !AI.Instance.BOSS_ON && Challenge.Instance.Challenge_Result != 2 && Tank_ID < 100) {
						Main.Instance.kill_message(tank_Killer, Tank_ID);
					}
					if (MissionManage.Instance) MissionManage.Instance.Misssion_Message(1);
					// A destroyed turret lowers its team's turret count, leaves its team list,
					// spawns two explosion effects, moves to Mini_Map's removal position and is
					// destroyed.
					if (Tank_PaoTa) {
						if (Tank_ID % 2 == 1) {
							AI.Instance.PaoTa_Blue_Num -= 1;
							Main.Instance.m_EnemyList_Blue.Remove(transform.GetComponent<Tank>());
						} else if (Tank_ID % 2 == 0) {
							AI.Instance.PaoTa_Red_Num -= 1;
							Main.Instance.m_EnemyList_Red.Remove(transform.GetComponent<Tank>());
						}
						UnityEngine.Object.Instantiate(TX_Manage.Instance.Tank_BoomOver, new Vector3(this_transform.position.x, this_transform.position.y - 0.1f, this_transform.position.z), new Quaternion(0f, 90f, 90f, 1f));
						UnityEngine.Object.Instantiate(tank_boom, new Vector3(this_transform.position.x, this_transform.position.y + 0.5f, this_transform.position.z), new Quaternion(0f, 90f, 90f, 1f));
						transform.position = Mini_Map.Instance.Remove_Pos(transform);


						UnityEngine.Object.Destroy(Tank_0.gameObject);
					}
					Dead();
				} else if (Challenge.Instance.Challenge_MinMission == 10001) {
					Dead();
					if (!Tank_PaoTa) {
						AI.Instance.AI_RED--;
						aienemyNumChanged.Invoke(1);
					}
					if (Tank_PaoTa) {
						if (Tank_ID % 2 == 1) {
							AI.Instance.PaoTa_Blue_Num -= 1;
							Main.Instance.m_EnemyList_Blue.Remove(transform.GetComponent<Tank>());
						} else if (Tank_ID % 2 == 0) {
							AI.Instance.PaoTa_Red_Num -= 1;
							Main.Instance.m_EnemyList_Red.Remove(transform.GetComponent<Tank>());
						}
					}
				} else if (Challenge.Instance.Challenge_MinMission >= 10002) {
					Dead();
					if (!Tank_PaoTa) {
						AI.Instance.AI_RED--;
					}

					if (Tank_PaoTa) {
						if (Tank_ID % 2 == 1) {
							AI.Instance.PaoTa_Blue_Num -= 1;
							Main.Instance.m_EnemyList_Blue.Remove(transform.GetComponent<Tank>());
						} else if (Tank_ID % 2 == 0) {
							AI.Instance.PaoTa_Red_Num -= 1;
							Main.Instance.m_EnemyList_Red.Remove(transform.GetComponent<Tank>());
						}
					}
				} else {
					Learn.Instance.Kill_Learn_Tank();
					UnityEngine.Object.Instantiate(TX_Manage.Instance.Tank_BoomOver, new Vector3(this_transform.position.x, this_transform.position.y - 0.1f, this_transform.position.z), new Quaternion(0f, 90f, 90f, 1f));
					UnityEngine.Object.Instantiate(tank_boom, new Vector3(this_transform.position.x, this_transform.position.y + 0.5f, this_transform.position.z), new Quaternion(0f, 90f, 90f, 1f));
					UnityEngine.Object.Destroy(Tank_0.gameObject);
					Learn.Instance.RW_Fire_Num--;
				}
			} else if (Tank_Boss) {
				AI.Instance.BOSS_0 = transform.GetComponent<Enemy1>();
				AI.Instance.BOSS[boss_num] = null;
				Main.Instance.boss_dead_time -= Time.deltaTime;
				if ((int)(Main.Instance.boss_dead_time * 100f) % 10 == 0) {
					Camera_0.Instance.Camera_ZD(0.2f);
					// Hit sparks play until 1.5 seconds remain, explosions after that.
					if (Main.Instance.boss_dead_time >= 1.5f) {
						UnityEngine.Object.Instantiate(TX_Manage.Instance.TX_Hit, new Vector3(transform.position.x + UnityEngine.Random.Range(-0.5f, 0.5f), transform.position.y + UnityEngine.Random.Range(0.5f, 1.5f), transform.position.z + UnityEngine.Random.Range(-0.5f, 0.5f)), new Quaternion(0f, 90f, 90f, 1f));
					} else {
						UnityEngine.Object.Instantiate(tank_boom, new Vector3(transform.position.x + UnityEngine.Random.Range(-0.5f, 0.5f), transform.position.y + UnityEngine.Random.Range(0f, 0.5f), transform.position.z + UnityEngine.Random.Range(-0.5f, 0.5f)), new Quaternion(0f, 90f, 90f, 1f));
					}
				}
				// When the countdown ends the result is shown only if every boss slot is empty,
				// and the timer is reset to 5 for the next boss.
				if (Main.Instance.boss_dead_time <= 0f) {
					if (Tank_Boss) {
						if (BOSS_ALL_Dead()) {
							AI.Instance.BOSS_ON = false;
							Main.Instance.Main_Result();
						}
					}
					UnityEngine.Object.Destroy(Tank_0.gameObject);
					Main.Instance.boss_dead_time = 5f;
				}
			}
		}
	}

	/// <summary>
	/// True only when every slot in AI.Instance.BOSS is null.
	/// </summary>
	private bool BOSS_ALL_Dead() {
		foreach (Enemy1 enemy in AI.Instance.BOSS) {
			if (enemy != null) {
				return false;
			}
		}
		return true;
	}

	/// <summary>
	/// Per-frame AI step: picks an aim target, keeps JD1 within 0 to 360, moves, fires when
	/// allowed, and after out_time expires steers toward AI_Move_MB.
	/// </summary>
	public void KZ1() {
		Enemy1Move();
		if (JD1 > 360) {
			JD1 = JD1 - 360;
		}
		if (JD1 < 0) {
			JD1 = 360 + JD1;
		} else {
			JD1 = JD1;
		}
		if (Tank_0) {
			UpdateMove();
			if (JD1 > 360) {
				YG_1 = false;
			} else {
			}
			// Tanks with IDs below 100 fire only while KZ11 has set SD; higher IDs fire without SD
			// once 5 seconds have passed since spawn.
			if (Tank_ID < 100) {
				if (JD2 < 360 && SD) {
					gunturretState = GunTurretState.Shoot;
					Fire();
				}
			} else if (boos_born_time >= 5f) {
				Fire();
			}
		}
		if (out_time >= 0f) {
			out_time = Mathf.Max(0f, out_time - Time.deltaTime);
		}
		// Steering happens only after out_time has reached exactly 0, which the Max clamp above
		// guarantees.
		if (out_time.Equals(0f) && !(AI_Move_MB == null)) {
			KZ10(AI_Move_MB.transform);
		}
	}

	/// <summary>
	/// One AI tick: a 20% chance of setting YG_1 false, new random aim offsets, a small random
	/// drift of the movement offsets, and a new movement target every 10 ticks (every tick for a
	/// boss).
	/// </summary>
	public IEnumerator DD(float TIME1) {
		yield return new WaitForSeconds(TIME1);



		// Range(0, 10) gives 0 to 9, so values 8 and 9 (20%) set YG_1 false.
		int num = UnityEngine.Random.Range(0, 10);
		if (num >= 8) {
			YG_1 = false;
		} else {
			YG_1 = true;
		}
		// A boss at z of 14 or more always gets YG_1 true.
		if (Tank_Boss) {
			if (transform.position.z >= 14f) {
				YG_1 = true;
			}
		}
		JD2_WC = UnityEngine.Random.Range(-15, 15);
		jd = UnityEngine.Random.Range(-2f, 2f);
		a += 1f;

		if (Tank_ID < 100) {
			JD2 = JD2 + JD2_WC;
		}

		AI_Move_WC_X = Mathf.Max(-3, Mathf.Min(3, AI_Move_WC_X + UnityEngine.Random.Range(-0.1f, 0.1f)));
		AI_Move_WC_Z = Mathf.Max(-4, Mathf.Min(4, AI_Move_WC_Z + UnityEngine.Random.Range(-0.15f, 0.15f)));
		dd_num++;
		if (Tank_Boss) {
			Move_MB_Set();
		}
		if (dd_num >= 10) {
			dd_num = 0;
			Move_MB_Set();
		}
		SJ();
	}

	/// <summary>
	/// Chooses Enemy1_MB, the aim target: when AI.Instance.AI_0 is set, the nearest live tank of
	/// the other parity within fire_dist on the XZ plane, with nearby buildings able to override.
	/// </summary>
	public void Enemy1Move() {
		if (AI.Instance.AI_0) {
			// dist_min of 0 marks that no candidate has been found yet.
			dist_min = 0f;
			foreach (Tank tank1 in list1) {
				if (tank1 != null) {
					if (tank1.Tank_ID != Tank_ID) {
						if (tank1.Tank_ID % 2 != Tank_ID % 2) {
							if (!tank1.Tank_Dead_Boom_0) {
								// Kind 71 tanks ignore tanks with IDs 1 to 8.
								if (!(tank1.Tank_ID >= 1 && tank1.Tank_ID <= 8 && Enemy1_enemy0.Enemy0_Tank_Kind == 71)) {
									this.em_pos1 = base.transform.position;
									this.em_pos2 = tank1.transform.position;
									this.em_dist1 = 1000f;
									this.em_dist2 = UnityEngine.Vector2.Distance(new UnityEngine.Vector2(this.em_pos1.x, this.em_pos1.z), new UnityEngine.Vector2(this.em_pos2.x, this.em_pos2.z));
									if (this.em_dist2 <= (float)this.fire_dist) {
										if (this.dist_min == 0f || this.dist_min > this.em_dist2) {
											this.dist_min = this.em_dist2;
											this.Enemy1_MB = tank1.transform;
										}
									}
								}
							}
						}
					}
				}
			}
		}
		// Even-ID tanks within 4 units of BuildA001 aim at it instead.
		if (NewBornManage.Instance.BuildA001 != null) {
			em_pos1 = base.transform.position;
			em_pos3 = NewBornManage.Instance.BuildA001.transform.position;
			em_dist1 = UnityEngine.Vector2.Distance(new UnityEngine.Vector2(em_pos1.x, em_pos1.z), new UnityEngine.Vector2(em_pos3.x, em_pos3.z));
			if (em_dist1 < 4f) {
				if (NewBornManage.Instance.BuildA001 != null) {
					if (Tank_ID % 2 == 0) {
						Enemy1_MB = NewBornManage.Instance.BuildA001;
					}
				}
			}
		}
		// Odd-ID tanks aim at any B building within 4 units whose BuildDestroy is below 5; with
		// several in range the last one in the list wins.
		if (Tank_ID % 2 == 1) {
			if (Challenge.Instance.BuildB_Num > 0) {
				foreach (Build item in Challenge.Instance.BuildB_Transform) {
					if (item != null) {
						if ((int)item.BuildDestroy < 5) {
							em_pos1 = base.transform.position;
							em_pos3 = item.transform.position;
							em_dist1 = UnityEngine.Vector2.Distance(new UnityEngine.Vector2(em_pos1.x, em_pos1.z), new UnityEngine.Vector2(em_pos3.x, em_pos3.z));
							if (em_dist1 < 4f) {
								Enemy1_MB = item.transform;
							}
						}
					}
				}
			}
		}
		// If no target was ever found, tx1 and ty1 keep their old values and KZ11 is not called.
		if (Enemy1_MB != null) {
			tx1 = Enemy1_MB.transform.position.x;
			ty1 = Enemy1_MB.transform.position.z;
		}
		ex1 = base.transform.position.x;
		ey1 = base.transform.position.z;
		if (Enemy1_MB != null) {
			if (!Enemy1_JC_1.JC_ZT) {
				KZ11();
			}
		}
	}

	/// <summary>
	/// Sets JD1 to the heading from this tank toward mb's position plus the AI_Move_WC offsets,
	/// with 0 as +Z and 90 as +X; e.g. dx = 3, dz = 0 gives atan(0) = 0, so JD1 = 90, while dx = -3
	/// gives 270.
	/// </summary>
	public void KZ10(Transform mb) {
		ex10 = base.transform.position.x;
		ey10 = base.transform.position.z;
		tx10 = mb.transform.position.x + AI_Move_WC_X;
		ty10 = mb.transform.position.z + AI_Move_WC_Z;
		// Angles to the right (dx >= 0) are 90 minus the atan angle and to the left 270 minus it,
		// which covers all 360 degrees from atan's -90 to 90 output; dx = 0 gives atan(±infinity)
		// = ±90 degrees, so JD1 is 0 or 180.
		if (tx10 >= ex10) {
			zx10 = tx10 - ex10;
			zy10 = ty10 - ey10;
			jd010 = Mathf.Atan(zy10 / zx10);
			JD1 = 90 - (int)(jd010 / 3.1415927f * 180f) / 1;
		} else if (tx10 <= ex10) {
			zx10 = tx10 - ex10;
			zy10 = ty10 - ey10;
			jd010 = Mathf.Atan(zy10 / zx10);
			JD1 = 270 - (int)(jd010 / 3.1415927f * 180f) / 1;
		}
		JD1 = JD1 + (int)(jd0 * jd10);
	}

	/// <summary>
	/// Within dist00 of the aim target, enables firing and points JD2 at it using the same angle
	/// rule as KZ10, plus the random offsets; outside it, disables firing.
	/// </summary>
	public void KZ11() {
		this.pos11 = base.transform.position;
		this.pos22 = this.Enemy1_MB.transform.position;
		this.dist11 = UnityEngine.Vector2.Distance(new UnityEngine.Vector2(this.pos11.x, this.pos11.z), new UnityEngine.Vector2(this.pos22.x, this.pos22.z));
		if (this.dist11 <= (float)this.dist00) {
			if (this.get_item_time.Equals(0f)) {
				// On the one frame each 3 seconds when get_item_time is 0, a tank with a negative
				// ID rolls 0 to 49 and gets a box only for the listed values.
				if (Tank_ID < 0) {
					this.AI_GetBox_x = UnityEngine.Random.Range(0, 50);
					switch (this.AI_GetBox_x) {
						case 1:
							GetBox(1);
							break;
						case 2:
							GetBox(2);
							break;
						case 3:
							GetBox(3);
							break;
						case 4:
							GetBox(4);
							break;
						case 5:
							GetBox(5);
							break;
						case 6:
							GetBox(6);
							break;
						case 7:
							GetBox(7);
							break;
						case 11:
							GetBox(11);
							break;
						case 12:
							GetBox(12);
							break;
						case 13:
							GetBox(13);
							break;
						case 15:
							GetBox(15);
							break;
					}
				}
			}

			this.SD = true;
			this.Enemy1_SJ = false;
			if (this.tx1 >= this.ex1) {
				this.zx1 = this.tx1 - this.ex1;
				this.zy1 = this.ty1 - this.ey1;
				this.jd01 = UnityEngine.Mathf.Atan(this.zy1 / this.zx1);
				this.kz11_jd2 = 90 - (int)(this.jd01 / 3.1415927f * 180f) / 1;
			} else if (this.tx1 <= this.ex1) {
				this.zx1 = this.tx1 - this.ex1;
				this.zy1 = this.ty1 - this.ey1;
				this.jd01 = UnityEngine.Mathf.Atan(this.zy1 / this.zx1);
				this.kz11_jd2 = 270 - (int)(this.jd01 / 3.1415927f * 180f) / 1;
			}
			// During a boss sweep, BOSS_Update controls JD2, so only kz11_jd2 is updated here.
			if (!this.boss_ss) {
				this.JD2 = this.kz11_jd2 + (int)(this.jd * (float)this.jd11) + this.JD2_WC;
			}
			// Cannot_Fire replaces the randomized angle with the exact angle to the target.
			if (Cannot_Fire) {
				this.JD2 = this.kz11_jd2;
			}
		} else {
			this.SD = false;
			this.Enemy1_SJ = true;
		}
	}
}
