using UnityEngine;

/// <summary>
/// Effect and spawn bank of the battle scene. Callers clone most prefabs themselves; the methods
/// below clone the ones whose scripts need fields set, and set them on the clone before its Start.
/// </summary>
public class TX_Manage : MonoBehaviour {

	public static TX_Manage Instance;

	//炮弹与爆炸
	public Bullet TX_Bullet5_5;          //导弹爆炸（带Bullet5_5）
	public Bullet TX_Can_Bullet5_5;      //油桶爆炸（带Bullet5_5）
	public Transform TX_Bullet_JiChuan;  //击穿
	public Transform TX_Bullet_Tankai;   //弹开
	public Transform TX_Bullet_Des;      //子弹消失
	public Transform TX_Hit;             //击中火花
	public Transform TX_Tank_Fire;       //炮口火焰
	public Transform gunShot;
	public Transform Tank_BoomOver;
	public GameObject[] TankDead = new GameObject[5];  //坦克残骸

	//建筑与场景物件
	public Transform TX_Build_Des;
	public Transform TX_Build_Hit;
	public ParticleSystem BuildDestoryYan;
	public Transform woodBoom;
	public Transform wallBoom;
	public Transform stoneBoom;
	public Transform TX_Hui;             //爆炸焦痕

	//拾取
	public Transform Eat;
	public Item_Message TX_Item_Message; //道具图标
	public Box_Gold TX_Box_Gold;         //掉落箱

	//任务箱
	public Transform RW_Box;
	public Transform RW_Man_Box;
	public Transform RW_Box_Flag;

	//道具与技能
	public Tank_Dun TX_Tank_Dun;         //护盾
	public Mine TX_Mine;                 //地雷
	public HongZha_New TX_HongZha_New;   //轰炸机
	public HongZha TX_HongZha_KT;        //空投飞机（KT模式，KT_Box带BOX0）

	//BOSS副武器
	public Transform Boss_DW2;           //根物体带DeputyWeapon2
	public Transform Boss_DW4;           //子物体带DeputyWeapon4
	public Transform Boss_DW6;           //子物体带DeputyWeapon6
	public Transform Boss_DW7;

	//提示
	public HZ2 TX_HZ2;                   //空投横幅
	public Transform PS_TankLVUP;        //坦克升级

	void Awake () {
		Instance = this;
	}

	public void TX_Hit_Set (Vector3 pos, Quaternion rot) {
		Instantiate (TX_Hit, pos, rot);
	}

	public void Set_TX_Tank_Fire (Vector3 pos, Quaternion rot) {
		Instantiate (TX_Tank_Fire, pos, rot);
	}

	/// <summary>
	/// Floating text over a tank: 0 plain hit, 1 ricochet, 2 crit, 3 mine, 4 notice.
	/// </summary>
	public void Tank_Hit_TS (Transform at, string text, int kind) {
		World_UI.Instance.Born_HitTS (at.position, text, kind);
	}

	/// <summary>
	/// The bubble parents itself to the tank in its Start and removes itself after the time.
	/// </summary>
	public void Get_Tank_Dun (Transform tank, float seconds) {
		Tank_Dun dun = Instantiate (TX_Tank_Dun, tank.position, TX_Tank_Dun.transform.rotation) as Tank_Dun;
		dun.Tank_Dun_Parent = tank;
		dun.Tank_Dun_Time = seconds;
	}

	public void Mine_Set (Tank master) {
		Mine mine = Instantiate (TX_Mine, master.transform.position, TX_Mine.transform.rotation) as Mine;
		mine.Mine_Master = master;
	}

	public void Call_HongZha_New (Tank master) {
		HongZha_New hzn = Instantiate (TX_HongZha_New, master.transform.position, TX_HongZha_New.transform.rotation) as HongZha_New;
		hzn.HZN_Start (master);
	}

	/// <summary>
	/// Item icon over a tank; id picks the icon's material.
	/// </summary>
	public void Get_UseItem (Transform at, int id) {
		Item_Message im = Instantiate (TX_Item_Message, at.position, TX_Item_Message.transform.rotation) as Item_Message;
		im.IM_Parent = at;
		im.IM_kind = id;
	}

	/// <summary>
	/// Supply run for an item: a plane flies over the player's tank and drops a crate of that
	/// kind, which the tank turns into GetBox(code) when it drives over it.
	/// </summary>
	public void CallPlane (int code) {
		KT_Set (code, true);
	}

	/// <summary>
	/// Crate-mode plane. The crate spawner (BOX0) is a prefab the plane clones when it passes the
	/// tank, so the plane keeps the kind and sets it on the prefab then. A call not made by the
	/// player lets BOX0 draw the kind and lets the plane give up on a run along the x axis.
	/// </summary>
	void KT_Set (int code, bool player) {
		HongZha plane = Instantiate (TX_HongZha_KT, TX_HongZha_KT.transform.position, TX_HongZha_KT.transform.rotation) as HongZha;
		plane.KT = true;
		plane.isPlayerCall = player;
		plane.KT_X = code;
	}

	/// <summary>
	/// Loot box of a destroyed enemy or building. On normal missions Box_Gold draws the kind
	/// itself; in survival and the rob modes it does not, so medals or money are drawn here with
	/// the same odds (46 to 45).
	/// </summary>
	public void Drop_Box_Gold (Transform at) {
		if (Challenge.Instance.Challenge_MinMission < 10000) {
			Box_Gold_Set (at, 0);
		}
		else if (Random.Range (0, 91) < 46) {
			Box_Gold_Set (at, 4);
		}
		else {
			Box_Gold_Set (at, 3);
		}
	}

	//体力值
	public void Drop_Energy (Transform at) {
		Box_Gold_Set (at, 1);
	}

	//金条
	public void Drop_Gold (Transform at) {
		Box_Gold_Set (at, 5);
	}

	void Box_Gold_Set (Transform at, int kind) {
		Box_Gold bg = Instantiate (TX_Box_Gold, at.position, TX_Box_Gold.transform.rotation) as Box_Gold;
		bg.Box_Gold_Kind = kind;
	}

	/// <summary>
	/// Scorch mark under a blast, at the mark prefab's own height and lie.
	/// </summary>
	public void Set_Hui (Transform at) {
		Instantiate (TX_Hui, new Vector3 (at.position.x, TX_Hui.position.y, at.position.z), TX_Hui.rotation);
	}

	/// <summary>
	/// A blast seen on screen shakes the camera (the shake adds up to at most 0.6).
	/// </summary>
	public void Camera_Boom (Transform at) {
		if (Camera_0.Instance.InCamera (at)) {
			Camera_0.Instance.Camera_ZD (0.3f);
		}
	}

	/// <summary>
	/// Shield in front of the boss. DeputyWeapon6 sits on a child of the prefab root and finds
	/// the tank three levels up, so the root goes under the hull, a direct child of the tank.
	/// </summary>
	public void Boss_DW6_Set (Tank boss) {
		Boss_DW_Set (Boss_DW6, boss.Fire_Animation_Transform0);
	}

	/// <summary>
	/// Beam. DeputyWeapon4 sits on a child of the prefab root (it destroys that root when done)
	/// and finds the tank four levels up, so the root goes under the turret model, which sits
	/// under tank_PT.
	/// </summary>
	public void Boss_DW4_Set (Tank boss) {
		Boss_DW_Set (Boss_DW4, boss.Fire_Animation_Transform);
	}

	/// <summary>
	/// Missile. DeputyWeapon2 sits on the prefab root and finds the tank three levels up, so it
	/// goes under the turret model as well.
	/// </summary>
	public void Boss_DW2_Set (Tank boss) {
		Boss_DW_Set (Boss_DW2, boss.Fire_Animation_Transform);
	}

	public void Boss_DW7_Set (Tank boss) {
		Boss_DW_Set (Boss_DW7, boss.Fire_Animation_Transform);
	}

	/// <summary>
	/// The prefab root's own position, rotation and scale are its offset on the mount.
	/// </summary>
	void Boss_DW_Set (Transform weapon, Transform mount) {
		Transform dw = Instantiate (weapon, mount.position, mount.rotation) as Transform;
		dw.parent = mount;
		dw.localPosition = weapon.localPosition;
		dw.localRotation = weapon.localRotation;
		dw.localScale = weapon.localScale;
	}

	/// <summary>
	/// Supply drop announced by a banner (Main.Main_KT). The banner counter tells older banners
	/// of the same mode that a newer one is up.
	/// </summary>
	public void Set_HZ2 () {
		if (TX_HZ2.HZ2_FS == 2) {
			Main.Instance.hz2_z2++;
		}
		else {
			Main.Instance.hz2_z++;
		}
		HZ2 hz2 = Instantiate (TX_HZ2, TX_HZ2.transform.position, TX_HZ2.transform.rotation) as HZ2;
		hz2.HZ2_Text = "空投补给即将到达！";
		hz2.HZ2_1.text = hz2.HZ2_Text;
		KT_Set (0, false);
	}

	/// <summary>
	/// Level-up effect on the player's tank; it follows the tank's mass point.
	/// </summary>
	public void PS_TankLVUP_Set () {
		Transform mass = Main.Instance.Main_Player_Tank0.tank_Mass;
		Transform ps = Instantiate (PS_TankLVUP, mass.position, PS_TankLVUP.rotation) as Transform;
		ps.parent = mass;
	}
}
