using UnityEngine;

/// <summary>
/// Random commander names: a two-character code name, a call sign and a rank, e.g. "雷狼K7少校".
/// The three tables hold 306, 312 and 36 entries. Get_AI_Name is plain managed code, so it keeps
/// working after NewPanel destroys this object.
/// </summary>
public class GD_Name : MonoBehaviour {
	public static GD_Name Instance;

	private const string GD_Name_A = "赤金银铁钢雷风火冰霜雪暗光狂烈黑白苍";
	private const string GD_Name_B = "影刃锋牙爪翼焰星月云山河狼虎鹰龙豹";
	private const string GD_Name_C = "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
	private static readonly string[] GD_Name_Rank = {
		"号", "队长", "少尉", "中尉", "上尉", "少校", "中校", "上校", "大校", "准将", "少将", "中将",
		"上将", "元帅", "列兵", "下士", "中士", "上士", "军士", "车长", "炮手", "教官", "老兵", "新兵",
		"王牌", "猎手", "卫士", "先锋", "游侠", "战神", "铁卫", "驾驶员", "指挥官", "突击手", "狙击手", "装填手" };

	//-------名称表：代号、呼号、军衔
	private static string[] GD_Name_0 = GD_Name_Make0();
	private static string[] GD_Name_1 = GD_Name_Make1();

	void Awake()
	{
		Instance = this;
	}

	static string[] GD_Name_Make0()
	{
		string[] s = new string[GD_Name_A.Length * GD_Name_B.Length];
		for (int i = 0; i < s.Length; i++)
		{
			s[i] = "" + GD_Name_A[i / GD_Name_B.Length] + GD_Name_B[i % GD_Name_B.Length];
		}
		return s;
	}

	static string[] GD_Name_Make1()
	{
		// Letter plus number: A0..Z0, A1..Z1, ... A11..Z11.
		string[] s = new string[GD_Name_C.Length * 12];
		for (int i = 0; i < s.Length; i++)
		{
			s[i] = "" + GD_Name_C[i % GD_Name_C.Length] + (i / GD_Name_C.Length);
		}
		return s;
	}

	/// <summary>
	/// a in [0,306), b in [0,312), c in [0,36); the name is 5 to 8 characters long.
	/// </summary>
	public string Get_AI_Name(int a, int b, int c)
	{
		return GD_Name_0[a] + GD_Name_1[b] + GD_Name_Rank[c];
	}
}
