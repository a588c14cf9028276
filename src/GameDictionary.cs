using UnityEngine;

/// <summary>
/// Data tables of the game: GD_GD_A0 holds the tank kinds (rows 0..30; player tanks 1..13, the
/// others are enemy-only), GD_GD_C0 the story missions 1..40 at index 0..39. Kept through scene
/// loads, the menu and the battle both read it.
/// </summary>
public class GameDictionary : MonoBehaviour {
	public static GameDictionary Instance;

	/// <summary>
	/// One tank kind. The two pairs of fields that differ only in case are separate values: per
	/// tank level life grows by Rise_To_Life + 3 * Rise_to_life and each life star adds
	/// Rise_to_life (attack likewise).
	/// </summary>
	public class GD_A0 {
		public int PlayerTankData_ID;              //===模型编号 Resources "Tank/TankNN"
		public string PlayerTankData_Name;
		public string PlayerTankData_Type;         //===轻 / 中 / 重 / 超重
		public int PlayerTankData_Basiclife;
		public int PlayerTankData_Rise_To_Life;    //===每级生命
		public int PlayerTankData_Rise_to_life;    //===每星生命
		public int PlayerTankData_Basicattack;
		public int PlayerTankData_Enhance_Attack;  //===每级攻击
		public int PlayerTankData_Enhance_attack;  //===每星攻击
		public int PlayerTankData_Basemovementspeed;
		public int PlayerTankData_Speed_boost;
		public string Tank_UnLock_kind;            //===Free / Money / Gold；UnUsed 不在车库出现
	}

	/// <summary>
	/// One story mission.
	/// </summary>
	public class GD_C0 {
		public int Maps_Enemy_Ranks;               //===敌军等级
		public float Maps_Hp_Coefficient;
		public float Maps_Enemy_Coefficient;
		public int Maps_Reward;                    //===功勋
		public int Maps_Money;                     //===钞票
	}

	public GD_A0[] GD_GD_A0 = new GD_A0[31];
	public GD_C0[] GD_GD_C0 = new GD_C0[40];

	void Awake()
	{
		if (Instance != null && Instance != this)
		{
			Destroy(gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad(gameObject);
		GD_Set();
	}

	void GD_Set()
	{
		//-------------------------row, name, type, life, attack, speed, unlock
		GD_A0_Set(0, "侦察装甲车", "轻", 120, 16, 135, "UnUsed");
		GD_A0_Set(1, "M3斯图亚特", "轻", 180, 24, 130, "Money");
		GD_A0_Set(2, "T-34", "中", 250, 30, 115, "Money");
		GD_A0_Set(3, "虎式", "重", 420, 48, 85, "Gold");
		GD_A0_Set(4, "M4谢尔曼", "中", 260, 31, 112, "Money");
		GD_A0_Set(5, "三号突击炮", "中", 230, 28, 105, "Money");
		GD_A0_Set(6, "克伦威尔", "中", 255, 33, 125, "Money");
		GD_A0_Set(7, "KV-1", "重", 360, 36, 85, "Money");
		GD_A0_Set(8, "豹式", "中", 300, 37, 115, "Money");
		GD_A0_Set(9, "M26潘兴", "重", 360, 42, 95, "Gold");
		GD_A0_Set(10, "四号坦克", "中", 200, 25, 100, "Free");
		GD_A0_Set(11, "IS-2", "重", 450, 52, 88, "Gold");
		GD_A0_Set(12, "虎王", "重", 500, 58, 80, "Gold");
		GD_A0_Set(13, "T-34/85", "中", 330, 44, 118, "Gold");
		// Enemy-only kinds 14..29: four classes in four marks, each row a little stronger.
		string[] kind = { "轻型", "中型", "重型", "突击" };
		string[] mark = { "甲", "乙", "丙", "丁" };
		for (int i = 0; i < 16; i++)
		{
			GD_A0_Set(14 + i, "敌军" + kind[i / 4] + "战车" + mark[i % 4], kind[i / 4] == "重型" ? "重" : "中",
				140 + 20 * i, 20 + 2 * i, 120 - 2 * i, "UnUsed");
		}
		GD_A0_Set(30, "鼠式", "超重", 1500, 70, 60, "UnUsed");

		// Mission m (1..40): enemies one level higher every second mission, rewards rising steadily.
		for (int i = 0; i < 40; i++)
		{
			GD_C0 c = new GD_C0();
			c.Maps_Enemy_Ranks = 1 + i / 2;
			c.Maps_Hp_Coefficient = 1f + 0.02f * i;
			c.Maps_Enemy_Coefficient = 1f + 0.015f * i;
			c.Maps_Reward = 10 + 2 * i;
			c.Maps_Money = 200 + 50 * i;
			GD_GD_C0[i] = c;
		}
	}

	/// <summary>
	/// Fills row x; the model number is x + 1 (tank_id of the server's tank record) and the growth
	/// per level and per star follows from the base values.
	/// </summary>
	void GD_A0_Set(int x, string name, string type, int life, int att, int speed, string unlock)
	{
		GD_A0 a = new GD_A0();
		a.PlayerTankData_ID = x + 1;
		a.PlayerTankData_Name = name;
		a.PlayerTankData_Type = type;
		a.PlayerTankData_Basiclife = life;
		a.PlayerTankData_Rise_To_Life = life / 20;
		a.PlayerTankData_Rise_to_life = Mathf.Max(1, life / 50);
		a.PlayerTankData_Basicattack = att;
		a.PlayerTankData_Enhance_Attack = Mathf.Max(1, att / 12);
		a.PlayerTankData_Enhance_attack = Mathf.Max(1, att / 30);
		a.PlayerTankData_Basemovementspeed = speed;
		a.PlayerTankData_Speed_boost = speed >= 120 ? 3 : 2;
		a.Tank_UnLock_kind = unlock;
		GD_GD_A0[x] = a;
	}

	/// <summary>
	/// Life of tank kind tankKind at level (levels below 1 count as 1), as a tank of that kind
	/// without stars: base + (level - 1) * per-level rise.
	/// </summary>
	public int GetLife(int tankKind, int level)
	{
		GD_A0 a = GD_GD_A0[tankKind];
		return a.PlayerTankData_Basiclife + (Mathf.Max(level, 1) - 1) * (a.PlayerTankData_Rise_To_Life + 3 * a.PlayerTankData_Rise_to_life);
	}

	public int GetAtt(int tankKind, int level)
	{
		GD_A0 a = GD_GD_A0[tankKind];
		return a.PlayerTankData_Basicattack + (Mathf.Max(level, 1) - 1) * (a.PlayerTankData_Enhance_Attack + 3 * a.PlayerTankData_Enhance_attack);
	}
}
