using UnityEngine;

/// <summary>
/// Unlock rules of the garage. A locked tank opens after a story mission is cleared and is then
/// bought with money or gold (GameDictionary Tank_UnLock_kind); the four item slots of an open tank
/// become buyable one after another at tank levels 1, 5, 10 and 20.
/// For a locked tank idx 1 means the tank itself, for an open tank idx 1..4 is the item slot.
/// </summary>
public class OpenLockManage : MonoBehaviour {
	public static OpenLockManage Instance;

	//-------解锁特效
	public ParticleSystem TankUnLock_PS;

	//-------坦克0-13：需要通关的关卡（0 = 初始坦克）、价格
	private int[] Tank_Need_Mission = { 0, 2, 6, 28, 8, 4, 10, 16, 13, 20, 0, 32, 36, 24 };
	private int[] Tank_Price = { 0, 2000, 6000, 200, 8000, 4000, 10000, 20000, 15000, 100, 0, 300, 500, 150 };
	//-------道具栏1-4：需要的坦克等级、价格种类、价格
	private int[] Bar_Need_Level = { 1, 5, 10, 20 };
	private int[] Bar_Price_Kind = { 10004, 10004, 10005, 10005 };
	private int[] Bar_Price = { 1000, 5000, 50, 100 };

	void Awake()
	{
		Instance = this;
	}

	GameData OLM_Data()
	{
		return NewPanel.Instance.NewPanel_GameData.gameData;
	}

	bool Tank_Locked(int tank)
	{
		return OLM_Data().Player_Tank_LockOpen[tank] != 1;
	}

	/// <summary>
	/// Slots of every open tank whose level is reached become buyable (-2 to -1), each only after
	/// the slot before it is open.
	/// </summary>
	public void All_Check()
	{
		foreach (User_Tank ut in MessageManager.Instance.net_UserTank.Values)
		{
			if (ut.state != 0)
			{
				continue;
			}
			ut.bar1 = Bar_Check(ut.bar1, 1, ut.grade, 0);
			ut.bar2 = Bar_Check(ut.bar2, 2, ut.grade, ut.bar1);
			ut.bar3 = Bar_Check(ut.bar3, 3, ut.grade, ut.bar2);
			ut.bar4 = Bar_Check(ut.bar4, 4, ut.grade, ut.bar3);
		}
	}

	int Bar_Check(int bar, int idx, int level, int bar_before)
	{
		if (bar == -2 && bar_before == 0 && level >= Bar_Need_Level[idx - 1])
		{
			return -1;
		}
		return bar;
	}

	public void SetTankUnLock_PS()
	{
		if (TankUnLock_PS != null)
		{
			TankUnLock_PS.Play();
		}
	}

	/// <summary>
	/// True when the tank's mission has been cleared (the highest open mission lies beyond it).
	/// </summary>
	public bool Tank_UnLock(int tank)
	{
		return OLM_Data().Data_Challenge_MinMission_Max > Tank_Need_Mission[tank];
	}

	public string GetTankUnLockTS(int tank, int idx)
	{
		if (Tank_Locked(tank))
		{
			int m = Tank_Need_Mission[tank];
			if (m == 0)
			{
				return "初始坦克";
			}
			return "通关关卡" + ((m - 1) / 5 + 1) + "-" + ((m - 1) % 5 + 1) + "后解锁";
		}
		return "坦克等级达到" + Bar_Need_Level[idx - 1] + "级后解锁";
	}

	/// <summary>
	/// 10004 money, 10005 gold.
	/// </summary>
	public int GetUnlockPriceKind(int tank, int idx)
	{
		if (Tank_Locked(tank))
		{
			return GameDictionary.Instance.GD_GD_A0[tank].Tank_UnLock_kind == "Gold" ? 10005 : 10004;
		}
		return Bar_Price_Kind[idx - 1];
	}

	public int GetUnlockPriceNum(int tank, int idx)
	{
		if (Tank_Locked(tank))
		{
			return Tank_Price[tank];
		}
		return Bar_Price[idx - 1];
	}
}
