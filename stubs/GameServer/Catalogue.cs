// Stands in for the game's server: the server's catalogue (shop, unlock prices, sign-in rewards, chapter treasure
// boxes, timed events) as plain data.

class Reward
{
	public int Type;   // 0 gold, 1 stamina, 2 revive coin, 3 money, 4 medal, 5 bag item
	public int Item;   // prop id for type 5
	public int Num;

	public Reward(int type, int item, int num) { Type = type; Item = item; Num = num; }
}

class ShopItem
{
	public int Id, Kind, SmallKind, Num, CostGold, CostMoney;   // kind 1 money, 2 stamina, 3 revive coin, 4 bag item
	public string Name, Text;

	public ShopItem(int id, string name, int kind, int smallKind, int num, int costGold, int costMoney, string text)
	{
		Id = id; Name = name; Kind = kind; SmallKind = smallKind; Num = num; CostGold = costGold; CostMoney = costMoney; Text = text;
	}
}

class GameEvent
{
	public int Id, Type, Num, Duration;
	public string Name, Des, Start, End;   // "HH:MM", day of UTC+8
	public Reward[] Gets;                  // Num is the most one run may bring

	public GameEvent(int id, string name, string des, int type, int num, string start, string end, int duration, params Reward[] gets)
	{
		Id = id; Name = name; Des = des; Type = type; Num = num; Start = start; End = end; Duration = duration; Gets = gets;
	}
}

static class Catalogue
{
	public static readonly ShopItem[] Shop =
	{
		new ShopItem(1, "钞票", 1, 0, 1000, 10, 0, "1000钞票"),
		new ShopItem(2, "钞票", 1, 0, 5500, 50, 0, "5500钞票"),
		new ShopItem(3, "钞票", 1, 0, 12000, 100, 0, "12000钞票"),
		new ShopItem(4, "钞票", 1, 0, 26000, 200, 0, "26000钞票"),
		new ShopItem(11, "体力", 2, 0, 10, 5, 0, "10点体力"),
		new ShopItem(12, "体力", 2, 0, 30, 12, 0, "30点体力"),
		new ShopItem(13, "体力", 2, 0, 60, 20, 0, "60点体力"),
		new ShopItem(14, "体力", 2, 0, 100, 30, 0, "100点体力"),
		new ShopItem(21, "复活币", 3, 0, 1, 10, 0, "1个复活币"),
		new ShopItem(22, "复活币", 3, 0, 5, 45, 0, "5个复活币"),
		new ShopItem(23, "复活币", 3, 0, 10, 80, 0, "10个复活币"),
		new ShopItem(31, "加速", 4, 1, 1, 0, 1600, "移动速度上升一段时间"),
		new ShopItem(32, "速射", 4, 2, 1, 0, 1700, "射击间隔降低一段时间"),
		new ShopItem(33, "维修", 4, 3, 1, 0, 1800, "将生命值恢复至最大值"),
		new ShopItem(34, "护盾", 4, 4, 1, 0, 1900, "一定时间内不受到伤害"),
		new ShopItem(35, "道具", 4, 5, 1, 0, 2000, "道具"),
		new ShopItem(36, "轰炸", 4, 6, 1, 0, 2200, "对周围地区进行空袭轰炸"),
		new ShopItem(37, "穿甲", 4, 7, 1, 0, 2300, "能够贯穿坦克和护盾的弹药"),
		new ShopItem(38, "火箭", 4, 8, 1, 0, 2400, "能够三连射和躲避障碍的弹药"),
		new ShopItem(39, "喷火", 4, 9, 1, 0, 2500, "短距离内造成极大伤害的弹药"),
		new ShopItem(40, "榴弹", 4, 10, 1, 0, 2600, "击中任何物体都会产生强烈爆炸"),
	};

	// Garage tank kinds 1..13 (tank_id 2..14); kind 10 is the free starting tank. A kind opens for buying once the
	// missions cleared reach its mission, then costs its price in money or gold.
	public static readonly int FirstTank = 1, LastTank = 13, FreeTank = 10;
	public static readonly int[] TankNeedMission = { 0, 2, 6, 28, 8, 4, 10, 16, 13, 20, 0, 32, 36, 24 };
	public static readonly int[] TankPrice = { 0, 2000, 6000, 200, 8000, 4000, 10000, 20000, 15000, 100, 0, 300, 500, 150 };
	public static readonly bool[] TankForGold = { false, false, false, true, false, false, false, false, false, true, false, true, true, true };
	// Item slots 1..4 of a tank: tank level needed, price, money or gold; each after the slot before it.
	public static readonly int[] BarNeedLevel = { 1, 5, 10, 20 };
	public static readonly int[] BarPrice = { 1000, 5000, 50, 100 };
	public static readonly bool[] BarForGold = { false, false, true, true };

	// Seven-day sign-in, day 0..6.
	public static readonly Reward[][] Sign =
	{
		new[] { new Reward(3, 0, 200), new Reward(5, 3, 5) },
		new[] { new Reward(3, 0, 500), new Reward(5, 1, 5), new Reward(5, 2, 5) },
		new[] { new Reward(3, 0, 1000), new Reward(4, 0, 1000) },
		new[] { new Reward(3, 0, 1000), new Reward(4, 0, 5000), new Reward(5, 9, 10) },
		new[] { new Reward(3, 0, 1500), new Reward(5, 4, 10) },
		new[] { new Reward(3, 0, 2000), new Reward(4, 0, 2000), new Reward(5, 6, 10) },
		new[] { new Reward(0, 0, 50) },
	};

	// Chapter c (1..6) holds story missions 20c-19..20c; its box b (1..3) opens at 20b stars of the chapter.
	public static readonly int Chapters = 6, MissionsPerChapter = 20;

	public static Reward[] Box(int chapter, int box)
	{
		switch (box)
		{
			case 1: return new[] { new Reward(3, 0, 500 * chapter), new Reward(5, 1, 2) };
			case 2: return new[] { new Reward(0, 0, 20 * chapter), new Reward(1, 0, 20) };
			default: return new[] { new Reward(0, 0, 50 * chapter), new Reward(2, 0, 2), new Reward(4, 0, 1000 * chapter) };
		}
	}

	// Event id 1 is the oil raid (the client's "石油", fuel = stamina), id 2 the gold raid ("黄金").
	public static readonly GameEvent[] Events =
	{
		new GameEvent(1, "石油争夺战", "抢夺敌军的石油，获得燃料", 1, 50, "10:00", "14:00", 240, new Reward(1, 0, 50)),
		new GameEvent(2, "黄金争夺战", "抢夺敌军的金条", 0, 20, "19:00", "22:00", 180, new Reward(0, 0, 20)),
	};

	public static GameEvent FindEvent(int id)
	{
		foreach (var e in Events)
		{
			if (e.Id == id) return e;
		}
		return null;
	}

	public static ShopItem FindShop(int id)
	{
		foreach (var s in Shop)
		{
			if (s.Id == id) return s;
		}
		return null;
	}
}
